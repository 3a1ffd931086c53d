/*
 * Holds ten filter flags and one repeat level as JCE tags 0 to 10 in declaration order. Every tag
 * is optional on read, so the initializers act as the effective defaults: a stream that omits a
 * tag leaves that property at its initial value.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class EffectFilterSetting : JceStruct
    {
        /// <summary>
        /// Video effect, gift effect, video TV, TV and keyword filtering start on. Gift, enter,
        /// interconnect, easter egg and repeat filtering start off.
        /// </summary>
        public bool FilterVideoEffect { get; set; } = true;

        public bool FilterGift { get; set; } = false;

        public bool FilterGiftEffect { get; set; } = true;

        public bool FilterEnter { get; set; } = false;

        public bool FilterVideoTV { get; set; } = true;

        public bool FilterTV { get; set; } = true;

        public bool FilterInterConnect { get; set; } = false;

        public bool FilterEasterEgg { get; set; } = false;

        public bool FilterRepeatBulletScreen { get; set; } = false;

        /// <summary>
        /// 是否开启敏感词过滤
        /// </summary>
        public bool FilterBulletScreenKeyword { get; set; } = true;

        /// <summary>
        /// 重复弹幕频率（默认为3）
        /// </summary>
        public int RepeatBulletScreenLevel { get; set; } = 3;

        public override void ReadFrom(JceInputStream _is)
        {
            FilterVideoEffect = _is.Read(FilterVideoEffect, 0, false);
            FilterGift = _is.Read(FilterGift, 1, false);
            FilterGiftEffect = _is.Read(FilterGiftEffect, 2, false);
            FilterEnter = _is.Read(FilterEnter, 3, false);
            FilterVideoTV = _is.Read(FilterVideoTV, 4, false);
            FilterTV = _is.Read(FilterTV, 5, false);
            FilterInterConnect = _is.Read(FilterInterConnect, 6, false);
            FilterEasterEgg = _is.Read(FilterEasterEgg, 7, false);
            FilterRepeatBulletScreen = _is.Read(FilterRepeatBulletScreen, 8, false);
            FilterBulletScreenKeyword = _is.Read(FilterBulletScreenKeyword, 9, false);
            // For example, a stream that stops at tag 9 leaves RepeatBulletScreenLevel at 3.
            RepeatBulletScreenLevel = _is.Read(RepeatBulletScreenLevel, 10, false);
        }

        /// <summary>
        /// All eleven tags are written, so a round trip through WriteTo and ReadFrom reproduces
        /// every value, including the defaults.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(FilterVideoEffect, 0);
            _os.Write(FilterGift, 1);
            _os.Write(FilterGiftEffect, 2);
            _os.Write(FilterEnter, 3);
            _os.Write(FilterVideoTV, 4);
            _os.Write(FilterTV, 5);
            _os.Write(FilterInterConnect, 6);
            _os.Write(FilterEasterEgg, 7);
            _os.Write(FilterRepeatBulletScreen, 8);
            _os.Write(FilterBulletScreenKeyword, 9);
            _os.Write(RepeatBulletScreenLevel, 10);
        }
    }
}
