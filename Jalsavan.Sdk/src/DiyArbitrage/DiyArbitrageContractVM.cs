/*
 * Holds the settings for one custom arbitrage order: its name, start strategy, follow rules, order
 * types, the initiating leg and the list of per-leg order arguments. Each choice pairs a
 * dictionary of allowed values and their description text with a selected value that usually
 * defaults to one of those keys. Every notifying property passes its backing field by reference to
 * the base class OnPropertyChanged helper along with the new value. Nothing here checks that a
 * selected value is a key of its dictionary.
 */
using Flight.Base;
using Privotec.Core;
using Privotec.Core.DataModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Jalsavan.Sdk.DiyArbitrage
{
    public class DiyArbitrageContractVM : NotifyPropertyChanged
    {

        #region Ui Property

        private string _name;

        /// <summary>
        /// 自定义套利名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                OnPropertyChanged(value, ref _name);
            }
        }

        /// <summary>
        /// 自定义套利启动条件
        /// </summary>
        public Dictionary<ArbitrageTradeStrategy, string> ArbitrageStrategyDic { get; set; } = new Dictionary<ArbitrageTradeStrategy, string>()
        {
            {ArbitrageTradeStrategy.Concurrent, ArbitrageTradeStrategy.Concurrent.GetEnumDescription() },
            {ArbitrageTradeStrategy.Initiative, ArbitrageTradeStrategy.Initiative.GetEnumDescription() }
        };

        /// <summary>
        /// No initializer, so the strategy starts at the enum's default value rather than at a
        /// chosen entry of ArbitrageStrategyDic.
        /// </summary>
        private ArbitrageTradeStrategy _selectedStrategy;

        public ArbitrageTradeStrategy SelectedStrategy
        {
            get
            {
                return _selectedStrategy;
            }
            set
            {
                OnPropertyChanged(value, ref _selectedStrategy);
            }
        }

        /// <summary>
        /// Offers tick amounts 1 through 5; the whole list can be swapped through the setter, which
        /// also goes through OnPropertyChanged.
        /// </summary>
        private List<int> _tickAmountList = new List<int> { 1, 2, 3, 4, 5 };

        public List<int> TickAmountList
        {
            get { return _tickAmountList; }
            set { OnPropertyChanged(value, ref _tickAmountList); }
        }

        /// <summary>
        /// Starts at 1, the first entry of TickAmountList.
        /// </summary>
        private int _followTickAmount = 1;

        public int FollowTickAmount
        {
            get { return _followTickAmount; }
            set { OnPropertyChanged(value, ref _followTickAmount); }
        }

        /// <summary>
        /// Maps follow counts 1 through 10 to their digit text, so key 7 shows as "7"; a duplicate
        /// key in this initializer would throw when the view model is constructed.
        /// </summary>
        public Dictionary<int, string> AllFollowCountDic { get; set; } = new Dictionary<int, string>()
        {
            {1,"1" },
            {2,"2" },
            {3,"3" },
            {4,"4" },
            {5,"5" },
            {6,"6" },
            {7,"7" },
            {8,"8" },
            {9,"9" },
            {10,"10" }
        };

        /// <summary>
        /// Starts at 1, the smallest key of AllFollowCountDic.
        /// </summary>
        private int _followCount = 1;
        /// <summary>
        /// 跟随次数
        /// </summary>
        public int FollowCount
        {
            get
            {
                return _followCount;
            }
            set
            {
                OnPropertyChanged(value, ref _followCount);
            }
        }

        /// <summary>
        /// 是否同时挂风险单
        /// </summary>
        private bool _isRiskAttatch;
        public bool IsRiskAttach
        {
            get { return _isRiskAttatch; }
            set
            {
                OnPropertyChanged(value, ref _isRiskAttatch);
            }
        }

        /// <summary>
        /// Offers five order types for the order as a whole; InitiativeOrderTypeDic below offers a
        /// different set for the initiating leg.
        /// </summary>
        public Dictionary<OrderType, string> AllOrderTypeDic { get; set; } = new Dictionary<OrderType, string>()
        {
            {OrderType.MKT, OrderType.MKT.GetEnumDescription() },
            {OrderType.LMT, OrderType.LMT.GetEnumDescription() },
            {OrderType.FAK, OrderType.FAK.GetEnumDescription() },
            {OrderType.FOK, OrderType.FOK.GetEnumDescription() },
            {OrderType.Stop, OrderType.Stop.GetEnumDescription() },
        };

        /// <summary>
        /// MKT is a key of AllOrderTypeDic, so the default selection matches an offered entry.
        /// </summary>
        private OrderType _allOrderType = OrderType.MKT;
        public OrderType AllOrderType
        {
            get { return _allOrderType; }
            set
            {
                OnPropertyChanged(value, ref _allOrderType);
            }
        }

        #endregion


        #region 发起腿

        /// <summary>
        /// Starts empty; adding or removing items in place raises the ObservableCollection's own
        /// change events, separate from property notifications.
        /// </summary>
        public ObservableCollection<DiyLeg> LegDic { get; set; } = new ObservableCollection<DiyLeg>();

        /// <summary>
        /// Null until a leg is chosen, so readers of InitiativeLeg must allow for no leg.
        /// </summary>
        private DiyLeg _initiativeLeg;
        /// <summary>
        /// 发起腿
        /// </summary>
        public DiyLeg InitiativeLeg
        {
            get { return _initiativeLeg; }
            set
            {
                OnPropertyChanged(value, ref _initiativeLeg);
            }
        }

        /// <summary>
        /// Only MKT, LMT and Opponent are offered here, unlike AllOrderTypeDic, which has FAK, FOK
        /// and Stop but not Opponent.
        /// </summary>
        public Dictionary<OrderType, string> InitiativeOrderTypeDic { get; set; } = new Dictionary<OrderType, string>()
        {
            {OrderType.MKT, OrderType.MKT.GetEnumDescription() },
            {OrderType.LMT, OrderType.LMT.GetEnumDescription() },
            {OrderType.Opponent, OrderType.Opponent.GetEnumDescription() }
        };

        /// <summary>
        /// Defaults to MKT, which both order-type dictionaries contain.
        /// </summary>
        private OrderType _initiativeOrderType = OrderType.MKT;
        /// <summary>
        /// 发起腿
        /// </summary>
        public OrderType InitiativeOrderType
        {
            get { return _initiativeOrderType; }
            set
            {
                OnPropertyChanged(value, ref _initiativeOrderType);
            }
        }

        #endregion


        public Dictionary<InitiativeFollowType, string> InitiativeFollowTypeDic { get; set; } = new Dictionary<InitiativeFollowType, string>()
        {
            {InitiativeFollowType.PartialFillNoFollow,InitiativeFollowType.PartialFillNoFollow.GetEnumDescription() },
            {InitiativeFollowType.PartialFillFollow,InitiativeFollowType.PartialFillFollow.GetEnumDescription() },
            {InitiativeFollowType.IgnoreOrder,InitiativeFollowType.IgnoreOrder.GetEnumDescription() }
        };

        /// <summary>
        /// Starts at PartialFillNoFollow, the first entry of InitiativeFollowTypeDic.
        /// </summary>
        private InitiativeFollowType _initiativeFollow = InitiativeFollowType.PartialFillNoFollow;
        public InitiativeFollowType InitiativeFollow
        {
            get { return _initiativeFollow; }
            set
            {
                OnPropertyChanged(value, ref _initiativeFollow);
            }
        }

        public Dictionary<UnInitiativeFollowType, string> UnInitiativeFollowTypeDic { get; set; } = new Dictionary<UnInitiativeFollowType, string>()
        {
            {UnInitiativeFollowType.Follow, UnInitiativeFollowType.Follow.GetEnumDescription() },
            {UnInitiativeFollowType.FollowConditionally,UnInitiativeFollowType.FollowConditionally.GetEnumDescription() },
            {UnInitiativeFollowType.NoFollow,UnInitiativeFollowType.NoFollow.GetEnumDescription() }
        };

        /// <summary>
        /// Starts at Follow, the first entry of UnInitiativeFollowTypeDic.
        /// </summary>
        private UnInitiativeFollowType _unInitiativeFollow = UnInitiativeFollowType.Follow;
        public UnInitiativeFollowType UnInitiativeFollow
        {
            get { return _unInitiativeFollow; }
            set
            {
                OnPropertyChanged(value, ref _unInitiativeFollow);
            }
        }

        /// <summary>
        /// Starts empty and holds one DiyArbitrageSendOrderArgVM per leg order.
        /// </summary>
        public ObservableCollection<DiyArbitrageSendOrderArgVM> SendOrderArgList { get; set; } = new ObservableCollection<DiyArbitrageSendOrderArgVM>();
    }
}
