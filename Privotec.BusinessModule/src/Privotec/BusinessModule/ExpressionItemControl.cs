/*
 * Draws one token of an arbitrage expression as a small rounded box around a text block. Setting
 * ItemType picks the background: blue for a security, gold for the final item, and transparent for
 * anything else. Setting Text updates the displayed string.
 */
using Jalsavan.Sdk;
using Jalsavan.Sdk.DiyArbitrage;
using System.Windows;
using System.Windows.Controls;
using Privotec.UI.Controls;
using Privotec.UI;
using Privotec.Core;

namespace Privotec.BusinessModule
{
    public class ExpressionItemControl : Border
    {
        public ExpItemType ItemType
        {
            get => _itemType;
            set
            {
                _itemType = value;

                if (_itemType == ExpItemType.Security)
                {
                    this.SetBackgroundKey(BrushKeys.Blue4);
                }
                else if(_itemType == ExpItemType.Final)
                {
                    this.SetBackgroundKey(BrushKeys.Gold4);
                }
                else
                {
                    this.SetBackgroundKey(BrushKeys.Transparent);
                }
            }
        }
        /// <summary>
        /// A plain property that the control itself never reads.
        /// </summary>
        public Security Security { get; set; }

        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                _txtItem.Text = _text;
            }
        }

        ExpItemType _itemType;
        string _text;
        TextBlock _txtItem;

        public ExpressionItemControl()
        {
            // The text block is created here so the Text setter can always write to it.
            _txtItem = new TextBlock() { VerticalAlignment = VerticalAlignment.Center };
            _txtItem.SetForegroundKey(BrushKeys.C1);
            this.Child = _txtItem;
            this.Height = 18;
            this.Padding = new Thickness(2, 0, 2, 0);
            this.CornerRadius = new CornerRadius(1);
        }
    }
}
