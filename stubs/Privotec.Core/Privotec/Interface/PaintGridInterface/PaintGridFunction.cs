// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface.PaintGridInterface
{
    /// <summary>
    /// 一项表格附加功能 (按功能类型)
    /// </summary>
    public class PaintGridFunction : IPaintGridFunction
    {
        public PaintGridFunction(PaintGridComponentType componentType)
        {
            this.ComponentType = componentType;
        }

        public PaintGridComponentType ComponentType { get; }
    }
}
