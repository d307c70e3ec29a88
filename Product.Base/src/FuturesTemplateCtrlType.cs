namespace Product.Base
{
    /// <summary>
    /// FuturesTemplateCtrl 对话框的用途: 起名、重命名、删除确认、清空确认、覆盖确认
    /// </summary>
    public enum FuturesTemplateCtrlType
    {
        Add,
        Rename,
        Delete,
        Clear,
        Repeat
    }
}
