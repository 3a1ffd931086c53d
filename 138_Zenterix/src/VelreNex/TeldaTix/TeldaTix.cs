/*
 * Defines the Jce structs for ad messages: two wrappers with identical layouts, a visibility flag,
 * an ad video record, a treasure box message nesting that record with an award record, and the
 * VideoPosition geometry they share. Each struct's ReadFrom and WriteTo walk the same tags in the
 * same order, so one reads back what the other wrote. Three messages embed VideoPosition at tag 2,
 * and each creates a fresh instance up front, so the position is never null when no tag 2 was
 * read.
 */
using System.Collections.Generic;

using Wup.Jce;

namespace VelreNex.TeldaTix
{
    /// <summary>
    /// Raw bytes at tag 0, a long at tag 1 and the position at tag 2; RewardAdvList uses exactly
    /// the same tags and types, so the same encoded bytes decode into either class.
    /// </summary>
    public class SmallWindmillMsg : JceStruct
    {
        public byte[] Bytes { get; set; } = default!;

        public long lPid { get; set; } = default!;

        public VideoPosition videoPosition { get; set; } = new VideoPosition();

        public override void ReadFrom(JceInputStream ins)
        {
            Bytes = ins.Read(Bytes, 0, false);
            lPid = ins.Read(lPid, 1, false);
            this.videoPosition = (VideoPosition) ins.Read(this.videoPosition, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Bytes, 0);
            ous.Write(lPid, 1);
            ous.Write(this.videoPosition, 2);
        }
    }

    public class RewardAdvList : JceStruct
    {
        public byte[] Bytes { get; set; } = default!;

        public long lPid { get; set; } = default!;

        public VideoPosition videoPosition { get; set; } = new VideoPosition();

        public override void ReadFrom(JceInputStream ins)
        {
            Bytes = ins.Read(Bytes, 0, false);
            lPid = ins.Read(lPid, 1, false);
            this.videoPosition = (VideoPosition) ins.Read(this.videoPosition, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Bytes, 0);
            ous.Write(lPid, 1);
            ous.Write(this.videoPosition, 2);
        }
    }

    public class ShowPlayerToolCtrl : JceStruct
    {
        public bool bShow { get; set; } = default!;

        public override void ReadFrom(JceInputStream _is)
        {
            this.bShow = (bool) _is.Read(this.bShow, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bShow, 0);
        }
    }

    public class AdVideoInfo : JceStruct
    {
        public long lUid { get; set; } = default!;

        /// <summary>
        /// iMode starts at 5 rather than 0, so a record built without setting it writes 5 at tag 1,
        /// and a read lacking tag 1 keeps 5.
        /// </summary>
        public int iMode { get; set; } = 5;

        public string sTaskId { get; set; } = "";

        public int iCode { get; set; } = default!;

        public int iLucky { get; set; } = default!;

        /// <summary>
        /// mExArgs and Bytes start null, so they stay null after a read that lacks tags 5 and 6.
        /// </summary>
        public Dictionary<string, string> mExArgs { get; set; } = default!;
        
        public byte[] Bytes { get; set; } = default!;

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = (long) _is.Read(this.lUid, 0, false);
            this.iMode = (int) _is.Read(this.iMode, 1, false);
            this.sTaskId = (string) _is.Read(this.sTaskId, 2, false);
            this.iCode = (int) _is.Read(this.iCode, 3, false);
            this.iLucky = (int) _is.Read(this.iLucky, 4, false);
            this.mExArgs = (Dictionary<string, string>) _is.Read(this.mExArgs, 5, false);
            this.Bytes = (byte[]) _is.Read(this.Bytes, 6, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.iMode, 1);
            _os.Write(this.sTaskId, 2, true);
            _os.Write(this.iCode, 3);
            _os.Write(this.iLucky, 4);
            _os.Write(this.mExArgs, 5);
            _os.Write(this.Bytes, 6);
        }
    }

    public class TreasureBoxAdvMsg : JceStruct
    {
        /// <summary>
        /// VideoInfo and AwardInfo start null while videoPosition starts as an empty instance, so
        /// after a read lacking tags 0 and 1 only the position is non-null.
        /// </summary>
        public AdVideoInfo VideoInfo { get; set; } = default!;
        public AdAwardInfo AwardInfo { get; set; } = default!;
        public VideoPosition videoPosition { get; set; } = new VideoPosition();

        public override void ReadFrom(JceInputStream _is)
        {
            this.VideoInfo = (AdVideoInfo) _is.Read(this.VideoInfo, 0, false);
            this.AwardInfo = (AdAwardInfo) _is.Read(this.AwardInfo, 1, false);
            this.videoPosition = (VideoPosition) _is.Read(this.videoPosition, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.VideoInfo, 0);
            _os.Write(this.AwardInfo, 1);
            _os.Write(this.videoPosition, 2);
        }
    }

    /// <summary>
    /// Public fields rather than properties; all seven start at zero or false, which is what a
    /// struct created and written without a read sends.
    /// </summary>
    public class VideoPosition : JceStruct
    {
        public int iLeft;
        public int iTop;
        public int iVideoWidth;
        public int iVideoHeight;
        public bool bVideoPlayerVisible;
        public int iWndMode;
        /// <summary>
        /// Read and written as a double, so a fractional value such as 1.25 survives the round trip
        /// unrounded.
        /// </summary>
        public double dpiScale;

        public override void ReadFrom(JceInputStream _is)
        {
            this.iLeft = (int) _is.Read(this.iLeft, 0, false);
            this.iTop = (int) _is.Read(this.iTop, 1, false);
            this.iVideoWidth = (int) _is.Read(this.iVideoWidth, 2, false);
            this.iVideoHeight = (int) _is.Read(this.iVideoHeight, 3, false);
            this.bVideoPlayerVisible = (bool) _is.Read(this.bVideoPlayerVisible, 4, false);
            this.iWndMode = (int) _is.Read(this.iWndMode, 5, false);
            this.dpiScale = (double) _is.Read(this.dpiScale, 6, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iLeft, 0);
            _os.Write(this.iTop, 1);
            _os.Write(this.iVideoWidth, 2);
            _os.Write(this.iVideoHeight, 3);
            _os.Write(this.bVideoPlayerVisible, 4);
            _os.Write(this.iWndMode, 5);
            _os.Write(this.dpiScale, 6);
        }
    }



}
