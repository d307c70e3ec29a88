/*
 * Shows one code-list entry as a bordered item. All display work happens in the CodeItem setter:
 * it parses the entry's market, shows or hides the code text, toggles the main-contract badge and
 * sets the name.
 */
using Privotec.Core;
using Jalsavan.Sdk;
using System.Windows;
using System.Windows.Controls;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// DiyArbitrageElfItem.xaml 的交互逻辑
    /// </summary>
    public partial class DiyArbitrageElfItem : Border
    {
        public CodeListItem CodeItem
        {
            get => _codeItem;
            set
            {
                _codeItem = value;
                var market = Market.Parse(value.market_str);
                // Arbitrage and option entries only hide the code text. Text keeps whatever it
                // held before, and this branch never sets Visibility back to Visible.
                if (market.IsArbitrageMarket() || market.IsOption())
                {
                    _txtSecurityCode.Visibility = Visibility.Hidden;
                }
                else
                {
                    _txtSecurityCode.Text = value.code_display;
                }

                var security = new Security(market, value.code);
                // The badge shows only for futures or spot securities that MainContractClass
                // reports as the main contract. Every other case hides it.
                if (market.IsFutureOrSpot() && MainContractClass.Getinstance().IsMainContract(security))
                {
                    _borderMain.Visibility = Visibility.Visible;
                }
                else
                {
                    _borderMain.Visibility = Visibility.Hidden;
                }
                _txtSecurityName.Text = value.name;
            }
        }
        CodeListItem _codeItem;

        public DiyArbitrageElfItem()
        {
            InitializeComponent();
        }
    }
}
