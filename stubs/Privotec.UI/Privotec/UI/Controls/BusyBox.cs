// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Privotec.UI.Controls
{
    /// <summary>等待图标: 可见时内容不停旋转</summary>
    public class BusyBox : ContentControl
    {
        public BusyBox()
        {
            this.RenderTransformOrigin = new Point(0.5, 0.5);
            var rotate = new RotateTransform();
            this.RenderTransform = rotate;
            var animation = new DoubleAnimation(0, 360, new Duration(TimeSpan.FromSeconds(1))) { RepeatBehavior = RepeatBehavior.Forever };
            this.IsVisibleChanged += (s, e) => rotate.BeginAnimation(RotateTransform.AngleProperty, this.IsVisible ? animation : null);
        }
    }
}
