// Stand-in for the maker's framework: only the members the program calls.
using Flight.Base;

namespace Privotec.Interface
{
    /// <summary>可设置品种类别(期货/期权...)的组件</summary>
    public interface IProductClassSettable
    {
        void SetProductClass(ProductClass productClass);
    }
}
