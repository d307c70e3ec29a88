/*
 * Wraps a theme resource key. ResourcePen resolves a pen from the theme by that key, or takes a
 * pen directly and keeps an empty key. ElementPosition stores an element's intended canvas place,
 * layer and visibility, and Render applies them all at once.
 */
using static Privotec.UI.Theme;
using System;
using System.Windows;
using System.Windows.Media;

namespace GalvoLin.Abstractions
{
    public class ResourceItem<T> where T:class
    {
        public string ResourceKey { get; set; }
        public ResourceItem(string key)
        {
            ResourceKey = key;
        }
    }
    /// <summary>
    /// 笔的资源项
    /// </summary>
    public class ResourcePen:ResourceItem<Pen>
    {
        public Pen Pen { get; set; }
        /// <summary>
        /// Chains to the key constructor with an empty key, which runs the theme lookup first; the
        /// given pen then replaces the result, and a null pen throws.
        /// </summary>
        public ResourcePen(Pen pen):this(string.Empty)
        {
            Pen = pen ?? throw new ArgumentNullException();
        }
        public ResourcePen(string key) : base(key) 
        {
            var tpen = Privotec.UI.Theme.Pens.MakePen(key);
            // When the theme returns no pen for the key, Pen stays null.
            if(tpen != null)
            {
                Pen = tpen;
            }
            else
            {
                var brush = Privotec.UI.Theme.Brushes[key];
            }
        }
    }
    /// <summary>
    /// 绘图期间的元素信息 包括是否显示
    /// </summary>
    public struct ElementPosition
    {
        /// <summary>
        /// The defaults leave a new position hidden, with NaN coordinates and z-index -1.
        /// </summary>
        public ElementPosition(System.Windows.UIElement element, bool isVisible = false, double left = double.NaN, double top = double.NaN, int zIndex = -1)
        {
            Element = element;
            Left = left;
            Top = top;
            IsVisible = isVisible;
            ZIndex = zIndex;
        }
        public System.Windows.UIElement Element { get; set; }
        public double Top { get; set; }
        public double Left { get; set; }
        public bool IsVisible { get; set; }
        public int ZIndex { get; set; }
        /// <summary>
        /// 根据存储的位置信息进行一次完整的UI设置
        /// </summary>
        public void Render(bool forceHidden = false)
        {
            if (Element == null) return;
            // forceHidden collapses the element whatever IsVisible says and leaves its canvas
            // coordinates untouched.
            if (forceHidden) { Element.Visibility = Visibility.Collapsed; return; }
            if (IsVisible)
            {
                // Coordinates are rounded to one decimal, e.g. 12.36 becomes 12.4.
                System.Windows.Controls.Canvas.SetLeft(Element, Math.Round(Left, 1));
                System.Windows.Controls.Canvas.SetTop(Element, Math.Round(Top, 1));
                System.Windows.Controls.Panel.SetZIndex(Element, ZIndex);
                Element.Visibility = Visibility.Visible;
            }
            else
            {
                Element.Visibility = Visibility.Collapsed;
            }
        }
    }
}
