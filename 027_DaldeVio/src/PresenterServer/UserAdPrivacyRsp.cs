/*
 * Carries an integer code and two strings, and writes, reads and displays them as Jce fields
 * tagged 0, 1 and 2.
 */
using System.Text;
using Wup.Jce;

namespace PresenterServer;

public sealed class UserAdPrivacyRsp : JceStruct
{
    /// <summary>
    /// The empty-string defaults are what ReadFrom keeps for tags 1 and 2 when a stream lacks them.
    /// </summary>
    private string _message = "";
    private string _value = "";
    private int _code;

    public int code
    {
        get => _code;
        set => _code = value;
    }

    public string message
    {
        get => _message;
        set => _message = value;
    }

    public string value
    {
        get => _value;
        set => _value = value;
    }

    public override void WriteTo(JceOutputStream _os)
    {
        // These tag numbers must stay in step with ReadFrom.
        _os.Write(code, 0);
        _os.Write(message, 1, nullable: true);
        _os.Write(value, 2, nullable: true);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Each current value goes in as the default, so an absent optional tag leaves that field
        // unchanged.
        code = _is.Read(code, 0, isRequire: false);
        message = _is.Read(message, 1, isRequire: false);
        value = _is.Read(value, 2, isRequire: false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer jceDisplayer = new(_os, _level);
        jceDisplayer.Display(code, "code");
        jceDisplayer.Display(message, "message");
        jceDisplayer.Display(value, "value");
    }
}
