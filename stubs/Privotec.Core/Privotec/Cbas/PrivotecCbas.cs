// Stand-in for the maker's framework: telemetry upload, which does nothing here.
namespace Privotec.Cbas
{
    public class PrivotecCbas
    {
        public static PrivotecCbas Current { get; } = new PrivotecCbas();

        public void PushCacheData()
        {
        }

        public void PushAll()
        {
        }
    }
}
