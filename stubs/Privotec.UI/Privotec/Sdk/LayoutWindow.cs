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

        public LayoutWindow()
        {
            this.ID = Guid.NewGuid().ToString("N");
            var directory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users", "MultiScreen", this.ID);
            this.LayoutConfigInstance = new LayoutConfig(Path.Combine(directory, "FuturesDiy"));
            this.MutilPeriodConfigInstance = new MutilPeriodConfig(this.ID);
        }

        /// <summary>窗口标识, 也是它的配置目录名</summary>
        public string ID { get; }

        public LayoutConfig LayoutConfigInstance { get; }

        public WindowConfig WindowConfig { get; } = new WindowConfig();

        public MutilPeriodConfig MutilPeriodConfigInstance { get; }

        public IMainWidget MainWidget { get; set; }

        /// <summary>窗口显示的页面名</summary>
        public string PageName { get; set; }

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
