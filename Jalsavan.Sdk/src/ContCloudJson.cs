/*
 * Data shapes for a web reply that wraps one file description (file name, MD5 and key) together
 * with a status code and a message.
 */
using Privotec.Core;
using Privotec.Core.DataModel;
using System.Text.Json.Serialization;
using System.Text.Json;

namespace Jalsavan.Sdk
{
    public class FutureWebFileRsp
    {
        public FutureWebFileInfo data { get; set; }
        public string code { get; set; }
        public string msg { get; set; }
    }
    //以下为期货支持的文件描述
    public class FutureWebFileInfo
    {
        public string file_name { get; set; }

        public string file_md5 { get; set; }

        public string file_key { get; set; }

    }
}
