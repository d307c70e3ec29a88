// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 矢量图标: 按资源键取 DrawingGroup 显示, 找不到时是空白占位
    /// </summary>
    public class PrivotecIcon : Image
    {
        public static readonly DependencyProperty IconKeyProperty =
            DependencyProperty.Register(nameof(IconKey), typeof(string), typeof(PrivotecIcon), new PropertyMetadata(null, (d, e) => ((PrivotecIcon)d).LoadIcon()));

        public PrivotecIcon()
        {
            this.Loaded += (s, e) => this.LoadIcon();
        }

        public PrivotecIcon(string iconKey) : this()
        {
            this.IconKey = iconKey;
        }

        /// <summary>图标, 并把填充色绑到画刷键 fillKey (描边键 strokeKey 同色时可相同)</summary>
        public PrivotecIcon(string iconKey, string fillKey, string strokeKey) : this(iconKey)
        {
            this.SetResourceReference(IconFillProperty, fillKey);
        }

        public static readonly DependencyProperty IconFillProperty =
            DependencyProperty.Register(nameof(IconFill), typeof(Brush), typeof(PrivotecIcon), new PropertyMetadata(null, (d, e) => ((PrivotecIcon)d).LoadIcon()));

        /// <summary>填充色; 为 null 时用图标自己的颜色</summary>
        public Brush IconFill
        {
            get => (Brush)this.GetValue(IconFillProperty);
            set => this.SetValue(IconFillProperty, value);
        }

        /// <summary>图形四周的留白</summary>
        public Thickness Padding
        {
            get => this.Margin;
            set => this.Margin = value;
        }

        private IconSizePattern _sizePattern = IconSizePattern.Normal12;

        /// <summary>尺寸: 设置时同时定下宽高</summary>
        public IconSizePattern SizePattern
        {
            get => _sizePattern;
            set
            {
                _sizePattern = value;
                this.Width = this.Height = value == IconSizePattern.Icon16_32 ? 16 : 12;
            }
        }

        public string IconKey
        {
            get => (string)this.GetValue(IconKeyProperty);
            set => this.SetValue(IconKeyProperty, value);
        }

        private void LoadIcon()
        {
            var drawing = string.IsNullOrEmpty(this.IconKey) ? null : this.TryFindResource(this.IconKey) as Drawing;
            if (drawing != null && this.IconFill != null)
            {
                drawing = drawing.CloneCurrentValue();
                Recolor(drawing, this.IconFill);
            }
            this.Source = drawing == null ? null : new DrawingImage(drawing);
        }

        private static void Recolor(Drawing drawing, Brush fill)
        {
            if (drawing is GeometryDrawing geometry)
            {
                if (geometry.Brush != null) geometry.Brush = fill;
            }
            else if (drawing is DrawingGroup group)
            {
                foreach (var child in group.Children)
                {
                    Recolor(child, fill);
                }
            }
        }
    }
}
