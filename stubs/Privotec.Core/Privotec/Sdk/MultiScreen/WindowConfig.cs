// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Sdk.MultiScreen
{
    /// <summary>一个布局窗口的界面状态: 每个页面选中的标签</summary>
    public class WindowConfig
    {
        private readonly Dictionary<int, string> _selectedTitles = new Dictionary<int, string>();

        /// <summary>没有记录时返回空串</summary>
        public string GetSelectedTitle(int pageIndex)
        {
            return _selectedTitles.TryGetValue(pageIndex, out var value) ? value : string.Empty;
        }

        public void SetSelectedTitle(int pageIndex, int value)
        {
            _selectedTitles[pageIndex] = value.ToString();
        }
    }
}
