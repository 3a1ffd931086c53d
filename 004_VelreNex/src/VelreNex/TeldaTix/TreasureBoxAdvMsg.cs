/*
 * Two Jce messages for a treasure box video ad. AdVideoInfo holds the video task result, and
 * TreasureBoxAdvMsg nests it at tag 0 alongside award info and a VideoPosition. Each class reads
 * and writes its own tags, counting up from 0 in one matching order, and every tag is optional.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class AdVideoInfo : JceStruct
    {
        public long lUid { get; set; }

        //广告id
        public int iMode { get; set; } = 5;

        //TaskId
        public string sTaskId { get; set; } = "";

        //第三方返回的错误码
        public int iCode { get; set; }

        //是否获得了百分百的奖励
        //是否幸运值
        public int iLucky { get; set; }

        //其他扩展参数
        public Dictionary<string, string> mExArgs { get; set; }

        /// <summary>
        /// Bytes and mExArgs have no starting value, so they stay null unless tags 6 and 5 are
        /// read.
        /// </summary>
        public byte[] Bytes { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            iMode = _is.Read(iMode, 1, false);
            sTaskId = _is.Read(sTaskId, 2, false);
            iCode = _is.Read(iCode, 3, false);
            iLucky = _is.Read(iLucky, 4, false);
            mExArgs = (Dictionary<string, string>)_is.Read(mExArgs, 5, false);
            Bytes = _is.Read(Bytes, 6, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(iMode, 1);
            _os.Write(sTaskId, 2);
            _os.Write(iCode, 3);
            _os.Write(iLucky, 4);
            _os.Write(mExArgs, 5);
            _os.Write(Bytes, 6);
        }
    }

    public class TreasureBoxAdvMsg : JceStruct
    {
        public AdVideoInfo VideoInfo { get; set; }
        public AdAwardInfo AwardInfo { get; set; }
        /// <summary>
        /// The only member here given a starting object; VideoInfo and AwardInfo stay null when
        /// their tags are absent.
        /// </summary>
        public VideoPosition videoPosition { get; set; }= new VideoPosition();
        public override void ReadFrom(JceInputStream _is)
        {
            VideoInfo = (AdVideoInfo)_is.Read(VideoInfo, 0, false);
            AwardInfo = (AdAwardInfo)_is.Read(AwardInfo, 1, false);
            videoPosition = (VideoPosition)_is.Read(videoPosition, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(VideoInfo, 0);
            _os.Write(AwardInfo, 1);
            _os.Write(videoPosition, 2);
        }
    }
}
