/*
 * Defines bus messages for the live-room player and its ads: sound and tool-bar toggles, pre-roll,
 * windmill and reward ad payloads, an ad video request and result record, a treasure-box message
 * and a window placement struct. Several messages pair an opaque byte array or nested ad struct
 * with an lPid value and a VideoPosition, written after them at tag 2. VideoPosition is a flat set
 * of public fields serialized at tags 0–6. Every read is optional, so initializers decide what a
 * missing tag yields.
 */
namespace VelreNex.TeldaTix
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal and only code in the same
    /// assembly can build or decode it.
    /// </summary>
    class OpenLiveRoomSoundMsg : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 是否打开声音
        /// </summary>
        public bool bOpenSound { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            bOpenSound = _is.Read(bOpenSound, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(bOpenSound, 0);
        }
    }

    /// <summary>
    /// adv has no initializer and is null on a fresh instance; lPid and sTraceId default to 0 and
    /// the empty string.
    /// </summary>
    public class PreRollAdvMsg : Wup.Jce.JceStruct
    {
        public AdvertiseJce adv { get; set; }
        public long lPid { get; set; } = 0;
        public string sTraceId { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream ins)
        {
            adv = (AdvertiseJce)ins.Read(adv, 0, false);
            lPid = ins.Read(lPid, 1, false);
            sTraceId = ins.Read(sTraceId, 2, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream ous)
        {
            // The nested AdvertiseJce is written at tag 0 ahead of lPid and sTraceId; ReadFrom
            // uses the same three tags.
            ous.Write(adv, 0);
            ous.Write(lPid, 1);
            ous.Write(sTraceId, 2, true);
        }
    }

    public class SmallWindmillFail : Wup.Jce.JceStruct
    {
        public bool Result { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream ins)
        {
            Result = ins.Read(Result, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream ous)
        {
            ous.Write(Result, 0);
        }
    }

    /// <summary>
    /// SmallWindmillMsg and RewardAdvList have identical layouts, bytes at 0, lPid at 1 and
    /// VideoPosition at 2, and differ only by the type chosen to decode them.
    /// </summary>
    public class SmallWindmillMsg : Wup.Jce.JceStruct
    {
        public byte[] Bytes { get; set; }
        public long lPid { get; set; } = 0;
        /// <summary>
        /// Starts as a new instance, so a payload missing tag 2 still leaves a non-null
        /// VideoPosition with every field zero or false.
        /// </summary>
        public VideoPosition videoPosition { get; set; } = new VideoPosition();

        public override void ReadFrom(Wup.Jce.JceInputStream ins)
        {
            Bytes = ins.Read(Bytes, 0, false);
            lPid = ins.Read(lPid, 1, false);
            videoPosition = (VideoPosition)ins.Read(videoPosition, 2, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream ous)
        {
            ous.Write(Bytes, 0);
            ous.Write(lPid, 1);
            ous.Write(videoPosition, 2);
        }
    }

    public class RewardAdvList : Wup.Jce.JceStruct
    {
        public byte[] Bytes { get; set; }
        public long lPid { get; set; } = 0;

        public VideoPosition videoPosition { get; set; } = new VideoPosition();

        public override void ReadFrom(Wup.Jce.JceInputStream ins)
        {
            Bytes = ins.Read(Bytes, 0, false);
            lPid = ins.Read(lPid, 1, false);
            videoPosition = (VideoPosition)ins.Read(videoPosition, 2, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream ous)
        {
            ous.Write(Bytes, 0);
            ous.Write(lPid, 1);
            ous.Write(videoPosition, 2);
        }
    }

    /// <summary>
    /// A single show flag at tag 0, false when absent.
    /// </summary>
    public class ShowPlayerToolCtrl : Wup.Jce.JceStruct
    {
        public bool bShow { get; set; }
        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            bShow = _is.Read(bShow, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(bShow, 0);
        }
    }

    public class AdVideoInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 用户uid
        /// </summary>
        public long lUid { get; set; } = 0;

        /// <summary>
        /// 版位类型
        /// </summary>
        public int iMode { get; set; } = 5;

        /// <summary>
        /// 唯一请求ID
        /// </summary>
        public string sTaskId { get; set; } = "";

        /// <summary>
        /// 返回码,0:表示请求成功，-1:表示请求失败
        /// </summary>
        public int iCode { get; set; } = 0;

        /// <summary>
        /// Sits at tag 4 between iCode and mExArgs, and defaults to 0.
        /// </summary>
        public int iLucky { get; set; } = 0;

        /// <summary>
        /// 扩展字段
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> mExArgs { get; set; }

        /// <summary>
        /// 透传字段
        /// </summary>
        public byte[] Bytes { get; set; }

        /// <summary>
        /// Tags follow declaration order. iMode defaults to 5, so a payload lacking tag 1 reads as
        /// mode 5; mExArgs and Bytes have no initializers and stay null when their tags are
        /// missing.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            iMode = _is.Read(iMode, 1, false);
            sTaskId = _is.Read(sTaskId, 2, false);
            iCode = _is.Read(iCode, 3, false);
            iLucky = _is.Read(iLucky, 4, false);
            mExArgs = (System.Collections.Generic.Dictionary<string, string>)_is.Read(mExArgs, 5, false);
            Bytes = _is.Read(Bytes, 6, false);
        }

        /// <summary>
        /// sTaskId is the only field written with the true flag; the dictionary at tag 5 and the
        /// bytes at tag 6 use the two-argument overload.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(iMode, 1);
            _os.Write(sTaskId, 2, true);
            _os.Write(iCode, 3);
            _os.Write(iLucky, 4);
            _os.Write(mExArgs, 5);
            _os.Write(Bytes, 6);
        }
    }

    public class TreasureBoxAdvMsg : Wup.Jce.JceStruct
    {
        /// <summary>
        /// VideoInfo and AwardInfo have no initializers and stay null until set, while
        /// videoPosition is created up front.
        /// </summary>
        public AdVideoInfo VideoInfo { get; set; }
        public AdAwardInfo AwardInfo { get; set; }
        public VideoPosition videoPosition { get; set; } = new VideoPosition();

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            VideoInfo = (AdVideoInfo)_is.Read(VideoInfo, 0, false);
            AwardInfo = (AdAwardInfo)_is.Read(AwardInfo, 1, false);
            videoPosition = (VideoPosition)_is.Read(videoPosition, 2, false);
        }

        /// <summary>
        /// The nested video info and award info are written at tags 0 and 1, before the placement
        /// at tag 2, the same order ReadFrom reads them.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(VideoInfo, 0);
            _os.Write(AwardInfo, 1);
            _os.Write(videoPosition, 2);
        }
    }

    /// <summary>
    /// 位置信息
    /// </summary>
    public class VideoPosition : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 视频播放窗口的坐标
        /// </summary>
        public int iLeft;
        /// <summary>
        /// 视频播放窗口的坐标,[0 WM的左上角为坐标原点] 
        /// </summary>
        public int iTop;

        /// <summary>
        /// 视频播放窗口的宽度
        /// </summary>
        public int iVideoWidth;

        /// <summary>
        /// 视频播放窗口的高度
        /// </summary>
        public int iVideoHeight;
        /// <summary>
        /// 播放控件当前的可见性
        /// </summary>
        public bool bVideoPlayerVisible;
        /// <summary>
        /// 当前程序主窗口的模式，0是普通窗口，1是最大化窗口，2是全屏窗口
        /// </summary>
        public int iWndMode;
        /// <summary>
        /// DPI的缩放比值
        /// </summary>
        public double dpiScale;

        /// <summary>
        /// Example: a visible 1280×720 player at left 100, top 50 in a maximized window round-trips
        /// as tags 0–5 holding 100, 50, 1280, 720, true and 1, with dpiScale at tag 6.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iLeft = _is.Read(iLeft, 0, false);
            iTop = _is.Read(iTop, 1, false);
            iVideoWidth = _is.Read(iVideoWidth, 2, false);
            iVideoHeight = _is.Read(iVideoHeight, 3, false);
            bVideoPlayerVisible = _is.Read(bVideoPlayerVisible, 4, false);
            iWndMode = _is.Read(iWndMode, 5, false);
            // dpiScale is the only floating-point field, read with a double template so the double
            // overload applies on both sides.
            dpiScale = (double)_is.Read(dpiScale, 6, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iLeft, 0);
            _os.Write(iTop, 1);
            _os.Write(iVideoWidth, 2);
            _os.Write(iVideoHeight, 3);
            _os.Write(bVideoPlayerVisible, 4);
            _os.Write(iWndMode, 5);
            _os.Write(dpiScale, 6);
        }
    }
}
