namespace BusinessModule
{
    /// <summary>
    /// 功能组件的帮助方法. ContractGrid 只静态导入它; 它放控件用的 AddChild 来自框架的 GridExtension
    /// </summary>
    public static class FuntionalComponentHelper
    {
    }
}
