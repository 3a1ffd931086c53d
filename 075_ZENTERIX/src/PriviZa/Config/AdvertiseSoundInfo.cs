/*
 * Holds the advertising sound settings: the switch, volume, fade-in switch and length, strategy
 * flag and strategy volumes. They map to JSON names and to JCE tags 0 through 6 in declaration
 * order. ReadFrom and WriteTo must give each property the same tag, or values land in the wrong
 * field.
 */
using System.Text.Json.Serialization;
using Wup.Jce;

namespace PriviZa.Config
{
    /// <summary>
    /// 声音设置
    /// </summary>
    public class AdvertiseSoundInfo : JceStruct
    {
        /// <summary>
        /// 声音开关，false为静音
        /// </summary>
        [JsonPropertyName("soundSwitch")]
        public bool SoundSwitch { get; set; } = false;

        /// <summary>
        /// 声音，给WinGain API设置的值 取值范围 0-1 
        /// </summary>
        [JsonPropertyName("sound")]
        public double Sound { get; set; } = 0.1;

        /// <summary>
        /// 声音淡入开关
        /// </summary>
        [JsonPropertyName("soundFadeInSwitch")]
        public bool SoundFadeInSwitch { get; set; } = true;

        /// <summary>
        /// 声音淡入的时长，默认2秒
        /// </summary>
        [JsonPropertyName("fadeInTime")]
        public int FadeInTime { get; set; } = 2;

        /// <summary>
        /// 高清回放场景关闭，默认播放试听广告的声音策略
        /// 默认为false，如果为true则播放试听广告的声音策略
        /// </summary>
        [JsonPropertyName("strategy2")]
        public bool Strategy2 { get; set; } = false;

        /// <summary>
        /// 如果强制播放广告，设定的声音，给WinGain API设置的值 取值范围 0-1 
        /// 默认 0.5
        /// </summary>
        [JsonPropertyName("s1Sound")]
        public double Strategy1Sound { get; set; } = 0.5;


        /// <summary>
        /// 试听广告时的音量，给WinGain API设置的值
        /// </summary>
        public double SoundOutput { get; set; } = 0.1;

        /// <summary>
        /// 读取类中的元素
        /// </summary>
        /// <param name="ins">JceInputStream</param>
        public override void ReadFrom(JceInputStream ins)
        {
            SoundSwitch = ins.Read(SoundSwitch, 0, false);
            // Each read passes the current value, so a missing tag keeps the default; for example,
            // Sound stays 0.1 and Strategy1Sound stays 0.5.
            Sound = (double)ins.Read(Sound, 1, false);
            SoundFadeInSwitch = ins.Read(SoundFadeInSwitch, 2, false);
            FadeInTime = ins.Read(FadeInTime, 3, false);
            Strategy2 = ins.Read(Strategy2, 4, false);
            Strategy1Sound = (double)ins.Read(Strategy1Sound, 5, false);
            // SoundOutput has no JsonPropertyName attribute, so System.Text.Json uses the property
            // name itself, while JCE still carries it under tag 6.
            SoundOutput = (double)ins.Read(SoundOutput, 6, false);
        }

        /// <summary>
        /// 将类中的元素序列化，并传入相应的序列化类中
        /// </summary>
        /// <param name="ous">JceOutputStream</param>
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(SoundSwitch, 0);
            ous.Write(Sound, 1);
            ous.Write(SoundFadeInSwitch, 2);
            ous.Write(FadeInTime, 3);
            ous.Write(Strategy2, 4);
            ous.Write(Strategy1Sound, 5);
            // Tag 6 is the last one used, so a new field needs the next unused tag in both
            // methods.
            ous.Write(SoundOutput, 6);
        }
    }

}
