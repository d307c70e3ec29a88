// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 浮层: 显示时把背后的容器按 BlurRadius 模糊, 关闭 (卸载) 时还原
    /// </summary>
    public class BlurryUserControl : ContentControl
    {
        private Effect _oldEffect;

        public BlurryUserControl()
        {
            this.Loaded += (s, e) =>
            {
                if (this.BlurContainer != null)
                {
                    this._oldEffect = this.BlurContainer.Effect;
                    this.BlurContainer.Effect = new BlurEffect { Radius = this.BlurRadius };
                }
            };
            this.Unloaded += (s, e) =>
            {
                if (this.BlurContainer != null)
                {
                    this.BlurContainer.Effect = this._oldEffect;
                }
            };
        }

        /// <summary>
        /// 被模糊的背景容器
        /// </summary>
        public UIElement BlurContainer { get; set; }

        /// <summary>
        /// 背景取样的缩放比例
        /// </summary>
        public double Magnification { get; set; } = 1;

        public double BlurRadius { get; set; }
    }
}
