/*
 * Bundles a flag, version and countdown with two sets of nickname and avatar strings, a
 * PresenterChannelInfo, a map of NobleLevelInfo keyed by long, and an item type. WriteTo, ReadFrom
 * and Display cover the eleven properties under tags 0 to 10 in declaration order, so a new field
 * takes tag 11 in all three.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class BigRecord : JceStruct
  {
    private int _iFlag = 0;
    public int iFlag
    {
      get => _iFlag;
      set => _iFlag = value;
    }

    private int _iVersion = 0;
    public int iVersion
    {
      get => _iVersion;
      set => _iVersion = value;
    }

    private int _iCountDown = 0;
    public int iCountDown
    {
      get => _iCountDown;
      set => _iCountDown = value;
    }

    private long _lUid = 0;
    public long lUid
    {
      get => _lUid;
      set => _lUid = value;
    }

    /// <summary>
    /// sUidNickName and sUidAvatar sit with lUid at tags 3 to 5, while sPidNickName and sPidAvatar
    /// sit at tags 7 and 8, after tPresenterInfo.
    /// </summary>
    private string _sUidNickName = "";
    public string sUidNickName
    {
      get => _sUidNickName;
      set => _sUidNickName = value;
    }

    private string _sUidAvatar = "";
    public string sUidAvatar
    {
      get => _sUidAvatar;
      set => _sUidAvatar = value;
    }

    /// <summary>
    /// tPresenterInfo and mNobleLevel have no initializer and stay null until assigned or read,
    /// while the strings start empty and the ints start at zero.
    /// </summary>
    public PresenterChannelInfo tPresenterInfo
    {
      get;
      set;
    }

    private string _sPidNickName = "";
    public string sPidNickName
    {
      get => _sPidNickName;
      set => _sPidNickName = value;
    }

    private string _sPidAvatar = "";
    public string sPidAvatar
    {
      get => _sPidAvatar;
      set => _sPidAvatar = value;
    }

    /// <summary>
    /// Keyed by long. The ReadFrom cast requires exactly Dictionary&lt;long, NobleLevelInfo&gt;, so
    /// if Read returned a map of other key or value types, the cast would throw
    /// InvalidCastException.
    /// </summary>
    public Dictionary<long, NobleLevelInfo> mNobleLevel
    {
      get;
      set;
    }

    private int _iItemType = 0;
    public int iItemType
    {
      get => _iItemType;
      set => _iItemType = value;
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(iFlag, 0);
      _os.Write(iVersion, 1);
      _os.Write(iCountDown, 2);
      _os.Write(lUid, 3);
      _os.Write(sUidNickName, 4, false);
      _os.Write(sUidAvatar, 5, false);
      _os.Write(tPresenterInfo, 6);
      _os.Write(sPidNickName, 7, false);
      _os.Write(sPidAvatar, 8, false);
      _os.Write(mNobleLevel, 9);
      _os.Write(iItemType, 10);
    }

    /// <summary>
    /// Reads in the same tag order that WriteTo writes, with required false for every field,
    /// including the nested struct at tag 6 and the map at tag 9.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
      iFlag = (int)_is.Read(iFlag, 0, false);
      iVersion = (int)_is.Read(iVersion, 1, false);
      iCountDown = (int)_is.Read(iCountDown, 2, false);
      lUid = (long)_is.Read(lUid, 3, false);
      sUidNickName = (string)_is.Read(sUidNickName, 4, false);
      sUidAvatar = (string)_is.Read(sUidAvatar, 5, false);
      tPresenterInfo = (PresenterChannelInfo)_is.Read(tPresenterInfo, 6, false);
      sPidNickName = (string)_is.Read(sPidNickName, 7, false);
      sPidAvatar = (string)_is.Read(sPidAvatar, 8, false);
      mNobleLevel = (Dictionary<long, NobleLevelInfo>)_is.Read(mNobleLevel, 9, false);
      iItemType = (int)_is.Read(iItemType, 10, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(iFlag, "iFlag");
      _ds.Display(iVersion, "iVersion");
      _ds.Display(iCountDown, "iCountDown");
      _ds.Display(lUid, "lUid");
      _ds.Display(sUidNickName, "sUidNickName");
      _ds.Display(sUidAvatar, "sUidAvatar");
      _ds.Display(tPresenterInfo, "tPresenterInfo");
      _ds.Display(sPidNickName, "sPidNickName");
      _ds.Display(sPidAvatar, "sPidAvatar");
      _ds.Display(mNobleLevel, "mNobleLevel");
      _ds.Display(iItemType, "iItemType");
    }
  }
}
