/*
 * Defines four serializable request and response records and one small record with three values.
 * Each type overrides WriteTo, ReadFrom and Display from JceStruct, and all three methods visit
 * the same properties in the same tag order. ReadFrom therefore restores each value by the tag
 * number WriteTo gave it, not by its name. Both request types nest a ZENTERIX.UserId and a
 * MidExtComm.ExtCommonRequest. Both response types hold an ExtCommonResponse and a list of ExtMain
 * at the same tags. Display sends each value with a literal label to a JceDisplayer to produce a
 * text dump.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace MidExtQuery {
  /// <summary>
  /// Tags 0 and 1 hold nested structs, tag 2 a long, tag 3 a string list and tag 4 a string. This
  /// is the only type in this file whose ReadFrom marks any tag as required.
  /// </summary>
  public sealed class GetPositionExtListReq : JceStruct {
    /// <summary>
    /// This property has no initializer, so it stays null on a new instance until it is assigned or
    /// filled by ReadFrom. The same holds for request and sExtUuids.
    /// </summary>
    public ZENTERIX.UserId tId {
      get;

      set;
    }

    public MidExtComm.ExtCommonRequest request {
      get;

      set;
    }

    /// <summary>
    /// Backing fields start at 0 or an empty string. ReadFrom passes the current value as the
    /// fallback, so a missing optional tag leaves this start value, or whatever an earlier read put
    /// there.
    /// </summary>
    private long _anchorUid = 0L;

    public long anchorUid {
      get {
        return this._anchorUid;
      }

      set {
        this._anchorUid = value;
      }
    }

    public System.Collections.Generic.List<string> sExtUuids {
      get;

      set;
    }

    private string _extActivityVersion = "";

    public string extActivityVersion {
      get {
        return this._extActivityVersion;
      }

      set {
        this._extActivityVersion = value;
      }
    }

    /// <summary>
    /// Writes tags 0 to 4 in ascending order. ReadFrom matches these numbers, not property names,
    /// so a tag must keep the same number on both sides.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
      _os.Write(tId, 0);
      _os.Write(request, 1);
      _os.Write(this.anchorUid, 2);
      _os.Write(sExtUuids, 3);
      // Each string write in this file uses the three-argument overload. Lists, longs and nested
      // structs use the two-argument form.
      _os.Write(this.extActivityVersion, 4, true);
    }

    public override void ReadFrom(JceInputStream _is) {
      // Only tags 0 and 1 are read with the required flag set to true. The later reads pass false
      // along with the current value, so if tag 2 is missing, anchorUid stays 0 on a fresh object.
      this.tId = (ZENTERIX.UserId)(_is.Read<ZENTERIX.UserId>(this.tId, 0, true));
      this.request = (MidExtComm.ExtCommonRequest)(_is.Read<MidExtComm.ExtCommonRequest>(this.request, 1, true));
      this.anchorUid = (long)(_is.Read(this.anchorUid, 2, false));
      this.sExtUuids = (System.Collections.Generic.List<string>)(_is.Read<System.Collections.Generic.List<string>>(this.sExtUuids, 3, false));
      this.extActivityVersion = (string)(_is.Read(this.extActivityVersion, 4, false));
    }

    /// <summary>
    /// Labels are string literals, so renaming a property does not change its label here.
    /// </summary>
    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(tId, "tId");
      _ds.Display(request, "request");
      _ds.Display(this.anchorUid, "anchorUid");
      _ds.Display(sExtUuids, "sExtUuids");
      _ds.Display(this.extActivityVersion, "extActivityVersion");
    }
  }

  /// <summary>
  /// Carries thirteen tags, 0 to 12. Unlike GetPositionExtListReq, tId and request are optional on
  /// read, and request sits at tag 3 instead of tag 1. As a result, the two request types do not
  /// line up tag for tag.
  /// </summary>
  public sealed class GetProfileExtListReq : JceStruct {
    public ZENTERIX.UserId tId {
      get;

      set;
    }

    private long _uid = 0L;

    public long uid {
      get {
        return this._uid;
      }

      set {
        this._uid = value;
      }
    }

    private string _extExperienceCode = "";

    public string extExperienceCode {
      get {
        return this._extExperienceCode;
      }

      set {
        this._extExperienceCode = value;
      }
    }

    public MidExtComm.ExtCommonRequest request {
      get;

      set;
    }

    private int _gameType = 0;

    public int gameType {
      get {
        return this._gameType;
      }

      set {
        this._gameType = value;
      }
    }

    private int _gameId = 0;

    public int gameId {
      get {
        return this._gameId;
      }

      set {
        this._gameId = value;
      }
    }

    private long _signChannel = 0L;

    public long signChannel {
      get {
        return this._signChannel;
      }

      set {
        this._signChannel = value;
      }
    }

    /// <summary>
    /// This is the one numeric field here that starts at 1 instead of 0. A new instance read from a
    /// message without tag 7 therefore reports 1.
    /// </summary>
    private int _iScreenType = 1;

    public int iScreenType {
      get {
        return this._iScreenType;
      }

      set {
        this._iScreenType = value;
      }
    }

    private int _iSourceType = 0;

    public int iSourceType {
      get {
        return this._iSourceType;
      }

      set {
        this._iSourceType = value;
      }
    }

    /// <summary>
    /// Has no initializer, so it stays null until set. It is written and read at tag 9 as a
    /// string-to-string map.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, string> customParam {
      get;

      set;
    }

    private string _extActivityVersion = "";

    public string extActivityVersion {
      get {
        return this._extActivityVersion;
      }

      set {
        this._extActivityVersion = value;
      }
    }

    private int _liveImmersion = 0;

    public int liveImmersion {
      get {
        return this._liveImmersion;
      }

      set {
        this._liveImmersion = value;
      }
    }

    private int _liveAccompany = 0;

    public int liveAccompany {
      get {
        return this._liveAccompany;
      }

      set {
        this._liveAccompany = value;
      }
    }

    /// <summary>
    /// Writes in tag order 0 to 12. extExperienceCode at tag 2 and extActivityVersion at tag 10 use
    /// the string overload.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
      _os.Write(tId, 0);
      _os.Write(this.uid, 1);
      _os.Write(this.extExperienceCode, 2, true);
      _os.Write(request, 3);
      _os.Write(this.gameType, 4);
      _os.Write(this.gameId, 5);
      _os.Write(this.signChannel, 6);
      _os.Write(this.iScreenType, 7);
      _os.Write(this.iSourceType, 8);
      _os.Write(customParam, 9);
      _os.Write(this.extActivityVersion, 10, true);
      _os.Write(this.liveImmersion, 11);
      _os.Write(this.liveAccompany, 12);
    }

    /// <summary>
    /// Every tag is optional, and each read hands back the current value when its tag is missing.
    /// Reusing one instance for several ReadFrom calls can therefore carry values over from an
    /// earlier message.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      this.tId = (ZENTERIX.UserId)(_is.Read<ZENTERIX.UserId>(this.tId, 0, false));
      this.uid = (long)(_is.Read(this.uid, 1, false));
      this.extExperienceCode = (string)(_is.Read(this.extExperienceCode, 2, false));
      this.request = (MidExtComm.ExtCommonRequest)(_is.Read<MidExtComm.ExtCommonRequest>(this.request, 3, false));
      this.gameType = (int)(_is.Read(this.gameType, 4, false));
      this.gameId = (int)(_is.Read(this.gameId, 5, false));
      this.signChannel = (long)(_is.Read(this.signChannel, 6, false));
      this.iScreenType = (int)(_is.Read(this.iScreenType, 7, false));
      this.iSourceType = (int)(_is.Read(this.iSourceType, 8, false));
      this.customParam = (System.Collections.Generic.Dictionary<string, string>)(_is.Read<System.Collections.Generic.Dictionary<string, string>>(this.customParam, 9, false));
      this.extActivityVersion = (string)(_is.Read(this.extActivityVersion, 10, false));
      this.liveImmersion = (int)(_is.Read(this.liveImmersion, 11, false));
      this.liveAccompany = (int)(_is.Read(this.liveAccompany, 12, false));
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(tId, "tId");
      _ds.Display(this.uid, "uid");
      _ds.Display(this.extExperienceCode, "extExperienceCode");
      _ds.Display(request, "request");
      _ds.Display(this.gameType, "gameType");
      _ds.Display(this.gameId, "gameId");
      _ds.Display(this.signChannel, "signChannel");
      _ds.Display(this.iScreenType, "iScreenType");
      _ds.Display(this.iSourceType, "iSourceType");
      _ds.Display(customParam, "customParam");
      _ds.Display(this.extActivityVersion, "extActivityVersion");
      _ds.Display(this.liveImmersion, "liveImmersion");
      _ds.Display(this.liveAccompany, "liveAccompany");
    }
  }

  /// <summary>
  /// Uses the same layout as GetProfileExtListResp: tag 0 for the ExtCommonResponse and tag 1 for
  /// the ExtMain list. Output from either type's WriteTo reads into the other.
  /// </summary>
  public sealed class GetPositionExtListResp : JceStruct {
    public MidExtComm.ExtCommonResponse response {
      get;

      set;
    }

    public System.Collections.Generic.List<ExtMain> extMainList {
      get;

      set;
    }

    public override void WriteTo(JceOutputStream _os) {
      _os.Write(response, 0);
      _os.Write(extMainList, 1);
    }

    /// <summary>
    /// Both tags are optional. If tag 1 is absent, extMainList keeps its current value, which is
    /// null on a fresh instance.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      this.response = (MidExtComm.ExtCommonResponse)(_is.Read<MidExtComm.ExtCommonResponse>(this.response, 0, false));
      this.extMainList = (System.Collections.Generic.List<ExtMain>)(_is.Read<System.Collections.Generic.List<ExtMain>>(this.extMainList, 1, false));
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(response, "response");
      _ds.Display(extMainList, "extMainList");
    }
  }

  /// <summary>
  /// Matches GetPositionExtListResp in properties, tags and read flags. A layout change made to
  /// only one of the two makes them diverge.
  /// </summary>
  public sealed class GetProfileExtListResp : JceStruct {
    public MidExtComm.ExtCommonResponse response {
      get;

      set;
    }

    public System.Collections.Generic.List<ExtMain> extMainList {
      get;

      set;
    }

    public override void WriteTo(JceOutputStream _os) {
      _os.Write(response, 0);
      _os.Write(extMainList, 1);
    }

    public override void ReadFrom(JceInputStream _is) {
      this.response = (MidExtComm.ExtCommonResponse)(_is.Read<MidExtComm.ExtCommonResponse>(this.response, 0, false));
      this.extMainList = (System.Collections.Generic.List<ExtMain>)(_is.Read<System.Collections.Generic.List<ExtMain>>(this.extMainList, 1, false));
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(response, "response");
      _ds.Display(extMainList, "extMainList");
    }
  }

  /// <summary>
  /// A flat record of three values at tags 0 to 2. The strings start empty and the size starts at
  /// 0.
  /// </summary>
  public sealed class IncrementalUpdateSource : JceStruct {
    //   源文件路径
    private string _sourcePath = "";

    public string sourcePath {
      get {
        return this._sourcePath;
      }

      set {
        this._sourcePath = value;
      }
    }

    //   源文件MD5
    private string _sourceMd5 = "";

    public string sourceMd5 {
      get {
        return this._sourceMd5;
      }

      set {
        this._sourceMd5 = value;
      }
    }

    //   源文件大小
    private long _sourceSize = 0L;

    public long sourceSize {
      get {
        return this._sourceSize;
      }

      set {
        this._sourceSize = value;
      }
    }

    /// <summary>
    /// The two strings take the three-argument overload, while the long size uses the two-argument
    /// form.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
      _os.Write(this.sourcePath, 0, true);
      _os.Write(this.sourceMd5, 1, true);
      _os.Write(this.sourceSize, 2);
    }

    /// <summary>
    /// All three tags are optional. For example, sourceSize stays 0 on a new instance when tag 2 is
    /// absent.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      this.sourcePath = (string)(_is.Read(this.sourcePath, 0, false));
      this.sourceMd5 = (string)(_is.Read(this.sourceMd5, 1, false));
      this.sourceSize = (long)(_is.Read(this.sourceSize, 2, false));
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.sourcePath, "sourcePath");
      _ds.Display(this.sourceMd5, "sourceMd5");
      _ds.Display(this.sourceSize, "sourceSize");
    }
  }
}
