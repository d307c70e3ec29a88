// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Core.Protocols
{
    public class DataResponseV3 : DataResponse
    {
        public DataResponseV3(byte[] body) : base(body)
        {
        }

        public string AsBodyString() => AsString();
    }
}
