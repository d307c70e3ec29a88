/*
 * Keeps the list of option kinds downloaded from a web service, with OptionKind as a bindable item
 * whose selection, width and font size notify the UI. GetOptionKindList downloads only while the
 * list is empty and then returns the cached list, and ReInitOptionKind always downloads again. An
 * empty or failed download keeps the previous list.
 */
using Privotec.Core;
using Privotec.Core.DataModel;
using Privotec.Interface;
using Privotec.Interface.FuturePro.Data;
using Privotec.UI.Core.DataModel.Futures;
using Privotec.Util;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Jalsavan.Sdk.FuturePro;
using static Jalsavan.Sdk.FuturePro.FuturesWebDataHelper;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// Only IsSelected, ItemWidth and ItemFontSize raise PropertyChanged; the other properties
    /// change without notice, so bindings to them don't refresh after the first read.
    /// </summary>
    public class OptionKind : NotifyPropertyChanged
    {
        public Market Market { get; set; } = Privotec.Core.Market.BadMarket;
        public string? is_futures { get; set; }
        public string? display_name { get; set; }
        public string? link_code { get; set; }
        public string? link_name { get; set; }
        public string? market_code { get; set; }
        public string? futures_code { get; set; }
        public string? MarketName { get; set; }

        private bool _isSelected;
        public bool IsSelected
        {
            get
            {
                return this._isSelected;
            }
            set
            {
                this.OnPropertyChanged<bool>(value, ref _isSelected);
            }
        }

        private double _itemWidth;
        public double ItemWidth
        {
            get
            {
                return this._itemWidth;
            }
            set
            {
                this.OnPropertyChanged<double>(value, ref _itemWidth);
            }
        }

        private double _itemFontSize;
        public double ItemFontSize
        {
            get
            {
                return this._itemFontSize;
            }
            set
            {
                this.OnPropertyChanged<double>(value, ref _itemFontSize);
            }
        }
    }
    public class OptionKindClass
    {
        private static OptionKindClass _instance;
        private List<OptionKind> _optionKinds = new List<OptionKind>();
        public List<OptionKind> OptionKinds
        {
            get
            {
                return this._optionKinds;
            }
        }


        public static OptionKindClass Getinstance()
        {


            if (_instance == null)
            {
                _instance = new OptionKindClass();
            }
            return _instance;
        }
        private OptionKindClass()
        {
        }

        public async Task ReInitOptionKind()
        {
            await GetOptionKindInfo();
        }
        public async Task<List<OptionKind>> GetOptionKindList()
        {

            // An empty list, whether never loaded or loaded from a reply with an empty data array,
            // triggers another download on the next call.
            if (_optionKinds.Count == 0)
            {
                await GetOptionKindInfo();
            }
            // Returns the live list, not a copy; a later reload swaps in a new list, so a caller
            // holding this one keeps the old contents.
            return _optionKinds;
        }

        private async Task GetOptionKindInfo()
        {
            try
            {
                var kindStr = await GetFuturesDataAsStringAsync(HttpManager.GetReplaceUrl(UrlType.OptionKindDictionaryUrl), FuturesDataType.OPTION);
                if (string.IsNullOrEmpty(kindStr))
                {
                    return;
                }

                JsonObject resultObj = JsonHelper.GetJObjectByString(kindStr);

                if (resultObj != null)
                {

                    // Only the data member is deserialized; if that yields null, the old list
                    // stays.
                    var optionKindoCache = JsonParser.Instanse.DeserializeToStr<List<OptionKind>>(resultObj["data"]?.ToString());
                    if (optionKindoCache != null)
                    {
                        // Replaces the reference instead of changing the list, so a list already
                        // handed out stays unchanged.
                        _optionKinds = optionKindoCache;
                    }

                }

            }
            catch (Exception ex)
            {
                // Network and parse failures are logged and swallowed, leaving the previous list
                // in place.
                LogHelper.Quote.LogError(ex.ToString());
            }

        }

    }
}
