/*
 * Pairs a user id at tag 0 with an integer rank at tag 1. VipEnterBanner uses this type for three
 * separate members, at its tags 5, 10 and 11.
 */
namespace ZENTERIX;

#nullable enable
using System;
using System.Text;
using Wup.Jce;

/// <summary>
/// Generated from @see VipEnterBanner.jce
/// </summary>
[Serializable]
public sealed class WeekRankInfo : JceStruct
{
    public long lUid
    {
        get
        {
            return _lUid;
        }
        set
        {
            _lUid = value;
        }
    }
    private long _lUid = 0;
    
    public int iRank
    {
        get
        {
            return _iRank;
        }
        set
        {
            _iRank = value;
        }
    }
    /// <summary>
    /// Starts at 0, so a fresh instance writes rank 0 at tag 1.
    /// </summary>
    private int _iRank = 0;
    
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.lUid, 0);
        
        _os.Write(this.iRank, 1);
    }
    
    public override void ReadFrom(JceInputStream _is)
    {
        // Reads the user id from tag 0 and then the rank from tag 1, matching the write order.
        lUid = _is.Read(lUid, 0, false);
        
        iRank = _is.Read(iRank, 1, false);
    }
    
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(lUid, "lUid");
        _ds.Display(iRank, "iRank");
    }
}
