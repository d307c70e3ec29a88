/*
 * Reads, writes and deletes per-account layout JSON files, one file per layout name, and reads
 * bundled system layouts from the application folder. The single shared instance comes from
 * GetInstance, whose first call fixes the account folder for the rest of the process. The methods
 * then combine that folder with the name plus ".json". Read and write errors are logged and
 * swallowed, so callers see an empty string or nothing at all.
 */
using Jalsavan.Sdk;
using Privotec.Util;
using System;
using System.IO;

namespace Product.Base
{
    /// <summary>
    /// 布局管理器
    /// </summary>
    public class FuturesDiyLayoutManager
    {
        private static readonly object lockObject = new object();

        private static FuturesDiyLayoutManager instance;

        /// <summary>
        /// Static and empty until GetInstance runs, so GetInstance must be called before any file
        /// method or paths resolve relative to the working directory.
        /// </summary>
        private static string directory = string.Empty;

        /// <summary>
        /// Double-checked locking: only the first caller builds the instance and sets directory
        /// from the current account, and later calls reuse both, even after an account change.
        /// </summary>
        public static FuturesDiyLayoutManager GetInstance()
        {
            if (instance == null)
            {
                lock (lockObject)
                {
                    if (instance == null)
                    {
                        var accountId = NewProtocol.CurrentToken.Info.Account;
                        FuturesDiyLayoutManager.directory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users\\" + accountId + "\\FuturesDiy\\DiyLayout");
                        instance = new FuturesDiyLayoutManager();
                    }
                }
            }
            return instance;
        }

        /// <summary>
        /// Overwritten by every read and write, so it only ever holds the last path used.
        /// </summary>
        private string filePath = string.Empty;

        public FuturesDiyLayoutManager() { }

        public void WriteJson(string text, string fileName)
        {
            try
            {
                if (!Directory.Exists(FuturesDiyLayoutManager.directory))
                {
                    Directory.CreateDirectory(FuturesDiyLayoutManager.directory);
                }
                // FileMode.Create replaces any existing file, so each write is a full overwrite;
                // WriteLine adds a trailing newline.
                this.filePath = Path.Combine(FuturesDiyLayoutManager.directory, fileName + ".json");
                using (FileStream fs = new FileStream(this.filePath, FileMode.Create, FileAccess.Write))
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.WriteLine(text);
                    sw.Close();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                APMLogger.AddQuoteExceptionAndLocal(ex, "FuturesDiyLayoutManager.WriteJson", "");
            }
        }

        public string ReadJson(string fileName)
        {
            string text = string.Empty;
            try
            {
                if (!Directory.Exists(FuturesDiyLayoutManager.directory))
                {
                    Directory.CreateDirectory(FuturesDiyLayoutManager.directory);
                }
                this.filePath = Path.Combine(FuturesDiyLayoutManager.directory, fileName + ".json");
                // A missing file and a failed read both give an empty string.
                if (!File.Exists(this.filePath))
                {
                    return text;
                }

                using (FileStream fs = new FileStream(this.filePath, FileMode.Open, FileAccess.Read))
                using (StreamReader sr = new StreamReader(fs))
                {
                    text = sr.ReadToEnd();
                    sr.Close();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                APMLogger.AddQuoteExceptionAndLocal(ex, "FuturesDiyLayoutManager.ReadJson", "");
            }
            return text;
        }

        public string ReadSystemLayoutJson(string fileName)
        {
            string text = string.Empty;
            try
            {
                // Bundled layouts live under the application's res folder and are only read, so no
                // folder is created here.
                var systemFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "res\\FutureDiy\\SystemTemplate\\LayOut");
                if (!Directory.Exists(systemFolder))
                {
                    return text;
                }
                var systemFile = Path.Combine(systemFolder, fileName + ".json");
                if (!File.Exists(systemFile))
                {
                    return text;
                }

                using (FileStream fs = new FileStream(systemFile, FileMode.Open, FileAccess.Read))
                using (StreamReader sr = new StreamReader(fs))
                {
                    text = sr.ReadToEnd();
                    sr.Close();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError(ex.ToString());
                return text;
            }
            return text;
        }

        public void DeleteLayoutFile(string fileName)
        {
            // There is no try/catch here, so IO errors such as a locked file reach the caller; a
            // missing file is silently ignored.
            var filePath = Path.Combine(FuturesDiyLayoutManager.directory, fileName + ".json");
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }
    }
}
