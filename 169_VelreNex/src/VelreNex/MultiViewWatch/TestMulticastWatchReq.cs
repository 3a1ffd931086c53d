/*
 * Declares the JCE message bodies for the multi-view watch feature, one sealed class per namespace
 * block. Each class maps its properties to numbered tags. WriteTo emits the fields in tag order,
 * and ReadFrom reads them back with the current value as the fallback for a missing tag, casting
 * each result to the property type. StreamInfo is the shared building block: SdkProcessStartParam
 * holds a list of them at tag 6 and StartPlay holds one at tag 0. Changing StreamInfo's tags
 * therefore changes both of those messages on the wire. ChangeSize, SetVolume and StopPlay
 * identify their target by a long window handle at tag 0.
 */
using System.Collections.Generic;
using Wup.Jce;


namespace VelreNex.MultiViewWatch {
public sealed class ChangeSize : Wup.Jce.JceStruct  {
  public long hWnd { get; set; }

  public override void WriteTo(JceOutputStream _os) {
    _os.Write(this.hWnd, 0);
  }

  public override void ReadFrom(JceInputStream _is) {
    this.hWnd = (long)_is.Read(this.hWnd, 0, false);
  }
}; // end class ChangeSize
} // end namespace VelreNex.MultiViewWatch

namespace VelreNex.MultiViewWatch {
/// <summary>
/// A long pid with two plain integers, state and reason, at tags 1 and 2. Their values are not
/// checked or interpreted in this class.
/// </summary>
public sealed class StreamStateNotify : Wup.Jce.JceStruct  {
  public long pid { get; set; }

  public int state { get; set; }

  public int reason { get; set; }

  public override void WriteTo(JceOutputStream _os) {
    _os.Write(this.pid, 0);
    _os.Write(this.state, 1);
    _os.Write(this.reason, 2);
  }

  public override void ReadFrom(JceInputStream _is) {
    this.pid = (long)_is.Read(this.pid, 0, false);
    this.state = (int)_is.Read(this.state, 1, false);
    this.reason = (int)_is.Read(this.reason, 2, false);
  }
}; // end class StreamStateNotify
} // end namespace VelreNex.MultiViewWatch

namespace VelreNex.MultiViewWatch {
public sealed class SdkProcessStartParam : Wup.Jce.JceStruct  {
  public string logDir { get; set; } = "";

  public string logNamePrefix { get; set; } = "";

  public string internalSdkDir { get; set; } = "";

  public int appId { get; set; }

  public long uid { get; set; }

  public string pipeName { get; set; } = "";

  /// <summary>
  /// Starts as an empty list, so writing a fresh instance encodes an empty list at tag 6 instead of
  /// skipping it. Each element is decoded through StreamInfo's ReadFrom.
  /// </summary>
  public List<StreamInfo> streamList { get; set; } = new List<StreamInfo>();

  public string ua { get; set; } = "";

  public string appSrc { get; set; } = "";

  public int runEnv { get; set; }

  public long sid { get; set; }

  public string token { get; set; } = "";

  public int tokenType { get; set; }

  /// <summary>
  /// Thirteen tags, 0 through 12. sid, token and tokenType use the same tag numbers and types here
  /// (10, 11, 12) as in StreamInfo, but the two structures are encoded independently.
  /// </summary>
  public override void WriteTo(JceOutputStream _os) {
    _os.Write(this.logDir, 0, false);
    _os.Write(this.logNamePrefix, 1, false);
    _os.Write(this.internalSdkDir, 2, false);
    _os.Write(this.appId, 3);
    _os.Write(this.uid, 4);
    _os.Write(this.pipeName, 5, false);
    _os.Write(this.streamList, 6);
    _os.Write(this.ua, 7, false);
    _os.Write(this.appSrc, 8, false);
    _os.Write(this.runEnv, 9);
    _os.Write(this.sid, 10);
    _os.Write(this.token, 11, false);
    _os.Write(this.tokenType, 12);
  }

  public override void ReadFrom(JceInputStream _is) {
    this.logDir = _is.Read(this.logDir, 0, false);
    this.logNamePrefix = _is.Read(this.logNamePrefix, 1, false);
    this.internalSdkDir = _is.Read(this.internalSdkDir, 2, false);
    this.appId = (int)_is.Read(this.appId, 3, false);
    this.uid = (long)_is.Read(this.uid, 4, false);
    this.pipeName = _is.Read(this.pipeName, 5, false);
    this.streamList = (List<StreamInfo>)_is.Read(this.streamList, 6, false);
    this.ua = _is.Read(this.ua, 7, false);
    this.appSrc = _is.Read(this.appSrc, 8, false);
    this.runEnv = (int)_is.Read(this.runEnv, 9, false);
    this.sid = (long)_is.Read(this.sid, 10, false);
    this.token = _is.Read(this.token, 11, false);
    this.tokenType = (int)_is.Read(this.tokenType, 12, false);
  }
}; // end class SdkProcessStartParam
} // end namespace VelreNex.MultiViewWatch

