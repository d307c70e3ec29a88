/*
 * Holds an arbitrage expression as an ordered linked list of items: securities, operators,
 * brackets and coefficients. The list is loaded from a comma-separated prefix string or built up
 * through AddItem. A Peibi value is derived for each security by scanning backwards through the
 * list for the signs that apply to it, and these values are cached in a dictionary keyed by
 * Security. Values stored by LoadData or UpdatePeibiDic take precedence over computed ones,
 * because the scan only fills missing keys. The list can be turned back into a prefix request
 * string with ExpressionParse, or into display text, or into a price-filled infix string using
 * prices added through AddSecurityPrice.
 */
using Flight.Base;
using Flight.HistoryDataInterface;
using Privotec.Core;
using Privotec.Quotes;
using Privotec.UI;
using Privotec.Util;
using nsPrivotecGridSheetLib.Utility;
using nsPrivotecUI.Main;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;

namespace Jalsavan.Sdk.DiyArbitrage
{
    /// <summary>
    /// 口诀解析数据
    /// </summary>
    public class DiyArbitrageParseInfo
    {
        /// <summary>
        /// 品种翻译集合
        /// </summary>
        private LinkedList<ExpItemInfo> ExpItems {  get; set; } = new LinkedList<ExpItemInfo>();

        /// <summary>
        /// 配比缓存
        /// </summary>
        private Dictionary<Security, int> _dicSecurityPeibi = new Dictionary<Security, int>();

        /// <summary>
        /// 报价缓存
        /// </summary>
        private Dictionary<Security, double> _dicSecurityPrice = new Dictionary<Security, double>();

        /// <summary>
        /// 无参构造
        /// </summary>
        public DiyArbitrageParseInfo()
        { 
        }

        /// <summary>
        /// 加载口诀数据
        /// </summary>
        /// <param name="prefixExp">前缀表达式</param>
        public DiyArbitrageParseInfo(string prefixExp)
        {
            // A null or empty string leaves the object with no items.
            LoadData(prefixExp);
        }

        /// <summary>
        /// 获取操作项数据列表
        /// </summary>
        /// <returns>操作项列表</returns>
        public List<ExpItemInfo> GetItems()
        {
            // Returns a new list, so adding or removing entries in it does not change ExpItems.
            // The ExpItemInfo objects are still the same instances.
            return ExpItems.ToList();
        }

        /// <summary>
        /// 插入操作项数据
        /// </summary>
        /// <param name="itemInfo">操作项数据</param>
        public void AddItem(ExpItemInfo itemInfo)
        {
            if (itemInfo == null)
            {
                return;
            }
            if (itemInfo.ItemType == ExpItemType.Security)
            {
                // Only security items on option markets or Markets.ZhengZhouFutures are
                // re-resolved; every other item is appended as given.
                if (itemInfo.Security.Market.IsOption() || itemInfo.Security.Market == Markets.ZhengZhouFutures)
                {
                    // 期权特殊处理，保证本地合约和后台合约一致
                    var newSecurity = QuerySupport.ConvertSymbolToSecurity(itemInfo.Security.Code.ToString());
                    if (newSecurity != null)
                    {
                        // Replaces the Security on the caller's object in place, while Content
                        // keeps whatever text it had.
                        itemInfo.Security = newSecurity;
                    }
                    else
                    {
                        // On failure the original security is kept and the item is still appended.
                        LogHelper.Quote.LogError($"{nameof(DiyArbitrageParseInfo)} {itemInfo.Security.Code} ConvertSymbolToSecurity failed");
                    }
                }
            }
            ExpItems.AddLast(itemInfo);
        }

