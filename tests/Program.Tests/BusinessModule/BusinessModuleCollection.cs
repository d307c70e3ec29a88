using System.Text;
using Jalsavan.Sdk;
using Privotec.Core;
using Xunit;

namespace Program.Tests.BusinessModule
{
    /// <summary>
    /// The business-module tests share process-wide state (the signed-in token, the data center's
    /// server, singletons), so they run one at a time and never beside another collection.
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class BusinessModuleCollection
    {
        public const string Name = "BusinessModule statics";

        /// <summary>GB2312/GBK, registered as the program does at its start.</summary>
        public static void RegisterEncodings()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>Signs in through the sign-in stand-in and makes the token current, as the program's login does.</summary>
        public static void SignIn(string account)
        {
            RegisterEncodings();
            NewProtocol.CurrentToken = AuthCenter.AuthAsync(account, "pw").Result;
            NewProtocol.DataCenter.UserToken = NewProtocol.CurrentToken;
        }
    }
}
