using System;
using System.IO;
using Jalsavan.Sdk;
using Privotec.Core.Auth.V1;
using Product.Base;

namespace Program.Tests.ProductBase
{
    /// <summary>
    /// The layout and template stores fix their folder from the application folder and the signed-in
    /// account on their first use in the process. This fixes both once, under a temp folder standing
    /// in for the application folder, for account "diyuser".
    /// </summary>
    internal static class DiyStores
    {
        public const string Account = "diyuser";

        private static readonly Lazy<string> _root = new Lazy<string>(Init);

        /// <summary>The temp folder that stands for the application folder.</summary>
        public static string Root => _root.Value;

        /// <summary>The same path the program builds from the application folder and a relative path with backslashes.</summary>
        public static string InApp(string relative) => Path.Combine(Root, relative);

        private static string Init()
        {
            var root = Path.Combine(Path.GetTempPath(), "pb-diy-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var oldBase = AppContext.GetData("APP_CONTEXT_BASE_DIRECTORY");
            var oldToken = NewProtocol.CurrentToken;
            try
            {
                AppContext.SetData("APP_CONTEXT_BASE_DIRECTORY", root);
                NewProtocol.CurrentToken = new AuthTokenV1 { Info = new AuthTokenV1.UserInfo { Account = Account, UserID = "1001" } };
                FuturesDiyLayoutManager.GetInstance();
                FuturesDiyTemplateManager.GetInstance();
            }
            finally
            {
                AppContext.SetData("APP_CONTEXT_BASE_DIRECTORY", oldBase);
                NewProtocol.CurrentToken = oldToken;
            }
            return root;
        }

        /// <summary>Runs code with the temp folder as the application folder (read on every call by the system-template readers).</summary>
        public static T InAppFolder<T>(Func<T> read)
        {
            var root = Root;
            var oldBase = AppContext.GetData("APP_CONTEXT_BASE_DIRECTORY");
            AppContext.SetData("APP_CONTEXT_BASE_DIRECTORY", root);
            try
            {
                return read();
            }
            finally
            {
                AppContext.SetData("APP_CONTEXT_BASE_DIRECTORY", oldBase);
            }
        }

        /// <summary>Puts a file at the place the program reads it from (relative path with backslashes).</summary>
        public static void PutInApp(string relative, string sourceFile)
        {
            var target = InApp(relative);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(sourceFile, target, true);
        }

        /// <summary>The shipped data files, copied next to the test assembly with the part's output.</summary>
        public static string Shipped(params string[] parts)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "res");
            foreach (var part in parts)
            {
                path = Path.Combine(path, part);
            }
            return path;
        }
    }
}
