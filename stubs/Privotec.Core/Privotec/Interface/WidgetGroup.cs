// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 模块的联动分组: 同组的模块一起切换合约
    /// </summary>
    public class WidgetGroup
    {
        public WidgetGroup(string name)
        {
            this.Name = name;
        }

        public string Name { get; }

        public override string ToString() => this.Name;
    }
}
