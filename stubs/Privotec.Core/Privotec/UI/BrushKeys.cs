// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.UI
{
    /// <summary>
    /// 主题画刷的键
    /// </summary>
    public static class BrushKeys
    {
        public const string C1 = "Brush.C1";
        public const string Cyan8 = "Brush.Cyan8";
        public const string DataRise = "Brush.DataRise";
        public const string DataFall = "Brush.DataFall";
        public const string DataUnchanged = "Brush.DataUnchanged";
        public const string F1 = "Brush.F1";
        public const string Gray1 = "Brush.Gray1";
        public const string Blue4 = "Brush.Blue4";
        public const string Blue5 = "Brush.Blue5";
        public const string C2 = "Brush.C2";
        public const string C5 = "Brush.C5";
        public const string F0 = "Brush.F0";
        public const string F2 = "Brush.F2";
        public const string F3 = "Brush.F3";
        public const string Gold4 = "Brush.Gold4";
        public const string Gold7 = "Brush.Gold7";
        public const string Gray5 = "Brush.Gray5";
        public const string Gray7 = "Brush.Gray7";
        public const string Gray9 = "Brush.Gray9";
        public const string L1 = "Brush.L1";
        public const string L2 = "Brush.L2";
        public const string L3 = "Brush.L3";
        public const string Red6 = "Brush.Red6";
        public const string Transparent = "Brush.Transparent";

        public const string Blue6 = "Brush.Blue6";
        public const string Blue8 = "Brush.Blue8";
        public const string C4 = "Brush.C4";
        public const string CandleFall = "Brush.CandleFall";
        public const string DataFieldValue = "Brush.DataFieldValue";
        public const string F4 = "Brush.F4";
        public const string Gray2 = "Brush.Gray2";
        public const string L4 = "Brush.L4";
        public const string SecurityName = "Brush.SecurityName";
        public const string T1 = "Brush.T1";
    }
}