namespace VelreNex.MultiViewWatch {
public sealed class SetVolume : Wup.Jce.JceStruct  {
  public long hWnd { get; set; }

  /// <summary>
  /// No range check is done here; any int assigned is written as-is at tag 1.
  /// </summary>
  public int volume { get; set; }

  public override void WriteTo(JceOutputStream _os) {
    _os.Write(this.hWnd, 0);
    _os.Write(this.volume, 1);
  }

  public override void ReadFrom(JceInputStream _is) {
    this.hWnd = (long)_is.Read(this.hWnd, 0, false);
    this.volume = (int)_is.Read(this.volume, 1, false);
  }
}; // end class SetVolume
} // end namespace VelreNex.MultiViewWatch

namespace VelreNex.MultiViewWatch {
public sealed class StartPlay : Wup.Jce.JceStruct  {
  /// <summary>
  /// No initializer, so streamInfo is null until it is assigned or decoded.
  /// </summary>
  public StreamInfo streamInfo { get; set; }

  public override void WriteTo(JceOutputStream _os) {
    _os.Write(this.streamInfo, 0);
  }

  public override void ReadFrom(JceInputStream _is) {
    this.streamInfo = (StreamInfo)_is.Read(this.streamInfo, 0, false);
  }
}; // end class StartPlay
} // end namespace VelreNex.MultiViewWatch

namespace VelreNex.MultiViewWatch {
public sealed class StopPlay : Wup.Jce.JceStruct  {
  public long hWnd { get; set; }

  public override void WriteTo(JceOutputStream _os) {
    _os.Write(this.hWnd, 0);
  }

  public override void ReadFrom(JceInputStream _is) {
    this.hWnd = (long)_is.Read(this.hWnd, 0, false);
  }
}; // end class StopPlay
} // end namespace VelreNex.MultiViewWatch

namespace VelreNex.MultiViewWatch {
public sealed class StreamInfo : Wup.Jce.JceStruct  {
  public long lPid { get; set; }

  public int iCodeRate { get; set; }

  public int iLineId { get; set; }

  public int iStreamType { get; set; }

  public string sStreamUrl { get; set; } = "";

  public string sIpList { get; set; } = "";

  /// <summary>
  /// The window handle travels as a long at tag 6, the same type that ChangeSize, SetVolume and
  /// StopPlay use at tag 0.
  /// </summary>
  public long hwnd { get; set; }

  /// <summary>
  /// Non-zero defaults that ReadFrom keeps when their tags are absent. For example, input that
  /// stops after tag 6 leaves bUserSdkRender true and volume 100.
  /// </summary>
  public bool bUserSdkRender { get; set; } = true;

  public int volume { get; set; } = 100;

  public long uid { get; set; }

  public long sid { get; set; }

  public string token { get; set; } = "";

  public int tokenType { get; set; }

  public override void WriteTo(JceOutputStream _os) {
    _os.Write(this.lPid, 0);
    _os.Write(this.iCodeRate, 1);
    _os.Write(this.iLineId, 2);
    _os.Write(this.iStreamType, 3);
    _os.Write(this.sStreamUrl, 4, false);
    _os.Write(this.sIpList, 5, false);
    _os.Write(this.hwnd, 6);
    _os.Write(this.bUserSdkRender, 7);
    _os.Write(this.volume, 8);
    _os.Write(this.uid, 9);
    _os.Write(this.sid, 10);
    _os.Write(this.token, 11, false);
    _os.Write(this.tokenType, 12);
  }

  public override void ReadFrom(JceInputStream _is) {
    this.lPid = (long)_is.Read(this.lPid, 0, false);
    this.iCodeRate = (int)_is.Read(this.iCodeRate, 1, false);
    this.iLineId = (int)_is.Read(this.iLineId, 2, false);
    this.iStreamType = (int)_is.Read(this.iStreamType, 3, false);
    this.sStreamUrl = _is.Read(this.sStreamUrl, 4, false);
    this.sIpList = _is.Read(this.sIpList, 5, false);
    this.hwnd = (long)_is.Read(this.hwnd, 6, false);
    this.bUserSdkRender = (bool)_is.Read(this.bUserSdkRender, 7, false);
    this.volume = (int)_is.Read(this.volume, 8, false);
    this.uid = (long)_is.Read(this.uid, 9, false);
    this.sid = (long)_is.Read(this.sid, 10, false);
    this.token = _is.Read(this.token, 11, false);
    this.tokenType = (int)_is.Read(this.tokenType, 12, false);
  }
}; // end class StreamInfo
} // end namespace VelreNex.MultiViewWatch
