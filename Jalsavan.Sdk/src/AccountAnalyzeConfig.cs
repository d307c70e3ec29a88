/*
 * Keeps a small XML settings file under the application's users folder as one shared in-memory
 * document, read and written by element name. The instance loads the file once. If the file is
 * absent or cannot be parsed, InitConfig deletes it and writes a fresh one with four defaults.
 * SetValue saves the whole file after every change, and an exception in GetValue or SetValue also
 * resets the file to the defaults.
 */
using Privotec.Util;
using System;
using System.IO;
using System.Xml;

namespace Jalsavan.Sdk
{
    public class AccountAnalyzeConfig
    {
        public const string ROOT = "AccountAnalyzeConfig";
        public const string LUAVERSION = "LuaVersion";

        public const string AGREEMENT = "Agreement";
        public const string SHOWREDPOINT = "SHOWREDPOINT";
        public const string MAXREQUESTCOUNT = "MAXREQUESTCOUNT";
        /// <summary>
        /// Created on first access under _objLock, with a second null check inside the lock.
        /// </summary>
        private static AccountAnalyzeConfig _instance;
        public static AccountAnalyzeConfig Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new AccountAnalyzeConfig();
                        }
                    }
                }
                return _instance;
            }
        }
        private XmlDocument _xmlDocument;
        private string _configPath;
        private AccountAnalyzeConfig()
        {
            try
            {
                //加载数据
                _configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"users\AccountAnalyzeConfig.xml");
                if (!File.Exists(_configPath))
                {
                    InitConfig();
                }
                else
                {
                    _xmlDocument = new XmlDocument();
                    _xmlDocument.Load(_configPath);
                }
            }
            catch (Exception e)
            {
                // A load failure, such as malformed XML, is logged and replaced by a default file;
                // if InitConfig throws as well, the exception leaves the constructor and Instance.
                APMLogger.AddTradeExceptionAndLocal(e, "AccountAnalyzeConfig.ctor");
                InitConfig();
            }
        }

        /// <summary>
        /// Any existing file is deleted first, so every key stored earlier is lost and only the
        /// four defaults below remain, all as text under the root.
        /// </summary>
        private void InitConfig()
        {
            if (File.Exists(_configPath))
            {
                File.Delete(_configPath);
            }
            _xmlDocument = new XmlDocument();
            var xmlDeclaration = _xmlDocument.CreateXmlDeclaration("1.0", "utf-8", null);
            _xmlDocument.AppendChild(xmlDeclaration);
            var root = _xmlDocument.CreateElement(ROOT);
            _xmlDocument.AppendChild(root);

            var luaVersionEl = _xmlDocument.CreateElement(LUAVERSION);
            luaVersionEl.InnerText = "-1";
            root.AppendChild(luaVersionEl);

            var agreementEl = _xmlDocument.CreateElement(AGREEMENT);
            agreementEl.InnerText = "false";
            root.AppendChild(agreementEl);

            var showredpoint = _xmlDocument.CreateElement(SHOWREDPOINT);
            showredpoint.InnerText = "true";
            root.AppendChild(showredpoint);

            var maxrequestcount = _xmlDocument.CreateElement(MAXREQUESTCOUNT);
            maxrequestcount.InnerText = "300";
            root.AppendChild(maxrequestcount);

            _xmlDocument.Save(_configPath);
            _xmlDocument.Load(_configPath);
        }

        public string GetValue(string key)
        {
            try
            {
                var root = _xmlDocument.DocumentElement;
                // The key is evaluated as an XPath relative to the root, so a plain name selects
                // the first child element with that name; a key that is not valid XPath throws and
                // reaches the catch, which resets the file.
                XmlNode node = root.SelectSingleNode(key);
                if (node != null)
                {
                    string rtn = node.InnerText;
                    return rtn;
                }
                return null;
            }
            catch (Exception e)
            {
                LogHelper.Trade.LogError(e.ToString());
                InitConfig();
                return null;
            }
        }

        public void SetValue(string key, string version)
        {
            try
            {
                var root = _xmlDocument.DocumentElement;
                XmlNode node = root.SelectSingleNode(key);
                if (node == null)
                {
                    // A key not yet in the file becomes a new child of the root; the version
                    // argument is the text stored for any key, not only for versions.
                    node = _xmlDocument.CreateElement(key);
                    root.AppendChild(node);
                }
                node.InnerText = version;
                _xmlDocument.Save(_configPath);
            }
            catch (Exception e)
            {
                LogHelper.Trade.LogError(e.ToString());
                // After a failed write the file is rebuilt from defaults, so neither the new value
                // nor earlier settings survive.
                InitConfig();
            }
        }
        private static object _objLock = new object();
    }
}
