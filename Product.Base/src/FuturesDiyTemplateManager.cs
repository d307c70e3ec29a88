/*
 * Keeps the user's own template list in one JSON file per account, reads the bundled system
 * template list, and manages the cover images saved beside them. GetInstance fixes both the folder
 * and the list file path on its first call, and WriteJson and ReadJson always target that one
 * file, replacing it whole on write. Cover image paths are built from template IDs.
 * DeleteTemplateCoverImage prunes every image that is not in the caller's list of paths still in
 * use.
 */
using Privotec.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Product.Base
{
    public class FuturesDiyTemplateManager
    {
        private static readonly object lockObject = new object();

        private static FuturesDiyTemplateManager instance;

        private static string directory = string.Empty;

        /// <summary>
        /// Static like directory and set in the same first call, so every instance reads and writes
        /// the same file.
        /// </summary>
        private static string filePath = string.Empty;

        /// <summary>
        /// Only the first call reads the current account; later calls return the same instance and
        /// paths.
        /// </summary>
        public static FuturesDiyTemplateManager GetInstance()
        {
            if (instance == null)
            {
                lock (lockObject)
                {
                    if (instance == null)
                    {
                        var accountId = Jalsavan.Sdk.NewProtocol.CurrentToken.Info.Account;
                        FuturesDiyTemplateManager.directory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users\\" + accountId + "\\FuturesDiy");
                        FuturesDiyTemplateManager.filePath = Path.Combine(FuturesDiyTemplateManager.directory, "DiyMyTemplate.Json");
                        instance = new FuturesDiyTemplateManager();
                    }
                }
            }
            return instance;
        }

        public void WriteJson(string text)
        {
            try
            {
                if (!Directory.Exists(FuturesDiyTemplateManager.directory))
                {
                    Directory.CreateDirectory(FuturesDiyTemplateManager.directory);
                }
                // FileMode.Create truncates the file, so text must hold the whole list, not just a
                // change.
                using (FileStream fs = new FileStream(FuturesDiyTemplateManager.filePath, FileMode.Create, FileAccess.Write))
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.WriteLine(text);
                    sw.Close();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                APMLogger.AddQuoteExceptionAndLocal(ex, "FuturesDiyTemplateManager.WriteJson", "");
            }
        }

        public string ReadJson()
        {
            string text = string.Empty;
            try
            {
                if (!Directory.Exists(FuturesDiyTemplateManager.directory))
                {
                    Directory.CreateDirectory(FuturesDiyTemplateManager.directory);
                }
                // An absent file gives an empty string, as does a read error after it is logged.
                if (!File.Exists(FuturesDiyTemplateManager.filePath))
                {
                    return text;
                }

                FileStream fs = new FileStream(FuturesDiyTemplateManager.filePath, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs);
                text = sr.ReadToEnd();
                sr.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                APMLogger.AddQuoteExceptionAndLocal(ex, "FuturesDiyTemplateManager.ReadJson", "");
            }
            return text;
        }

        public string GetSystemTemplateJson()
        {
            string text = string.Empty;
            try
            {
                // Read from the application folder, which is never created here, so a missing file
                // just yields an empty string.
                var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "res\\FutureDiy\\SystemTemplate\\DiySystemTemplate.Json");
                if (!File.Exists(path))
                {
                    return text;
                }

                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs);
                text = sr.ReadToEnd();
                sr.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError(ex.ToString());
                return text;
            }
            return text;
        }

        /// <summary>
        /// Returns a path whether or not the image exists, creating the folders on the way.
        /// Example: ID "t1" gives users\&lt;account&gt;\FuturesDiy\DiyCoverImages\t1.png under the
        /// base directory.
        /// </summary>
        public string GetCoverImageUrl(string templateID)
        {
            if (!Directory.Exists(FuturesDiyTemplateManager.directory))
            {
                Directory.CreateDirectory(FuturesDiyTemplateManager.directory);
            }
            var folder = Path.Combine(FuturesDiyTemplateManager.directory, "DiyCoverImages");
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            var templateImageUrl = Path.Combine(folder, templateID + ".png");
            return templateImageUrl;

        }

        public void DeleteTemplateCoverImage(IEnumerable<string> usedImages)
        {
            var folder = Path.Combine(FuturesDiyTemplateManager.directory, "DiyCoverImages");
            if (!Directory.Exists(folder))
            {
                return;
            }
            var fileList = Directory.GetFiles(folder);
            foreach (var file in fileList)
            {
                try
                {
                    // Matching is an exact string comparison against the full paths
                    // Directory.GetFiles returns, so the kept paths must be in that form, as
                    // GetCoverImageUrl builds them; a null list deletes every file.
                    if (usedImages != null && usedImages.Contains(file))
                    {
                        continue;
                    }
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    LogHelper.Quote.LogError(ex.ToString());
                    continue;
                }

            }
        }
    }
}
