/*
 * Holds the order settings for one leg of a custom arbitrage: the security, display text, hedge
 * flag, open or close command, side, volume and two flags. Choices follow the same pattern of a
 * description dictionary plus a selected value passed through OnPropertyChanged. Defaults are
 * speculation, open and a volume of 1, and the security and display text start null.
 */
using Flight.Base;
using Privotec.Core;
using Privotec.Core.DataModel;
using System.Collections.Generic;

namespace Jalsavan.Sdk.DiyArbitrage
{
    public class DiyArbitrageSendOrderArgVM : NotifyPropertyChanged
    {
        private Security _security;
        public Security Security
        {
            get
            {
                return _security;
            }
            set
            {
                OnPropertyChanged(value, ref _security);
            }
        }

        private string _displayStr;
        public string DisplayStr
        {
            get { return _displayStr; }
            set { OnPropertyChanged(value, ref _displayStr); }
        }

        /// <summary>
        /// The property below shares its name with the HedgeFlag enum; C# still reads
        /// HedgeFlag.Speculation in these initializers as the enum member, because the property's
        /// type is that same enum.
        /// </summary>
        public Dictionary<HedgeFlag, string> HedgeFlagDic { get; set; } = new Dictionary<HedgeFlag, string>()
        {
            {HedgeFlag.Speculation, HedgeFlag.Speculation.GetEnumDescription() },
            {HedgeFlag.Covered, HedgeFlag.Covered.GetEnumDescription() }
        };

        private HedgeFlag _hedgeFlag = HedgeFlag.Speculation;
        public HedgeFlag HedgeFlag
        {
            get { return _hedgeFlag; }
            set { OnPropertyChanged(value, ref _hedgeFlag); }
        }

        public Dictionary<OrderCommand, string> OrderCommandDic { get; set; } = new Dictionary<OrderCommand, string>()
        {
            {OrderCommand.Open, OrderCommand.Open.GetEnumDescription() },
            {OrderCommand.Close, OrderCommand.Close.GetEnumDescription() },
            {OrderCommand.CloseToday, OrderCommand.CloseToday.GetEnumDescription() }
        };

        /// <summary>
        /// Open is the first of the three commands offered in OrderCommandDic.
        /// </summary>
        private OrderCommand _command = OrderCommand.Open;
        public OrderCommand Command
        {
            get { return _command; }
            set { OnPropertyChanged(value, ref _command); }
        }

        public Dictionary<OrderSide, string> OrderSideDic { get; set; } = new Dictionary<OrderSide, string>()
        {
            {OrderSide.Buy, OrderSide.Buy.GetEnumDescription() },
            {OrderSide.Sell, OrderSide.Sell.GetEnumDescription() }
        };

        /// <summary>
        /// A plain auto-property with no change notification, kept apart from SelectedOrderSide;
        /// nothing here copies one into the other.
        /// </summary>
        public OrderSide ExpectedOrderSide { get; set; }

        /// <summary>
        /// No initializer, so the side starts at the enum's default value until set.
        /// </summary>
        private OrderSide _selectedOrderSide;
        /// <summary>
        /// 买卖
        /// </summary>
        public OrderSide SelectedOrderSide
        {
            get { return _selectedOrderSide; }
            set { OnPropertyChanged(value, ref _selectedOrderSide); }
        }

        /// <summary>
        /// Starts at one lot; no lower bound is enforced here, so zero or negative values are
        /// stored as given.
        /// </summary>
        private int _volume = 1;
        /// <summary>
        /// 委托手数
        /// </summary>
        public int Volume
        {
            get { return _volume; }
            set { OnPropertyChanged(value, ref _volume); }
        }

        private bool _isCalculate;
        /// <summary>
        /// 手数联动
        /// </summary>
        public bool IsCalculate
        {
            get { return _isCalculate; }
            set { OnPropertyChanged(value, ref _isCalculate); }
        }

        /// <summary>
        /// False by default, so a leg is not treated as the initiating one unless set.
        /// </summary>
        private bool _isInitiative;
        /// <summary>
        /// 发起方
        /// </summary>
        public bool IsInitiative
        {
            get
            {
                return _isInitiative;
            }
            set
            {
                OnPropertyChanged(value, ref _isInitiative);
            }
        }
    }
}
