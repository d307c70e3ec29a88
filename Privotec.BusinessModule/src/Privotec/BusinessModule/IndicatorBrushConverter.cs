/*
 * Turns the colour strings stored for drawing tools into theme brush keys, then looks those keys
 * up as brushes or pens. Both lookup methods pass their input through GetBrushKey first. Any
 * string it cannot classify, including null, empty or one that throws, ends up as the C1 key.
 */
using System.Windows.Media;
using System;
using Privotec.Sdk;
using Privotec.Util;
using static Privotec.UI.Theme;
using Privotec.UI;

/// <summary>
/// 画线工具二期付诸现实QuotationInventory,将颜色从指标的参数中解脱出来，增加到样式中。
/// 指标的选股和自动化因不想修改落下问题。
/// 因此增加了画线工具的颜色转换类
/// </summary>
namespace Privotec.BusinessModule {

    public sealed class IndicatorBrushConverter {
        /// <summary>
        /// 数字键
        /// </summary>
        private static readonly string NumberSignSymbol = "#";
        /// <summary>
        /// 画笔笔触字符串
        /// </summary>
        private static readonly string BrushKeyPointSymbol = "Brush.";
        /// <summary>
        /// 临时颜色key
        /// </summary>
        private static readonly string TempBrushKeyPointSymbol = "TempBrushKey.";

        /// <summary>
        /// 获取BrushKey数据
        /// </summary>
        /// <param name="brushKey">颜色字符串</param>
        /// <returns></returns>
        public static string GetBrushKey(string brushKey) {
            // Null or empty input gets the C1 default rather than an error.
            if (string.IsNullOrEmpty(brushKey)) {
                return BrushKeys.C1;
            }

            try {
                //【1】#FFFFFF
                if (brushKey.StartsWith(NumberSignSymbol)) {
                    // A hex colour string such as #FFFFFF is turned into a temporary brush key by
                    // the shared brush table.
                    return SolidColorBrushes.GetTempBrushKeyFromColorStr(brushKey);
                }

                //【2】Brush.DataFall
                if (brushKey.StartsWith(BrushKeyPointSymbol)) {
                    // The input is already a theme brush key, so it is returned unchanged.
                    return brushKey;
                }

                //【3】TempBrushKey.C1
                if (brushKey.StartsWith(TempBrushKeyPointSymbol)) {
                    // For TempBrushKey.C1 the split gives [TempBrushKey, C1]. The second part goes
                    // to the brush table, whose return value is ignored, and the original key is
                    // returned. Any other part count falls through to the C1 default.
                    string[] arr = brushKey.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    if (arr.Length == 2) {
                        SolidColorBrushes.GetTempBrushKeyFromColorStr(arr[1]);
                        return brushKey; 
                    }
                }
                else {

                    //【4】1
                    if (int.TryParse(brushKey, out int index)) {
                        // Reached only for strings that don't start with TempBrushKey. A whole
                        // number such as 1 is mapped through the indexed palette; anything else
                        // falls to C1.
                        return IndexedPalette.IndexToBrushKey(brushKey);
                    }
                }
            }
            catch (Exception e) {
                // The failure is logged with the input key, and the method then falls through to
                // the C1 default.
                APMLogger.AddQuoteExceptionAndLocal(e, "IndicatorBrushConverter.GetBrushKey()",$@"Pass in brush key is {brushKey} {e}");
            }
            return BrushKeys.C1;
        }

        /// <summary>
        /// 根据BrushKey获取画笔实例
        /// </summary>
        /// <param name="brushKey"></param>
        /// <returns></returns>
        public static SolidColorBrush GetSolidColorBrushFromBrushKey(string brushKey) {
            var key = GetBrushKey(brushKey);
            // The key is normalised first, so the indexer only sees a key returned by GetBrushKey.
            return SolidColorBrushes[key];
        }

        /// <summary>
        /// 根据BrushKey获取画笔实例
        /// </summary>
        /// <param name="brushKey"></param>
        /// <returns></returns>
        public static Pen GetPenFromBrushKey(string brushKey, double lineThick) {
            var key = GetBrushKey(brushKey);
            return Pens.MakePen(key, lineThick, null);
        }
    }
}
