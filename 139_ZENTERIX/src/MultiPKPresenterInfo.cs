/*
 * Carries one presenter record over the Jce tag stream: a long id, a nickname, an avatar URL, a
 * room id and two int type codes. WriteTo emits these at tags 0 through 5, ReadFrom reads the same
 * tags back in that order, and Display prints each by name. Each field starts at 0 or an empty
 * string, so a new instance holds no nulls.
 */
using System.Text;

using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX {
  public sealed class MultiPKPresenterInfo : JceStruct {

    private long _lPid = 0;

    public long lPid { 
      get
      {
        return this._lPid;
      }
      set
      {
        _lPid = value;
      }
    }

    private string _sNickName = "";

    public string sNickName { 
      get
      {
        return this._sNickName;
      }
      set
      {
        _sNickName = value;
      }
    }

    private string _sAvatarUrl = "";

    public string sAvatarUrl { 
      get
      {
        return this._sAvatarUrl;
      }
      set
      {
        _sAvatarUrl = value;
      }
    }

    /// <summary>
    /// lRoomId is a long kept separate from lPid. Both default to 0, so a 0 in either cannot be
    /// told apart from an unset value.
    /// </summary>
    private long _lRoomId = 0;

    public long lRoomId { 
      get
      {
        return this._lRoomId;
      }
      set
      {
        _lRoomId = value;
      }
    }

    private int _iSourceType = 0;

    public int iSourceType { 
      get
      {
        return this._iSourceType;
      }
      set
      {
        _iSourceType = value;
      }
    }

    private int _iScreenType = 0;

    public int iScreenType { 
      get
      {
        return this._iScreenType;
      }
      set
      {
        _iScreenType = value;
      }
    }


    public override void WriteTo(JceOutputStream _os) {
      _os.Write(lPid, 0);
      _os.Write(sNickName, 1);
      _os.Write(sAvatarUrl, 2);
      _os.Write(lRoomId, 3);
      _os.Write(iSourceType, 4);
      _os.Write(iScreenType, 5);
    }
    
    /// <summary>
    /// Each tag is read as not required, with the property's current value passed in as the
    /// default.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      this.lPid = _is.Read(lPid, 0, false);
      this.sNickName = _is.Read(sNickName, 1, false);
      this.sAvatarUrl = _is.Read(sAvatarUrl, 2, false);
      this.lRoomId = _is.Read(lRoomId, 3, false);
      this.iSourceType = _is.Read(iSourceType, 4, false);
      this.iScreenType = _is.Read(iScreenType, 5, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(lPid, "lPid");
      _ds.Display(sNickName, "sNickName");
      _ds.Display(sAvatarUrl, "sAvatarUrl");
      _ds.Display(lRoomId, "lRoomId");
      _ds.Display(iSourceType, "iSourceType");
      _ds.Display(iScreenType, "iScreenType");
    }
  }
}
