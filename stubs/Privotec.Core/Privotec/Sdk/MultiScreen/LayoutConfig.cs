// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.IO;
using Privotec.Util;

namespace Privotec.Sdk.MultiScreen
{
    /// <summary>
    /// 一个布局窗口的自定义页配置: 布局标签列表和各布局的 JSON, 存在窗口的配置目录里
    /// (DiyLayoutInfo.json 和 DiyLayout/&lt;名称&gt;.json)
    /// </summary>
    public class LayoutConfig
    {
        public LayoutConfig(string directory)
        {
            Directory = directory;
        }

        public string Directory { get; }

        private string InfoPath => Path.Combine(Directory, "DiyLayoutInfo.json");

        private string LayoutPath(string name) => Path.Combine(Directory, "DiyLayout", name + ".json");

        /// <summary>没有保存过时返回 null</summary>
        public List<DiyLayoutModel> GetDiyLayoutInfo()
        {
            if (!File.Exists(InfoPath))
            {
                return null;
            }
            return JsonParser.Instanse.DeserializeToStr<List<DiyLayoutModel>>(File.ReadAllText(InfoPath));
        }

        public void SaveDiyLayoutInfo(List<DiyLayoutModel> models)
        {
            System.IO.Directory.CreateDirectory(Directory);
            File.WriteAllText(InfoPath, JsonParser.Instanse.Serialize(models));
        }

        /// <summary>没有这个布局时返回空串</summary>
        public string GetLayoutJson(string name)
        {
            var path = LayoutPath(name);
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }

        public void SaveLayoutJson(string name, string json)
        {
            var path = LayoutPath(name);
            System.IO.Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, json);
        }
    }
}
