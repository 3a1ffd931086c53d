/*
 * Jce messages for an SDK process: the start parameters, a description of each stream, and
 * commands to start, stop, resize or change the volume of playback. The stop, resize and volume
 * commands target a window handle. Every class writes its properties under fixed numeric tags and
 * reads them back from the same tags. Each read passes the current value as the default, so a
 * field missing from the input keeps whatever its initializer set. StartPlay nests one StreamInfo
 * at tag 0, and SdkProcessStartParam carries a list of them at tag 6, so both depend on
 * StreamInfo's tag layout.
 */
using System.Collections.Generic;

namespace VelreNex.AudioRoom.TeamPlay
{
  /// <summary>启动进程参数：除了PipeName，其他都是若启动成功，则可以更新（目前仅支持修改log文件路径，其他一律不支持）</summary>
  public sealed class SdkProcessStartParam : Wup.Jce.JceStruct
  {
    /// <summary>「require 客户端设置的」sdkLog路径</summary>
    public string logDir { get; set; } = "";

    /// <summary>「require Java模式下需要区分进程的日志」</summary>
    public string logNamePrefix { get; set; } = "";

    /// <summary>「require 内置的EGame/ZSdk路径」</summary>
    public string internalSdkDir { get; set; } = "";

    /// <summary>「require」</summary>
    public int appId { get; set; }

    /// <summary>「require」</summary>
    public long uid { get; set; }

    /// <summary>「require 通道名」</summary>
    public string pipeName { get; set; } = "";

    /// <summary>「optional 预加载的流」</summary>
    public List<StreamInfo> streamList { get; set; } = new List<StreamInfo>();

