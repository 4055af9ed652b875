// Stand-in for the product's sign-in service: the rights of the current user are the ones that
// the shell's settings (appSettings, "right" = level) give; a right they do not name is denied.
using System;
using System.Collections.Specialized;
using System.Configuration;

namespace Velneto.RISr2.r2Common.Login
{
    public enum AuthLevelEnum
    {
        ALLOW = 0,
        DENY = 1
    }

    public static class AuthorizationManager
    {
        public static readonly NameValueCollection Rights = new NameValueCollection(ConfigurationManager.AppSettings);

        public static AuthLevelEnum GetAuthLevelCurrentUser(string right)
        {
            string level = Rights[right];
            return level == null ? AuthLevelEnum.DENY : (AuthLevelEnum)Enum.Parse(typeof(AuthLevelEnum), level);
        }
    }
}
