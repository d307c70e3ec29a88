/*
 * Plain field-only data holders for an authorization object, with its load flags in a separate
 * nested class.
 */
namespace Jalsavan.Sdk
{
    /// <summary>
    /// COM传递过来的JSON对象
    /// </summary>
    public class AccountAuth
    {
        public int support;
        public int agreement;
        public string jobid;
        public AuthFlag loadflag;

        public string starttime;
        public string endtime;
    }

    public class AuthFlag
    {

        public int isupload;

        public string bigdata;
    }
}
