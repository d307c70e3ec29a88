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

        /// <summary>Signs in through the sign-in stand-in and makes the token current, as the program's login does.</summary>
        public static void SignIn(string account)
        {
            NewProtocol.CurrentToken = AuthCenter.AuthAsync(account, "pw").Result;
            NewProtocol.DataCenter.UserToken = NewProtocol.CurrentToken;
        }
    }
}
