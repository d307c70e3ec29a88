/*
 * Flattens template items into name, URL and ID records for saving as the user's template list;
 * the parameterless constructor leaves data null for deserialization to fill.
 */
using System.Collections.Generic;

namespace Product.Base
{
    /// <summary>
    /// 自定义模板要保存的布局
    /// </summary>
    public class FuturesDiyTemplateJson
    {
        public List<FuturesDiyTemplateJsonData> data;

        public FuturesDiyTemplateJson(List<DiyTemplateItem> items)
        {
            data = new List<FuturesDiyTemplateJsonData>();
            foreach (var item in items)
            {
                // TemplateUrl and TemplateID are stored under the names Url and LayoutID.
                data.Add(new FuturesDiyTemplateJsonData { Name = item.Name, Url = item.TemplateUrl, LayoutID = item.TemplateID });
            }
        }

        public FuturesDiyTemplateJson() { }
    }

    public class FuturesDiyTemplateJsonData
    {
        public string Name = string.Empty;
        public string Url = string.Empty;
        public string LayoutID = string.Empty;
    }
}
