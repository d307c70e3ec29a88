// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Core.Protocols
{
    public class DataResponseV2 : DataResponse
    {
        public DataResponseV2(byte[] body) : base(body)
        {
        }

        /// <summary>空应答, 之后由 FromBinaryPack 填入</summary>
        public DataResponseV2() : base(null)
        {
        }

        /// <summary>正文是文本(UTF-8 且不含控制字符)</summary>
        public bool IsString
        {
            get
            {
                var body = Body;
                if (body == null || body.Length == 0) return false;
                try
                {
                    var text = new System.Text.UTF8Encoding(false, true).GetString(body);
                    foreach (var c in text)
                    {
                        if (char.IsControl(c) && c != '\r' && c != '\n' && c != '\t') return false;
                    }
                    return true;
                }
                catch (System.ArgumentException)
                {
                    return false;
                }
            }
        }

        /// <summary>正文是表结构文件</summary>
        public bool IsHxFile { get; set; }

        /// <summary>正文是二进制数据</summary>
        public bool IsBinary => Body != null && Body.Length > 0 && !IsString;
    }
}
