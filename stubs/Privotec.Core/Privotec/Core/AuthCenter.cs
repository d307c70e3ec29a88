// Stand-in for the maker's sign-in service: accepts any non-empty account and password, grants no paid entitlement.
using System.Threading.Tasks;
using Privotec.Core.Auth.V1;

namespace Privotec.Core
{
    public static class AuthCenter
    {
        public static Task<AuthTokenV1> AuthAsync(string userName, string password)
        {
            var token = new AuthTokenV1();
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
            {
                token.Info.ErrorCode = -2;
                token.Info.ErrorMessage = "account or password is empty";
                return Task.FromResult(token);
            }
            token.Info.UserID = userName;
            token.Info.InputUserName = userName;
            token.Info.Account = userName;
            return Task.FromResult(token);
        }
    }
}
