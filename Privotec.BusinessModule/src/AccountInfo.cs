using System.Security;

/// <summary>
/// Holds one brokerage account's settings as strings and writes them out as a single self-closing
/// XML item element. The thirteen-argument constructor copies each value in order; account,
/// accounttype and cursel can be set only there, while the rest stay public writable fields.
/// Equality looks only at account, usekey and qsname, and the == and != operators go through
/// Equals: two null references are equal, and a null compared with a non-null record is unequal.
/// </summary>
public class AccountInfo
{
    public string account { get; private set; } = string.Empty;//账号
    public string accounttype { get; private set; } = string.Empty;
    public string cursel { get; private set; } = string.Empty;
    public string drawsel = string.Empty;
    public string lastsel = string.Empty;
    public string pwd = string.Empty;//密码
    public string qsid = string.Empty;//券商ID
    public string qsname = string.Empty;//券商名称
    public string rzrqtype = string.Empty;
    public string status = string.Empty;//状态 
    public string usekey = string.Empty;
    public string username = string.Empty;
    public string yybrid = string.Empty;

    public AccountInfo()
    {

    }
    public AccountInfo(string _account, string _accounttype, string _cursel, string _drawsel, string _lastsel, string _pwd
            , string _qsid, string _qsname, string _rzrqtype, string _status, string _usekey, string _username, string _yybrid)
    {
        this.account = _account;
        this.accounttype = _accounttype;
        this.cursel = _cursel;
        this.drawsel = _drawsel;
        this.lastsel = _lastsel;
        this.pwd = _pwd;
        this.qsid = _qsid;
        this.qsname = _qsname;
        this.rzrqtype = _rzrqtype;
        this.status = _status;
        this.usekey = _usekey;
        this.username = _username;
        this.yybrid = _yybrid;
    }

    /// <summary>
    /// Attributes follow the constructor's parameter order, and each value goes in XML-escaped
    /// between double quotes; empty fields still appear, so a default instance yields account=""
    /// and so on for every attribute.
    /// </summary>
    public string GetAccountStringXml()
    {
        string acc = "";
        acc = $"<item account=\"{SecurityElement.Escape(account)}\" accounttype=\"{SecurityElement.Escape(accounttype)}\" cursel=\"{SecurityElement.Escape(cursel)}\" drawsel = \"{SecurityElement.Escape(drawsel)}\" lastsel =\"{SecurityElement.Escape(lastsel)}\" pwd=\"{SecurityElement.Escape(pwd)}\" qsid=\"{SecurityElement.Escape(qsid)}\" qsname=\"{SecurityElement.Escape(qsname)}\" rzrqtype=\"{SecurityElement.Escape(rzrqtype)}\" status=\"{SecurityElement.Escape(status)}\" usekey=\"{SecurityElement.Escape(usekey)}\" username=\"{SecurityElement.Escape(username)}\" yybrid=\"{SecurityElement.Escape(yybrid)}\"/>";
        return acc;
    }

    public override bool Equals(object? obj)
    {
        if (obj is AccountInfo)
        {
           AccountInfo temp =(AccountInfo)obj;
            // Records that differ only in password, status, broker ID or the other fields still
            // count as equal here.
            return this.account == temp.account && this.usekey == temp.usekey && this.qsname == temp.qsname;
        }
        else
            return false;
    }
    public static bool operator ==(AccountInfo? left, AccountInfo? right)
    {
        if (left is not null && left is not null)
            return left.Equals(right);
        else if (left is null && right is null)
            return true;
        else
            return false;
    }
    /// <summary>
    /// Defined as the negation of ==, so the null rules of == apply here as well.
    /// </summary>
    public static bool operator !=(AccountInfo? left, AccountInfo? right)
    {

        return !(left == right);

    }
}
