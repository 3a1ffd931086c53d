/*
 * Holds barrage settings and video player settings as Jce structs, which serialize each field
 * under a fixed integer tag. ReadFrom and WriteTo must use the same tag for each field. Reads pass
 * required=false with the current value as the default, so a stream that lacks a tag leaves that
 * field at its prior value, usually the initializer or constructor default.
 */
using Wup.Jce;

namespace Zenterix.PlayerModel.LocalProtocol
{
    /// <summary>
    /// Tags follow the ReadFrom/WriteTo order, not the declaration order. iUserBarrageMake is
    /// declared first but uses tag 4, and its initial value of 1 survives any stream that lacks tag
    /// 4.
    /// </summary>
    public class LocalBarrageSettingInfo : JceStruct
    {
        public int iUserBarrageMake = 1;
        public int iBarrageVisible = 0;
        public int iBarrageViewMode = 0;
        public int iBarrageTransparentMode = 0;
        public int iFontSizeMode = 0;

        public override void ReadFrom(JceInputStream _is)
        {
            iBarrageVisible = _is.Read(iBarrageVisible, 0, false);
            iBarrageViewMode = _is.Read(iBarrageViewMode, 1, false);
            iBarrageTransparentMode = _is.Read(iBarrageTransparentMode, 2, false);
            iFontSizeMode = _is.Read(iFontSizeMode, 3, false);
            iUserBarrageMake = _is.Read(iUserBarrageMake, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iBarrageVisible, 0);
            _os.Write(iBarrageViewMode, 1);
            _os.Write(iBarrageTransparentMode, 2);
            _os.Write(iFontSizeMode, 3);
            _os.Write(iUserBarrageMake, 4);
        }
    }

    internal class LocalVideoPlayerSetting : JceStruct
    {
        public int videoVolume;
        public int oldvideoVolume;
        public int VideoDecoderType;
        public int iVideoQualitySetting;
        public int FirstInitDecoderType;
        public int iHasManualChangeDecoder;
        public int iUserBitRate;
        public int VideoDecoderTypeV2;
        public int iPlayerRememberFieldIndex;
        public int VideoDecoderTypeV3;

        /// <summary>
        /// Fields not set here start at 0. These defaults survive reading a stream that omits their
        /// tags; for example, reading a struct with no tags keeps videoVolume at 100.
        /// </summary>
        public LocalVideoPlayerSetting()
        {
            videoVolume = 100;
            VideoDecoderType = 2;
            VideoDecoderTypeV2 = -1;
            VideoDecoderTypeV3 = 2;
            FirstInitDecoderType = -1;
            iUserBitRate = -1;
        }

        /// <summary>
        /// Tags 0 through 9 run in ascending order. Changing a field's tag would make previously
        /// written data load into the wrong field or fall back to the defaults.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            videoVolume = _is.Read(videoVolume, 0, false);
            oldvideoVolume = _is.Read(oldvideoVolume, 1, false);
            VideoDecoderType = _is.Read(VideoDecoderType, 2, false);
            iVideoQualitySetting = _is.Read(iVideoQualitySetting, 3, false);
            FirstInitDecoderType = _is.Read(FirstInitDecoderType, 4, false);
            iHasManualChangeDecoder = _is.Read(iHasManualChangeDecoder, 5, false);
            iUserBitRate = _is.Read(iUserBitRate, 6, false);
            VideoDecoderTypeV2 = _is.Read(VideoDecoderTypeV2, 7, false);
            iPlayerRememberFieldIndex = _is.Read(iPlayerRememberFieldIndex, 8, false);
            VideoDecoderTypeV3 = _is.Read(VideoDecoderTypeV3, 9, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(videoVolume, 0);
            _os.Write(oldvideoVolume, 1);
            _os.Write(VideoDecoderType, 2);
            _os.Write(iVideoQualitySetting, 3);
            _os.Write(FirstInitDecoderType, 4);
            _os.Write(iHasManualChangeDecoder, 5);
            _os.Write(iUserBitRate, 6);
            _os.Write(VideoDecoderTypeV2, 7);
            _os.Write(iPlayerRememberFieldIndex, 8);
            _os.Write(VideoDecoderTypeV3, 9);
        }
    }
}
