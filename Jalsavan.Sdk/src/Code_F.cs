/*
 * Parses a futures or option code string into its variety letters, product class, exchange and
 * exchange-facing instrument id, and keeps the text it was given as the display code. Construction
 * runs Init, which calls GetVarietyCode first. That parse sets the product class, target contract,
 * strike and option side, and Init reads them to pick the exchange and build the instrument id,
 * rewriting year digits for the CZCE exchange. Equality and hashing use the instrument id plus the
 * exchange, and the Exchange getter fills an unknown exchange lazily from VarietyManager.
 */
using Flight.Base;
using Privotec.Util;
using System.Text.RegularExpressions;

namespace Jalsavan.Sdk
{
    public class Code_F
    {
        /// <summary>
        /// Built from an empty string, so its display code is empty and IsBad reports true for it.
        /// </summary>
        public static readonly Code_F _badValue = new Code_F("");

        public string InstrumentId { get; private set; } = string.Empty;
        public ProductClass ProductClass { get; private set; } = ProductClass.ProductClassFutures;

        private string _varietyCode = string.Empty;
        private string _displayCode;
        private Exchange_F _exchange = Exchange_F.ExchangeUnknown;
        public Code_F(string code)
        {
            Init(code, Exchange_F.ExchangeUnknown);
        }

        public Code_F(string code, Exchange_F exchange)
        {
            Init(code, exchange);
        }

        /// <summary>
        /// Order matters here. _displayCode must be set before GetVarietyCode runs, because that
        /// call reads it and sets the ProductClass, TargetContract, ExecutePrice and OptionSide
        /// values used below. A variety found in VarietyManager overrides any exchange passed in.
        /// An unknown variety keeps the exchange that was passed in, or asks QuerySupport when none
        /// was given, and uses the raw code as the instrument id.
        /// </summary>
        private void Init(string code, Exchange_F exchange)
        {
            _displayCode = code;
            _varietyCode = GetVarietyCode();
            _exchange = exchange;

            // 直接通过品种代码匹配交易所代码
            if (!VarietyManager.VarietyInfos.TryGetValue(_varietyCode, out var info))
            {
                if (_exchange == Exchange_F.ExchangeUnknown)
                    _exchange = QuerySupport.GetStockIndexExchange(code);

                InstrumentId = code;
                return;
            }

            _exchange = info.Market;
            // Combination codes skip the CZCE rewrite. An option's id is rebuilt from its target's
            // CZCE symbol, followed by the ToString text of OptionSide and ExecutePrice, and the
            // display code is rebuilt the same way from the target's display form.
            if (_exchange == Exchange_F.ExchangeCZCE && ProductClass != ProductClass.ProductClassCombination)
            {
                if (ProductClass == ProductClass.ProductClassExecOption)
                {
                    var symbol = GetCZCESymbol(TargetContract.InstrumentId, out var displaycode);
                    InstrumentId = symbol + OptionSide.ToString() + ExecutePrice.ToString();
                    _displayCode = displaycode + OptionSide.ToString() + ExecutePrice.ToString();
                }
                else
                    InstrumentId = GetCZCESymbol(code, out _displayCode);
            }
            else
            {
                if (_exchange == Exchange_F.ExchangeCFFEX && ProductClass == ProductClass.ProductClassExecOption)
                {
                    // For CFFEX options, the target parsed from the code is replaced by one that
                    // QuerySupport derives from the variety code with its leading '-' removed.
                    TargetContract = QuerySupport.GetCFFEXOptionTarget(GetFutureVarietyCode());
                }
                InstrumentId = code;
            }
        }