    /// <summary>
    /// Fields are written under tags 0 to 6 in ascending order. ReadFrom must use the same numbers,
    /// because the tag, not the property order, identifies each field.
    /// </summary>
    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
      _os.Write(this.logDir, 0, false);
      _os.Write(this.logNamePrefix, 1, false);
      _os.Write(this.internalSdkDir, 2, false);
      _os.Write(this.appId, 3);
      _os.Write(this.uid, 4);
      _os.Write(this.pipeName, 5, false);
      // The cast to object makes overload resolution pick the object-typed Write overload for the
      // list.
      _os.Write((object)this.streamList, 6);
    }

    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
      // Every string starts as "", so a string whose tag is missing decodes as "" rather than
      // null.
      this.logDir = _is.Read(this.logDir, 0, false);
      this.logNamePrefix = _is.Read(this.logNamePrefix, 1, false);
      this.internalSdkDir = _is.Read(this.internalSdkDir, 2, false);
      this.appId = _is.Read(this.appId, 3, false);
      this.uid = _is.Read(this.uid, 4, false);
      this.pipeName = _is.Read(this.pipeName, 5, false);
      // A missing tag 6 leaves the initial empty list in place, so streamList is never null after
      // reading into a fresh instance.
      this.streamList = (List<StreamInfo>)_is.Read<List<StreamInfo>>(this.streamList, 6, false);
    }
  }

  /// <summary>玩家主播信息 </summary>
  public sealed class AnchorInfo : Wup.Jce.JceStruct
  {
    /// <summary>主播 | Userid </summary>
    public long lPid { get; set; }

    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
      // The only field, written and read at tag 0.
      _os.Write(this.lPid, 0);
    }

    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
      this.lPid = _is.Read(this.lPid, 0, false);
    }
  }

  /// <summary>直播流（stream）信息</summary>
  public sealed class StreamInfo : Wup.Jce.JceStruct
  {
    /// <summary>主播id（Userid） | Pid，不需要设置hAdObject，此参数换成声声SDK的hAdObject</summary>
    public long lPid { get; set; }

    /// <summary>码率</summary>
    public int iCodeRate { get; set; }

    /// <summary>线路id</summary>
    public int iLineId { get; set; }

    /// <summary>推流类型，EStreamType 音频 1， 视频 2，音视频 3</summary>
    public int iStreamType { get; set; }

    /// <summary>流的p2p url 由游戏服务器传入</summary>
    public string sStreamUrl { get; set; } = "";

    /// <summary>流的p2p地址，由游戏服务器解析p2p url生成传入</summary>
    public string sIpList { get; set; } = "";

    /// <summary>是否在走SDK渲染（true 走声声SDK内渲染；false 走SDK外渲染）</summary>
    public bool bUserSdkRender { get; set; } = true;

    /// <summary>渲染窗口 | NativeHandle</summary>
    public long hwnd { get; set; }

    /// <summary>音量[0, 100]</summary>
    public int volume { get; set; } = 100;

    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
      _os.Write(this.lPid, 0);
      _os.Write(this.iCodeRate, 1);
      _os.Write(this.iLineId, 2);
      _os.Write(this.iStreamType, 3);
      _os.Write(this.sStreamUrl, 4, false);
      _os.Write(this.sIpList, 5, false);
      // hwnd takes tag 6 and bUserSdkRender tag 7, which is the reverse of their declaration
      // order. This is harmless because ReadFrom uses the same tag numbers.
      _os.Write(this.hwnd, 6);
      _os.Write(this.bUserSdkRender, 7);
      _os.Write(this.volume, 8);
    }

    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
      this.lPid = _is.Read(this.lPid, 0, false);
      this.iCodeRate = _is.Read(this.iCodeRate, 1, false);
      this.iLineId = _is.Read(this.iLineId, 2, false);
      this.iStreamType = _is.Read(this.iStreamType, 3, false);
      this.sStreamUrl = _is.Read(this.sStreamUrl, 4, false);
      this.sIpList = _is.Read(this.sIpList, 5, false);
      this.hwnd = _is.Read(this.hwnd, 6, false);
      // The initializers supply the defaults for tags 7 and 8. A message that carries only tags 0
      // to 6 decodes with bUserSdkRender true and volume 100.
      this.bUserSdkRender = _is.Read(this.bUserSdkRender, 7, false);
      this.volume = _is.Read(this.volume, 8, false);
    }
  }

  /// <summary>设置播放音量，可用于静音</summary>
  public sealed class SetVolume : Wup.Jce.JceStruct
  {
    /// <summary>指定去除播放的窗口</summary>
    public long hWnd { get; set; }

    /// <summary>音量[0, 100]，静音设置0</summary>
    public int volume { get; set; }

    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
      // Handle at tag 0, volume at tag 1.
      _os.Write(this.hWnd, 0);
      _os.Write(this.volume, 1);
    }

    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
      this.hWnd = _is.Read(this.hWnd, 0, false);
      // Nothing here clamps volume, so a value outside [0, 100] passes through unchanged when
      // written and when read.
      this.volume = _is.Read(this.volume, 1, false);
    }
  }

  /// <summary>窗口尺寸变化</summary>
  public sealed class ChangeSize : Wup.Jce.JceStruct
  {
    /// <summary>指定需要调整的窗口</summary>
    public long hWnd { get; set; }

    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
      // ChangeSize and StopPlay both encode only a handle at tag 0, so their bytes are identical
      // and cannot tell the two messages apart.
      _os.Write(this.hWnd, 0);
    }

    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
      this.hWnd = _is.Read(this.hWnd, 0, false);
    }
  }

  /// <summary>停止播放直播流</summary>
  public sealed class StopPlay : Wup.Jce.JceStruct
  {
    /// <summary>指定去除播放的窗口</summary>
    public long hWnd { get; set; }

    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
      _os.Write(this.hWnd, 0);
    }

    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
      // A missing tag 0 leaves hWnd at 0 on a fresh instance.
      this.hWnd = _is.Read(this.hWnd, 0, false);
    }
  }

  /// <summary>开始播放直播流</summary>
  public sealed class StartPlay : Wup.Jce.JceStruct
  {
    /// <summary>直播流（stream）信息 </summary>
    public StreamInfo streamInfo { get; set; }

    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
      // The nested StreamInfo is written under tag 0, with its own tags 0 to 8 encoded inside it.
      _os.Write((Wup.Jce.JceStruct) this.streamInfo, 0);
    }

    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
      // Unlike the fields of the other classes, streamInfo has no initializer, so a fresh
      // StartPlay passes null as the default here.
      this.streamInfo = (StreamInfo) _is.Read<StreamInfo>(this.streamInfo, 0, false);
    }
  }
}
