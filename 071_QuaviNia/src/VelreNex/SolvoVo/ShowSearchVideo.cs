/*
 * Carries a video id and name through Jce serialization, reading and writing them under tags 0 and
 * 1.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
public class ShowSearchVideo : JceStruct
{
	public long lVid
	{
		get;
		set;
	}
    public string sVideoName
	{
		get;
		set;
	}
	public override void ReadFrom(JceInputStream _is)
	{
		// Both fields are read as optional, so a missing tag leaves the current value.
		lVid = _is.Read(lVid, 0, false);
        sVideoName = _is.Read(sVideoName, 1, false);
    }

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(lVid, 0);
        _os.Write(sVideoName, 1, false);
    }
}
}
