/*
 * Holds one flag under Jce tag 0. It starts true, so a new instance read without that tag stays
 * true.
 */
using Wup.Jce;

namespace VelreNex.GameStation;

public class ShowGameCenter : JceStruct
{
    public bool bShow { get; set; } = true;

    public override void ReadFrom(JceInputStream _is)
    {
        bShow = _is.Read(bShow, 0, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(bShow, 0);
    }
}