        /// <summary>
        /// 获取所有品种
        /// </summary>
        /// <returns></returns>
        public List<Security> GetAllSecurities()
        { 
            // Keeps duplicates in expression order, which GetPeibiDic relies on to check that
            // every security has a cached value.
            var list = new List<Security>();
            foreach (var item in ExpItems)
            {
                if (item.ItemType == ExpItemType.Security)
                {
                    list.Add(item.Security);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取所有不重复品种顺序
        /// </summary>
        public List<Security> GetDistinctSecurities()
        { 
            var list = GetAllSecurities();
            // Duplicates are removed by Security's own equality, keeping the first occurrence of
            // each in expression order.
            list = list.Distinct().ToList();
            return list;
        }

        /// <summary>
        /// 获取套利策略前缀请求参数
        /// </summary>
        /// <returns>策略内容+倍率的前缀表达式</returns>
        public string GetPrefixRequestArg()
        {
            List<string> items = new List<string>();
            try
            {
                var first = ExpItems.First;
                var peibiDic =  GetPeibiDic();
                while (first != null)
                {
                    var item = first.Value;
                    // Each security becomes a single "market:code:Peibi" token, so the tree treats
                    // it as one operand and LoadData can later split it back into three fields.
                    if (item.ItemType == ExpItemType.Security)
                    {
                        // 需要拆分品种和倍率
                        items.Add($"{item.Security.Market.OldIdOrNewMarket}:{item.Security.Code.ToString()}:{peibiDic[item.Security]}");
                    }
                    else
                    {
                        // Operators, brackets and coefficients are passed through by their
                        // Content.
                        items.Add(item.Content);
                    }
                    first = first.Next;
                }
                // Rebuilds the infix token list as a tree and emits it in prefix order,
                // comma-joined. Items a, -, (, b, +, c, ) become "-,a,+,b,c", with each operand in
                // its three-field form.
                var parseTree = ExpressionParse.ParseExpressionByInfix(items);
                List<string> prefixArr = new List<string>();
                ExpressionParse.GetPrefixOrder(parseTree, prefixArr);
                var prefixExp = string.Join(',', prefixArr);
                return prefixExp;
            }
            catch (Exception ex)
            {
                // Any failure, such as an unbalanced bracket sequence emptying a parser stack, is
                // logged with the tokens and yields null, so callers must handle a null result.
                APMLogger.AddQuoteExceptionAndLocal(ex, $"{nameof(DiyArbitrageParseInfo)}.{nameof(GetPrefixRequestArg)}", string.Join(' ', items));
                return null;
            }
        }

        /// <summary>
        /// 获取套利策略中缀口诀
        /// </summary>
        /// <returns></returns>
        public string GetInfixShowTip()
        {
            // Items are joined with no separator.
            var items = GetInfixShowList();
            return String.Join("", items);
        }

        /// <summary>
        /// 获取套利策略中缀口诀列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetInfixShowList()
        {
            List<string> items = new List<string>();
            foreach (var item in ExpItems)
            {
                // Securities contribute their Content, which LoadData sets to the converted
                // symbol.
                items.Add(item.Content);
            }
            return items;
        }

        /// <summary>
        /// 获取配比字典
        /// </summary>
        /// <returns></returns>
        public Dictionary<Security, int> GetPeibiDic()
        {
            // The cache is reused only when it is non-empty and covers every security now in the
            // list. Otherwise the scan below runs but still never overwrites an existing key.
            if (_dicSecurityPeibi.Any() && GetAllSecurities().All(_dicSecurityPeibi.ContainsKey))
            {
                return _dicSecurityPeibi;
            }
            var first = ExpItems.First;
            while (first != null)
            {
                var item = first.Value;
                // 品种
                if (item.ItemType == ExpItemType.Security) 
                {
                    // Walks from the security back to the start of the list and collects a sign
                    // factor from each operator acting on it at its own bracket level. For "a - (
                    // b + c )", b collects [-1], c collects [1, -1] and a collects nothing, so the
                    // values are -1, -1 and 1.
                    var nextOpt = first.Previous;
                    List<int> peibiFactor = new List<int>();
                    // 括号层级
                    int depth = 0;
                    // 是否跳至所在括号的左括号
                    bool toOpen = false;
                    // 倒查符号
                    while (nextOpt != null)
                    {
                        if (nextOpt.Value.ItemType == ExpItemType.Operator && nextOpt.Value.Content == ")")
                        {
                            // Going backwards, a ")" opens a sibling group whose contents must be
                            // skipped until its matching "(".
                            depth++;
                        }
                        else if (nextOpt.Value.ItemType == ExpItemType.Operator && nextOpt.Value.Content == "(")
                        {
                            if (depth > 0)
                            {
                                depth--;
                            }
                            else
                            {
                                // A "(" at depth 0 encloses the security itself, so clearing
                                // toOpen lets the operators outside that group count again.
                                toOpen = false;
                            }
                        }
                        else if (depth > 0 || toOpen)
                        {
                            // 跳过括号内的内容
                        }
                        else if (nextOpt.Value.ItemType == ExpItemType.Operator && ExpressionParse.IsOperator(nextOpt.Value.Content)) 
                        {
                            // "+" and "-" bind most loosely, so nothing further left at this level
                            // applies, and toOpen skips ahead to the enclosing "(". Any other
                            // operator adds 1 for "*" or -1 for "/" and lets the scan continue, so
                            // in "a / b" b gets -1.
                            if (nextOpt.Value.Content == "+")
                            {
                                peibiFactor.Add(1);
                                toOpen = true;
                            }
                            else if (nextOpt.Value.Content == "-")
                            {
                                peibiFactor.Add(-1);
                                toOpen = true;
                            }
                            else
                            {
                                // 加入配比基数
                                peibiFactor.Add(nextOpt.Value.Content == "*" ? 1 : -1);
                            }
                        }
                        else if (nextOpt.Value.ItemType == ExpItemType.Coefficient) // 系数
                        {
                            // 负数系数按-1处理
                            if (double.TryParse(nextOpt.Value.Content, out double coefficient) && coefficient < 0)
                            {
                                // A negative coefficient counts as -1 and closes the level like a
                                // minus. Positive or unparsable coefficients add nothing.
                                peibiFactor.Add(-1);
                                toOpen = true;
                            }
                        }
                        nextOpt = nextOpt.Previous;
                    }
                    // 计算最终配比
                    var peibi = CalculatePeiBi(peibiFactor);
                    // A repeated security, or one already in the cache, keeps its first value.
                    if (!_dicSecurityPeibi.ContainsKey(item.Security))
                    {
                        _dicSecurityPeibi[item.Security] = peibi;
                    }
                }
                first = first.Next;
            }
            return _dicSecurityPeibi;
        }

        /// <summary>
        /// 更新配比字典
        /// </summary>
        public void UpdatePeibiDic(Dictionary<Security, int> peibiDic)
        {
            foreach (var kvp in peibiDic)
            {
                // Adds or overwrites only the given keys. Other cached values remain, and the
                // given values outrank computed ones from then on.
                _dicSecurityPeibi[kvp.Key] = kvp.Value;
            }
        }

        /// <summary>
        /// 添加品种最新价格
        /// </summary>
        /// <param name="security"></param>
        /// <param name="price">最新价</param>
        public void AddSecurityPrice(Security security, double price)
        {
            // A later call for the same security replaces its price.
            _dicSecurityPrice[security] = price;
        }

        /// <summary>
        /// 尝试获取价格中缀表达式
        /// </summary>
        /// <returns></returns>
        public bool TryGetPriceInfixExp(out string priceExp)
        {
            priceExp = string.Empty;
            StringBuilder priceInfix = new StringBuilder();
            // Fails if no price was ever added, leaving priceExp empty.
            if (!_dicSecurityPrice.Any())
            {
                return false;
            }
            foreach (var itemInfo in ExpItems)
            {
                if (itemInfo.ItemType == ExpItemType.Security)
                {
                    // One missing price makes the whole call fail, and the partly built text is
                    // discarded.
                    if (_dicSecurityPrice.TryGetValue(itemInfo.Security, out var price))
                    {
                        priceInfix.Append(price);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Prices and other item texts are concatenated with no separators.
                    priceInfix.Append(itemInfo.Content);
                }
            }
            priceExp = priceInfix.ToString();
            return true;
        }

        /// <summary>
        /// 加载本地口诀数据
        /// </summary>
        private void LoadData(string prefixExp)
        {
            if (string.IsNullOrEmpty(prefixExp))
            {
                return;
            }
            List<string> prefixArr = prefixExp.Split(',').ToList();
            // PrefixToInfix returns space-split tokens, so brackets arrive as separate "(" and ")"
            // entries.
            List<string> infixTokens = ExpressionParse.PrefixToInfix(prefixArr);
            if (infixTokens == null)
            {
                return;
            }
            foreach (var token in infixTokens)
            {
                // 有冒号判断为品种
                if (token.Contains(":"))
                {
                    var securityInfo = token.Split(':');
                    if (securityInfo.Length < 3)
                    {
                        // A malformed security token stops loading, and the items already added
                        // stay in the list.
                        return;
                    }
                    // 配比
                    if (!int.TryParse(securityInfo[2], out int peibi))
                    {
                        return;
                    }
                    // 港股期货需要转换为四位合约的格式
                    string symbol = ConvertToFuturesFourSymbol(securityInfo[1], DateTimeService.ServerTime);
                    // The symbol is rewritten before the Security is built, and it also becomes
                    // the displayed Content.
                    Security security = new Security(securityInfo[0], symbol);
                    ExpItemInfo itemInfo = new ExpItemInfo { ItemType = ExpItemType.Security, Security = security, Content = symbol };
                    // AddItem may swap itemInfo.Security, so the Peibi value is keyed by the
                    // object as it stands after this call.
                    AddItem(itemInfo);
                    // 配比优先取口诀配比
                    if (!_dicSecurityPeibi.ContainsKey(itemInfo.Security))
                    {
                        // The first occurrence's Peibi value wins for a repeated security.
                        _dicSecurityPeibi[itemInfo.Security] = peibi;
                    }
                    continue;
                }
                // 乘除加减
                else if (ExpressionParse.IsOperator(token) || ExpressionParse.IsBracket(token))
                {
                    ExpItemInfo itemInfo = new ExpItemInfo { ItemType = ExpItemType.Operator, Content = token };
                    AddItem(itemInfo);
                }
                else // 系数
                {
                    bool isNumber = double.TryParse(token, out var number);
                    if (isNumber)
                    {
                        // Tokens that are neither operators, brackets nor numbers, such as empty
                        // strings, are dropped.
                        ExpItemInfo itemInfo = new ExpItemInfo { ItemType = ExpItemType.Coefficient, Content = token };
                        AddItem(itemInfo);
                    }
                }
            }
        }

        /// <summary>
        /// 计算配比
        /// </summary>
        /// <param name="peibiFactor"></param>
        /// <returns></returns>
        private static int CalculatePeiBi(List<int> peibiFactor)
        {
            if (!peibiFactor.Any())
            {
                // A security with no applicable operator, such as the leading one, gets 1.
                return 1;
            }
            if (peibiFactor.Count == 1)
            {
                return peibiFactor.First();
            }
            // Factors multiply, so [1, -1, -1] gives 1.
            int peibi = 1;
            foreach (var factor in peibiFactor)
            {
                peibi *= factor;
            }
            return peibi;
        }

        /// <summary>
        /// 转换为四位合约月份的期货合约代码
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="tradeTime"></param>
        /// <returns></returns>
        private static string ConvertToFuturesFourSymbol(string symbol, DateTime tradeTime)
        {
            // 任何数字按顺序去掉
            string pinzhong = Regex.Replace(symbol, "[0-9]", "", RegexOptions.IgnoreCase);
            // 任何大小写字母按顺序去掉
            string time = Regex.Replace(symbol, "[a-z]", "", RegexOptions.IgnoreCase);
            int timeNumber = 0;
            // Applies only when the digits taken from the symbol parse to a value below 1000.
            // Symbols with four or more digits, or with no digits, are returned unchanged. This
            // runs for every security token regardless of market.
            if (int.TryParse(time, out timeNumber) && timeNumber < 1000)
            {
                string futuresSymbol = string.Empty;
                int currentTime = 0;
                // Integer division keeps only the thousands digit of the trade time's yyMM value,
                // and that is added to the short code. When the result is still below the yyMM
                // value, another 1000 is added, so it never falls before the trade time.
                int.TryParse(tradeTime.ToString("yyMM"), out currentTime);
                // 补足当前的年份
                timeNumber = timeNumber + currentTime / 1000 * 1000;
                // 小于当前时间需要加上一年
                if (timeNumber < currentTime)
                {
                    timeNumber += 1000;
                }
                // The letters keep their order and are followed by the widened digits.
                futuresSymbol = pinzhong + timeNumber.ToString();
                return futuresSymbol;
            }
            return symbol;
        }
    }
}
