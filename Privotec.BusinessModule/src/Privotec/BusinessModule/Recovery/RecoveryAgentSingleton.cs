/*
 * Saves one session record, less its security password, as JSON text in a fixed-name file and
 * reads it back. ServiceContract
 * writes a DataContract unless it is the BadValue sentinel, and it returns that same sentinel when
 * no file exists, so callers test IsBad rather than null.
 */
using Privotec.Util;
using System;
using System.IO;
using System.Text;
using System.Text.Json.Serialization;

namespace Privotec.BusinessModule.Recovery
{
    /// <summary>
    /// 用来实现恢复记录
    /// </summary>
    public static class Contract
    {


       public static string FileName{ get; } = "Recovery.bin";

    }

    public class DataContract
    {
        public DataContract() { }

        public string ToPage { get; set; }
        public Exception Exception { get; set; }
        public string CBASPath { get; set; }
        public string Account { get; set; }
        [JsonIgnore]
        public string SecurityPassword { get; set; }




        /// <summary>
        /// Has a private setter; in the shown code only the BadValue initializer sets it to true.
        /// </summary>
        public bool IsBad { get; private set; } = false;

        public static  DataContract BadValue { get; } = new DataContract() { IsBad = true };
    }

    public class ServiceContract : Singleton<ServiceContract>
    {
        /// <summary>
        /// FileMode.Create replaces any previous file, so only the latest record is kept; the path
        /// is the application base directory plus Contract.FileName.
        /// </summary>
        public void EncodeToFile( DataContract data)
        {
            if (data.IsBad) return;
            string msg = JsonParser.Instanse.Serialize(data);
            byte[] buff = System.Text.Encoding.UTF8.GetBytes(msg);

            using (FileStream fs = new FileStream(AppDomain.CurrentDomain.BaseDirectory + Contract.FileName, FileMode.Create, FileAccess.Write))
            {
                fs.Write(buff, 0, buff.Length);
            }
        }

        public  DataContract DecodeFromFile()
        {
            //程序目录下, 与写入的位置相同
            string file = AppDomain.CurrentDomain.BaseDirectory + Contract.FileName;
            if (!File.Exists(file))
            {
                return DataContract.BadValue;
            }

            // FileShare.None keeps other handles from opening the file during the read; both
            // reader and stream are disposed before the result is returned.
            FileStream fr = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None);
            StreamReader srr = new StreamReader(fr, System.Text.Encoding.UTF8);
            string msg = srr.ReadToEnd();
            var obj = JsonParser.Instanse.DeserializeToStr<DataContract>(msg);
            srr.Dispose();
            fr.Dispose();
            return obj;
        }
    }


}
