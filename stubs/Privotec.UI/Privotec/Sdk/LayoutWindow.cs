// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.IO;
using System.Windows.Input;
using Privotec.Sdk.MultiScreen;
using Privotec.UI.Controls;
using Privotec.Util;

namespace Privotec.Sdk
{
    /// <summary>
    /// 布局窗口: 按键预览时报告快捷键
    /// </summary>
    public class LayoutWindow : PrivotecWindow
    {
        public event HotKeyActionHandler PreviewKeyDownAction;

        /// <summary>
        /// 窗口标识, 也是它的配置目录名(users/MultiScreen/&lt;ID&gt;); 创建窗口的一方按窗口序号设置, 以便下次启动找回配置
        /// </summary>
        public string ID { get; set; } = "0";

        private string ConfigDirectory => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users", "MultiScreen", this.ID);

        public LayoutConfig LayoutConfigInstance => new LayoutConfig(Path.Combine(ConfigDirectory, "FuturesDiy"));

        public WindowConfig WindowConfig { get; } = new WindowConfig();

        public MutilPeriodConfig MutilPeriodConfigInstance => new MutilPeriodConfig(this.ID);

        public IMainWidget MainWidget { get; set; }

        /// <summary>去掉标题栏 (窗口嵌在宿主里)</summary>
        public void HideCaptionBar()
        {
            this.WindowStyle = System.Windows.WindowStyle.None;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            e.RaiseHotKey(this.PreviewKeyDownAction, this);
            if (!e.Handled)
            {
                base.OnPreviewKeyDown(e);
            }
        }
    }
}
