// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;
using Privotec.Core;
using Privotec.Sdk.ModuleModel;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 选择合约: 输入 "市场,代码"
    /// </summary>
    public class MultiVarietySelectingWidget : Widget
    {
        private readonly TextBox _tbSecurity = new TextBox { MinWidth = 200, Margin = new Thickness(8) };

        public MultiVarietySelectingWidget()
        {
            this.Content = this._tbSecurity;
        }

        /// <summary>
        /// 输入的合约; 格式不对为 null
        /// </summary>
        public Security SelectedSecurity
        {
            get
            {
                var parts = this._tbSecurity.Text.Split(',');
                return parts.Length == 2 && parts[0].Trim().Length > 0 && parts[1].Trim().Length > 0 ? new Security(parts[0].Trim(), parts[1].Trim()) : null;
            }
        }
    }
}
