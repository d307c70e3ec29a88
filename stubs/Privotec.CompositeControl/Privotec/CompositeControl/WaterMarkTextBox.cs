// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;

namespace Privotec.CompositeControl
{
    /// <summary>
    /// 带水印的文本框: tb_main 输入, tb_assist 在空时显示水印
    /// </summary>
    public class WaterMarkTextBox : Grid
    {
        public TextBox tb_main { get; }

        public TextBlock tb_assist { get; }

        public WaterMarkTextBox()
        {
            this.tb_main = new TextBox { VerticalContentAlignment = VerticalAlignment.Center };
            this.tb_assist = new TextBlock { IsHitTestVisible = false, VerticalAlignment = VerticalAlignment.Center, Opacity = 0.5 };
            this.tb_main.TextChanged += (s, e) => this.UpdateMark();
            this.Children.Add(this.tb_main);
            this.Children.Add(this.tb_assist);
        }

        public string Text
        {
            get => this.tb_main.Text;
            set => this.tb_main.Text = value;
        }

        /// <summary>
        /// 输入文字的不透明度
        /// </summary>
        public double MainOpacity
        {
            get => this.tb_main.Opacity;
            set => this.tb_main.Opacity = value;
        }

        public void SetMarkContent(string mark)
        {
            this.tb_assist.Text = mark;
            this.UpdateMark();
        }

        private void UpdateMark()
        {
            this.tb_assist.Visibility = string.IsNullOrEmpty(this.tb_main.Text) ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
