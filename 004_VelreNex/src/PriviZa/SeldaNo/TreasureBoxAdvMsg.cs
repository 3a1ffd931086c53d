/*
 * Three JCE structs that nest. TreasureBoxAdvMsg carries an AdVideoInfo at tag 0, an AdAwardInfo
 * at tag 1, a VideoPosition at tag 2 and a string at tag 3, and each nested struct is read and
 * written through its own ReadFrom or WriteTo. VideoPosition is also the tag 2 field of
 * RewardAdvList and SmallWindmillMsg, so a change to its tags alters all three encodings.
 */
using System.Collections.Generic;
using Wup.Jce;
using PriviZa.Rsp;

namespace PriviZa.SeldaNo
{
    public class AdVideoInfo : JceStruct
    {
        public long lUid { get; set; } = 0;
        /// <summary>
        /// iMode keeps the default 5 when tag 1 is absent; the other ints fall back to 0.
        /// </summary>
        public int iMode { get; set; } = 5;
        public string sTaskId { get; set; } = "";
        public int iCode { get; set; } = 0;
        public int iLucky { get; set; } = 0;
        /// <summary>
        /// mExArgs and Bytes have no initializer and stay null on a fresh instance, while the
        /// string fields start empty.
        /// </summary>
        public Dictionary<string, string> mExArgs { get; set; }
        public byte[] Bytes { get; set; }
        public string PlayType { get; set; } = "";
        public string TreasureBoxImage { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            iMode = _is.Read(iMode, 1, false);
            sTaskId = _is.Read(sTaskId, 2, false);
            iCode = _is.Read(iCode, 3, false);
            iLucky = _is.Read(iLucky, 4, false);
            mExArgs = _is.Read(mExArgs, 5, false);
            Bytes = _is.Read(Bytes, 6, false);
            PlayType = _is.Read(PlayType, 7, false);
            TreasureBoxImage = _is.Read(TreasureBoxImage, 8, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(iMode, 1);
            _os.Write(sTaskId, 2, true);
            _os.Write(iCode, 3);
            _os.Write(iLucky, 4);
            _os.Write(mExArgs, 5);
            _os.Write(Bytes, 6);
            _os.Write(PlayType, 7, true);
            _os.Write(TreasureBoxImage, 8, true);
        }
    }

    public class TreasureBoxAdvMsg : JceStruct
    {
        /// <summary>
        /// VideoInfo and AwardInfo start null, unlike videoPosition, so WriteTo on a fresh instance
        /// passes null for tags 0 and 1.
        /// </summary>
        public AdVideoInfo VideoInfo { get; set; }
        public AdAwardInfo AwardInfo { get; set; }
        public VideoPosition videoPosition { get; set; } = new VideoPosition();
        public string adenvReqUniqId { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            VideoInfo = _is.Read(VideoInfo, 0, false);
            AwardInfo = _is.Read(AwardInfo, 1, false);
            videoPosition = _is.Read(videoPosition, 2, false);
            adenvReqUniqId = _is.Read(adenvReqUniqId, 3, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(VideoInfo, 0);
            _os.Write(AwardInfo, 1);
            _os.Write(videoPosition, 2);
            _os.Write(adenvReqUniqId, 3, true);
        }
    }

    public class VideoPosition : JceStruct
    {
        /// <summary>
        /// These are public fields, unlike the properties elsewhere. Each starts at zero or false
        /// and keeps that value when its tag (0 to 6, in declaration order) is missing from the
        /// input.
        /// </summary>
        public int iLeft = 0;
        public int iTop = 0;
        public int iVideoWidth = 0;
        public int iVideoHeight = 0;
        public bool bVideoPlayerVisible = false;
        public int iWndMode = 0;
        public double dpiScale = 0;

        public override void ReadFrom(JceInputStream _is)
        {
            iLeft = _is.Read(iLeft, 0, false);
            iTop = _is.Read(iTop, 1, false);
            iVideoWidth = _is.Read(iVideoWidth, 2, false);
            iVideoHeight = _is.Read(iVideoHeight, 3, false);
            bVideoPlayerVisible = _is.Read(bVideoPlayerVisible, 4, false);
            iWndMode = _is.Read(iWndMode, 5, false);
            dpiScale = _is.Read(dpiScale, 6, false);
        }
        public override void WriteTo(JceOutputStream _os)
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
