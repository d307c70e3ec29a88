// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.IO;
using System.Xml;

namespace Privotec.Sdk
{
    /// <summary>
    /// 个人配置: 一个XML文档, 按路径(XPath)读写; 没有的值读作 "bad_value"
    /// </summary>
    public class personal_center
    {
        public const string BadValue = "bad_value";

        public static personal_center instance { get; } = new personal_center();

        private XmlDocument _doc = NewDocument();

        /// <summary>
        /// 配置文件位置
        /// </summary>
        public string ConfigurationPath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "personal_configuration.xml");

        private static XmlDocument NewDocument()
        {
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("personal"));
            return doc;
        }

        /// <summary>
        /// 从配置文件载入; 文件不存在或损坏时从空配置开始
        /// </summary>
        public void init_personal_configuration()
        {
            var doc = new XmlDocument();
            try
            {
                if (File.Exists(ConfigurationPath))
                {
                    doc.Load(ConfigurationPath);
                    if (doc.DocumentElement != null)
                    {
                        _doc = doc;
                        return;
                    }
                }
            }
            catch (XmlException)
            {
            }
            _doc = NewDocument();
        }

        public string GetValue(string path)
        {
            var node = _doc.DocumentElement.SelectSingleNode(path);
            return node == null ? BadValue : node.InnerText;
        }

        public string GetLayoutValue(string layoutName, string key)
        {
            return GetValue("layouts/" + layoutName + "/" + key);
        }

        /// <summary>
        /// 写入值(按路径逐级建立节点), save为真时写回配置文件
        /// </summary>
        public void SetValue(string path, string value, bool save)
        {
            XmlNode node = _doc.DocumentElement;
            foreach (var part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var child = node.SelectSingleNode(part);
                if (child == null)
                {
                    child = _doc.CreateElement(part);
                    node.AppendChild(child);
                }
                node = child;
            }
            node.InnerText = value ?? string.Empty;
            if (save)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(ConfigurationPath));
                _doc.Save(ConfigurationPath);
            }
        }
    }
}
