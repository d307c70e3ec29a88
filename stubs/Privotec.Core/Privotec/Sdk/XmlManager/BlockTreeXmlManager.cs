// Stand-in for the maker's framework: the block-tree download, whose server is not reachable here.
using System.Threading.Tasks;

namespace Privotec.Sdk.XmlManager
{
    public static class BlockTreeXmlManager
    {
        public static Task<bool> StartInitBlockTree()
        {
            return Task.FromResult(false);
        }
    }
}
