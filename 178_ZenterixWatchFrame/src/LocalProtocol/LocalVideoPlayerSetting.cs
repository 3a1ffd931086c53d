/*
 * Holds video player settings (volume, decoder type, quality and decoder bookkeeping) as six ints
 * under Jce tags 0 to 5. ReadFrom and WriteTo use the same tag order, so appending new fields
 * means using tag 6 onward.
 */
using Wup.Jce;

namespace Zenterix.WatchFrame.LocalProtocol
{
    public class LocalVideoPlayerSetting : JceStruct
    {
        public int videoVolume = 100;
        public int oldvideoVolume;
        public int VideoDecoderType = 2;        //默认显示模式
        public int iVideoQualitySetting;        //清晰度
        public int FirstInitDecoderType = -1;   //首次初始化类型 -1为未初始化
        public int iHasManualChangeDecoder;     //是否手动更改过解码类型

        /// <summary>
        /// Next() % 9 gives 0 to 8, and only 6, 7 and 8 pass, so about one instance in three starts
        /// with decoder type 1 instead of 2.
        /// </summary>
        public LocalVideoPlayerSetting()
        {
            if (new System.Random().Next() % 9 > 5)
            {
                VideoDecoderType = 1;
            }
        }
        public override void ReadFrom(JceInputStream _is)
        {
            videoVolume = _is.Read(videoVolume, 0, false);
            oldvideoVolume = _is.Read(oldvideoVolume, 1, false);
            // A stored tag 2 replaces the constructor's random choice, so the random default
            // matters only when nothing is stored.
            VideoDecoderType = _is.Read(VideoDecoderType, 2, false);
            iVideoQualitySetting = _is.Read(iVideoQualitySetting, 3, false);
            FirstInitDecoderType = _is.Read(FirstInitDecoderType, 4, false);
            iHasManualChangeDecoder = _is.Read(iHasManualChangeDecoder, 5, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(videoVolume, 0);
            _os.Write(oldvideoVolume, 1);
            _os.Write(VideoDecoderType, 2);
            _os.Write(iVideoQualitySetting, 3);
            _os.Write(FirstInitDecoderType, 4);
            _os.Write(iHasManualChangeDecoder, 5);
        }
    }
}