        // 郑商所：962005 只显示2005
        private string GetCZCESymbol(string futureCode, out string displayCode)
        {
            // Returns the short exchange symbol and gives back a display code with a four-digit
            // year. The variety part is the input with its digits removed, and the time part is
            // the input with its ASCII letters removed.
            var symbol = futureCode;
            displayCode = futureCode;
            var varietyCode = System.Text.RegularExpressions.Regex.Replace(futureCode, "[0-9]", "");
            var timeStr = System.Text.RegularExpressions.Regex.Replace(futureCode, "[a-z]", "",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            int timeCode = 0;
            // Worked example for a three-digit year: if the server's yyMM value is 1907 and the
            // code is 'SR105', then 105 + 1000 gives 1105. That is below 1907, so another 1000 is
            // added, giving the display code 'SR2105' while the returned symbol stays 'SR105'.
            if (Int32.TryParse(timeStr, out timeCode) && timeCode < 1000)  // 不添加TAS主连的情况
            {
                int nowTime = 0;
                Int32.TryParse(DateTimeService.ServerTime.ToString("yyMM"), out nowTime);
                timeCode += (nowTime / 1000) * 1000;
                if (timeCode < nowTime)
                {
                    timeCode += 1000;
                }
                displayCode = varietyCode + timeCode.ToString();
            }
            else if (timeCode > 1000)
            {
                // A four-digit year is cut down to three digits, so 'SR2105' returns the symbol
                // 'SR105' and keeps its display code. A time value of exactly 1000, or one that
                // fails to parse (which leaves timeCode at 0), changes nothing.
                symbol = varietyCode + timeStr.Substring(1, 3);
            }
            return symbol;
        }

        public Exchange_F Exchange
        {
            get
            {
                // Fills and caches the exchange on first read when Init could not resolve it. It
                // stays unknown if the variety is still missing from VarietyManager.
                if (_exchange == Exchange_F.ExchangeUnknown)
                {
                    string varietyCode = GetVarietyCode();
                    if (VarietyManager.VarietyInfos.ContainsKey(varietyCode))
                    {
                        _exchange = VarietyManager.VarietyInfos[varietyCode].Market;
                    }
                }
                return _exchange;
            }

            set
            {
                _exchange = value;
            }
        }

        public static implicit operator Code_F(string code_string)
        {
            return new Code_F(code_string);
        }

        public bool IsBad
        {
            get
            {
                // Reads the Exchange property, not the field, so this check can trigger the lazy
                // variety lookup.
                return string.IsNullOrEmpty(_displayCode)
                    || Exchange == Exchange_F.ExchangeUnknown
                    || Exchange == Exchange_F.ExchangeBad
                    || Exchange == Exchange_F.ExchangeNone;
            }
        }

        public override string ToString()
        {
            return _displayCode;
        }

        public string DisplayCode
        {
            get
            {
                return _displayCode;
            }
        }

        /// <summary>
        /// Returns the cached result once it is non-empty. Otherwise it parses the display code and
        /// sets ProductClass as a side effect. Examples: 'rb2105' gives 'rb', and 'm2105-C-3000'
        /// gives '-m' with target 'm2105', strike 3000 and a Call side.
        /// </summary>
        public string GetVarietyCode()
        {
            if (!string.IsNullOrEmpty(_varietyCode))
            {
                return _varietyCode;
            }

            if (string.IsNullOrEmpty(_displayCode))
            {
                return string.Empty;
            }

            // A combination is any code containing both a space and '&'. Here only the digits are
            // removed, so 'SP m2105&m2109' gives 'SP m&m'.
            if (_displayCode.Contains(" ") && _displayCode.Contains("&"))
            {
                this.ProductClass = ProductClass.ProductClassCombination;
                _varietyCode = System.Text.RegularExpressions.Regex.Replace(_displayCode, "[0-9]", "");
                return _varietyCode;
            }

            for (int i = 0; i < _displayCode.Length; i++)
            {
                char c = _displayCode[i];
                // Any character above 128 ends the parse and returns an empty string.
                if (c > 128)
                {
                    return string.Empty;
                }

                // An uppercase C or P at index 0 to 2 counts as a variety letter. From index 3
                // onward it marks an option: the text before it, trimmed of '-', becomes the
                // target, and the text after it is parsed as the strike.
                if ((i >= 3) && ((c == 'C') || (c == 'P')))
                {
                    _varietyCode = "-" + _varietyCode;
                    ProductClass = ProductClass.ProductClassExecOption;

                    TargetContract = new Code_F(_displayCode.Substring(0, i).Trim('-'));
                    string str = _displayCode.Substring(i + 1).Trim('-');
                    double value;
                    if (double.TryParse(str, out value))
                    {
                        ExecutePrice = value;
                    }

                    this.OptionSide = (c == 'C') ? Privotec.Interface.DataModel.OptionSide.Call : Privotec.Interface.DataModel.OptionSide.Put;
                }
                else if (((c >= 'A') && (c <= 'Z')) || ((c >= 'a') && (c <= 'z')))
                {
                    _varietyCode += c.ToString();
                }
            }
            // Removes the TAS suffix letters, so 'rb2105TAS' gives 'rb', the same variety as the
            // plain contract.
            _varietyCode = _varietyCode.Replace("TAS", "");
            return _varietyCode;
        }

        public string GetFutureVarietyCode()
        {
            // Removes the '-' that option variety codes carry, leaving the underlying futures
            // variety.
            string str = GetVarietyCode();
            return str.TrimStart('-');
        }

        /// <summary>
        /// 目标合约
        /// </summary>
        public Code_F TargetContract { get; private set; }

        /// <summary>
        /// 期权买卖
        /// </summary>
        public Privotec.Interface.DataModel.OptionSide OptionSide { get; set; }

        /// <summary>
        /// 期权执行价
        /// </summary>
        public double ExecutePrice { get; private set; }

        public string GetVarietyChineseName()
        {
            var varietyCode = GetVarietyCode();
            if (!VarietyManager.VarietyInfos.ContainsKey(varietyCode))
            {
                return string.Empty;
            }
            return VarietyManager.VarietyInfos[varietyCode].Name;
        }

        /// <summary>
        /// 返回品种中文名字+次月/4月码。
        /// name实际上用作显示
        /// </summary>
        /// <returns></returns>
        public string GetChineseName()
        {
            // 期权和组合不处理。
            if (ProductClass == ProductClass.ProductClassExecOption ||
                ProductClass == ProductClass.ProductClassCombination)
            {
                return DisplayCode;
            }

            // GetTimeStr removes every letter, including TAS, so the suffix is added back here.
            var name = GetVarietyChineseName() + GetTimeStr();
            return IsTAS() ? (name + "TAS") : name;
        }

        /// <summary>
        /// 返回非字母部分，支持组合合约
        /// </summary>
        /// <returns></returns>
        public string GetTimeStr()
        {
            if (string.IsNullOrEmpty(_displayCode))
            {
                return string.Empty;
            }

            // Removes only ASCII letters, so spaces, '&' and '-' stay. For example, 'SP
            // m2105&m2109' gives ' 2105&2109'.
            var timeStr = System.Text.RegularExpressions.Regex.Replace(_displayCode, "[a-z]", "",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return timeStr;
        }

        /// <summary>
        /// 是否TAS交易
        /// </summary>
        /// <returns></returns>
        public bool IsTAS()
        {
            if (_displayCode.EndsWith("TAS"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// TAS合约返回真实品种的Code
        /// </summary>
        /// <returns></returns>
        public string GetTASFutureSymbol()
        {
            if (InstrumentId.EndsWith("TAS"))
            {
                // Removes every occurrence of 'TAS' in the id, not only the one at the end.
                return InstrumentId.Replace("TAS", "");
            }
            return InstrumentId;
        }

        /// <summary>
        /// 组合合约中获取第index腿的合约Symbol
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetLegSymbol(int index)
        {
            string symbol = null;
            // Works only on combination ids of the form 'NAME leg1&leg2'. For 'SP m2105&m2109',
            // index 1 gives 'm2109'. Any other product class, or an index out of range, returns
            // null.
            if (ProductClass == ProductClass.ProductClassCombination)
            {
                var splits = InstrumentId.Split(' ');
                var symbols = splits[1].Split('&');
                if (index >= 0 && index < symbols.Length)
                {
                    symbol = symbols[index];
                }
            }
            return symbol;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj is Code_F)
            {
                Code_F frhs = obj as Code_F;
                // The display code is not compared. So 'SR2105' and 'SR105' on the same exchange
                // are equal, because both have the instrument id 'SR105'.
                return this.InstrumentId == frhs.InstrumentId && this.Exchange == frhs.Exchange;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so objects that are equal hash the same.
            return Exchange.GetHashCode() + InstrumentId.GetHashCode();
        }

        public static bool operator ==(Code_F lhs, Code_F rhs)
        {
            // Reference equality also covers the case where both sides are null.
            if ((object)lhs == (object)rhs)
                return true;

            // Make sure we're actually dealing with explicit nulls
            if ((object)lhs == null || (object)rhs == null)
                return false;

            return lhs.Exchange == rhs.Exchange && lhs.InstrumentId == rhs.InstrumentId;
        }

        public static bool operator !=(Code_F lhs, Code_F rhs)
        {
            return !(lhs == rhs);
        }
    }
}
