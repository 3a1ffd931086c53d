/*
 * Gathers sixteen fields on tags 0 to 15: a user id, a nickname, a second long id, several nested
 * structs, logo and location strings, a nearby flag, a rank number, a list of CommEnterBanner and
 * a ride-pet struct. WriteTo, ReadFrom and Display walk all sixteen in the same order. Three
 * members share the WeekRankInfo type, at tags 5, 10 and 11, so only their tag tells them apart in
 * the encoded data.
 */
namespace ZENTERIX;

#nullable enable
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

/// <summary>
/// Generated from @see VipEnterBanner.jce
/// </summary>
[Serializable]
public sealed class VipEnterBanner : JceStruct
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
    
    public string sNickName
    {
        get
        {
            return _sNickName;
        }
        set
        {
            _sNickName = value;
        }
    }
    private string _sNickName = "";
    
    public long lPid
    {
        get
        {
            return _lPid;
        }
        set
        {
            _lPid = value;
        }
    }
    private long _lPid = 0;
    
    /// <summary>
    /// The struct- and list-typed members start as null!, which means null on a new instance
    /// despite the non-nullable type. Only the long, int, bool and string members have real
    /// defaults.
    /// </summary>
    public NobleInfo tNobleInfo
    {
        get;
        set;
    } = null!;
    
    public GuardInfo tGuardInfo
    {
        get;
        set;
    } = null!;
    
    /// <summary>
    /// This member is the first of the three WeekRankInfo members, written at tag 5.
    /// </summary>
    public WeekRankInfo tWeekRankInfo
    {
        get;
        set;
    } = null!;
    
    public string sLogoURL
    {
        get
        {
            return _sLogoURL;
        }
        set
        {
            _sLogoURL = value;
        }
    }
    private string _sLogoURL = "";
    
    public bool bFromNearby
    {
        get
        {
            return _bFromNearby;
        }
        set
        {
            _bFromNearby = value;
        }
    }
    /// <summary>
    /// Defaults to false, so a fresh banner writes false at tag 7.
    /// </summary>
    private bool _bFromNearby = false;
    
    public string sLocation
    {
        get
        {
            return _sLocation;
        }
        set
        {
            _sLocation = value;
        }
    }
    private string _sLocation = "";
    
    public DecorationInfoRsp tDecorationInfo
    {
        get;
        set;
    } = null!;
    
    /// <remarks>
    /// @see WeekRankInfo
    /// </remarks>
    public WeekRankInfo tWeekHeartStirRankInfo
    {
        get;
        set;
    } = null!;
    
    /// <remarks>
    /// @see WeekRankInfo
    /// </remarks>
    public WeekRankInfo tWeekHeartBlockRankInfo
    {
        get;
        set;
    } = null!;
    
    public int iMasterRank
    {
        get
        {
            return _iMasterRank;
        }
        set
        {
            _iMasterRank = value;
        }
    }
    /// <summary>
    /// Starts at 0 and sits at tag 12, after the two WeekRankInfo members at tags 10 and 11.
    /// </summary>
    private int _iMasterRank = 0;
    
    public ACEnterBanner tACInfo
    {
        get;
        set;
    } = null!;
    
    public List<CommEnterBanner> vCommEnterBanner
    {
        get;
        set;
    } = null!;
    
    public UserRidePetInfo tRidePetInfo
    {
        get;
        set;
    } = null!;
    
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.lUid, 0);
        
        _os.Write(this.sNickName, 1, true);
        
        _os.Write(this.lPid, 2);
        
        // Tags 3, 4 and 5 carry nested structs. On a fresh instance that was never filled in,
        // these references are still null here.
        _os.Write(this.tNobleInfo, 3);
        
        _os.Write(this.tGuardInfo, 4);
        
        _os.Write(this.tWeekRankInfo, 5);
        
        _os.Write(this.sLogoURL, 6, true);
        
        _os.Write(this.bFromNearby, 7);
        
        _os.Write(this.sLocation, 8, true);
        
        _os.Write(this.tDecorationInfo, 9);
        
        _os.Write(this.tWeekHeartStirRankInfo, 10);
        
        _os.Write(this.tWeekHeartBlockRankInfo, 11);
        
        _os.Write(this.iMasterRank, 12);
        
        _os.Write(this.tACInfo, 13);
        
        // The whole CommEnterBanner list is written under the single tag 14.
        _os.Write(this.vCommEnterBanner, 14);
        
        _os.Write(this.tRidePetInfo, 15);
    }
    
    public override void ReadFrom(JceInputStream _is)
    {
        lUid = _is.Read(lUid, 0, false);
        
        sNickName = _is.Read(sNickName, 1, false);
        
        lPid = _is.Read(lPid, 2, false);
        
        // On a fresh instance each struct member hands null to Read as its starting value, and the
        // property then takes whatever Read returns.
        tNobleInfo = _is.Read(tNobleInfo, 3, false);
        
        tGuardInfo = _is.Read(tGuardInfo, 4, false);
        
        tWeekRankInfo = _is.Read(tWeekRankInfo, 5, false);
        
        sLogoURL = _is.Read(sLogoURL, 6, false);
        
        bFromNearby = _is.Read(bFromNearby, 7, false);
        
        sLocation = _is.Read(sLocation, 8, false);
        
        tDecorationInfo = _is.Read(tDecorationInfo, 9, false);
        
        // Tags 10 and 11 have the same type as tag 5. Swapping either tag here reads one rank
        // struct into another property without any type error.
        tWeekHeartStirRankInfo = _is.Read(tWeekHeartStirRankInfo, 10, false);
        
        tWeekHeartBlockRankInfo = _is.Read(tWeekHeartBlockRankInfo, 11, false);
        
        iMasterRank = _is.Read(iMasterRank, 12, false);
        
        tACInfo = _is.Read(tACInfo, 13, false);
        
        // Reads the list from tag 14, matching the tag used in WriteTo.
        vCommEnterBanner = _is.Read(vCommEnterBanner, 14, false);
        
        tRidePetInfo = _is.Read(tRidePetInfo, 15, false);
    }
    
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(lUid, "lUid");
        _ds.Display(sNickName, "sNickName");
        _ds.Display(lPid, "lPid");
        _ds.Display(tNobleInfo, "tNobleInfo");
        _ds.Display(tGuardInfo, "tGuardInfo");
        _ds.Display(tWeekRankInfo, "tWeekRankInfo");
        _ds.Display(sLogoURL, "sLogoURL");
        _ds.Display(bFromNearby, "bFromNearby");
        _ds.Display(sLocation, "sLocation");
        _ds.Display(tDecorationInfo, "tDecorationInfo");
        _ds.Display(tWeekHeartStirRankInfo, "tWeekHeartStirRankInfo");
        _ds.Display(tWeekHeartBlockRankInfo, "tWeekHeartBlockRankInfo");
        _ds.Display(iMasterRank, "iMasterRank");
        _ds.Display(tACInfo, "tACInfo");
        _ds.Display(vCommEnterBanner, "vCommEnterBanner");
        _ds.Display(tRidePetInfo, "tRidePetInfo");
    }
}
