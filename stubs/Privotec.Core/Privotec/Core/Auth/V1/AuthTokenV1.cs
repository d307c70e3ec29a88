// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Core.Auth.V1
{
    /// <summary>
    /// 登录令牌: 公钥、用户信息和权限凭证
    /// </summary>
    public class AuthTokenV1
    {
        public AuthPart AuthPublicKey { get; set; } = new AuthPart();

        public UserInfo Info { get; set; } = new UserInfo();

        public Passport AuthPassport { get; set; } = new Passport();

        public string UserId => Info.UserID;

        public bool IsGuest { get; set; }

        public string ProductValue { get; set; }

        /// <summary>令牌的一部分: 错误号非 0 即无效</summary>
        public class AuthPart
        {
            public int ErrorCode { get; set; }

            public string ErrorMessage { get; set; }

            public bool IsBad => ErrorCode != 0;
        }

        public class UserInfo : AuthPart
        {
            public string UserID { get; set; }

            public string Account { get; set; }

            public string InputUserName { get; set; }

            public string UserAvatarUrl { get; set; }
        }

        /// <summary>权限凭证: 各级行情权限</summary>
        public class Passport : AuthPart
        {
            /// <summary>Level-2 行情(付费)</summary>
            public bool IsLevel2 { get; set; }

            public bool IsIndexFutureLevel2 { get; set; }

            public bool IsDLFutureLevel2 { get; set; }

            public bool IsZZFutureLevel2 { get; set; }

            public bool IsGZFutureLevel2 { get; set; }
        }
    }
}
