/*
 * Three JCE structs whose initializers act as defaults: each field is read as optional, so a tag
 * missing from the input leaves the field at its initial value. ReadFrom and WriteTo pair each
 * field with the same tag number. The two structs with JsonPropertyName attributes also map to
 * JSON names through System.Text.Json.
 */
using System.Text.Json.Serialization;
using Wup.Jce;

namespace PriviZa.Config
{
    public class AdvBannerStateNotice : JceStruct
    {
        /// <summary>
        /// These are public fields rather than properties, so System.Text.Json skips them unless
        /// field serialization is turned on; JCE still carries them under tags 0 and 1.
        /// </summary>
        public bool IsTopShow;
        public int iTopShowHeight = 64;

        public override void ReadFrom(JceInputStream ins)
        {
            IsTopShow = ins.Read(IsTopShow, 0, false);
            iTopShowHeight = ins.Read(iTopShowHeight, 1, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(IsTopShow, 0);
            ous.Write(iTopShowHeight, 1);
        }
    }

    public class AdvertiseInteractInfo : JceStruct
    {
        [JsonPropertyName("MaxClickTime")]
        public int MaxClickTime { get; set; } = 5; // 默认值 5
        [JsonPropertyName("iRefreshSeconds")]
        public ulong iRefreshSeconds { get; set; } = 30 * 60; // 30分钟

        public override void ReadFrom(JceInputStream ins)
        {
            MaxClickTime = ins.Read(MaxClickTime, 0, false);
            iRefreshSeconds = ins.Read(iRefreshSeconds, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(MaxClickTime, 0);
            ous.Write(iRefreshSeconds, 1);
        }
    }

    public class AdvertiseSoundInfo : JceStruct
    {
        [JsonPropertyName("sound")]
        public double Sound { get; set; } = 0.1;
        [JsonPropertyName("soundFadeInSwitch")]
        public bool SoundFadeInSwitch { get; set; } = true;
        [JsonPropertyName("fadeInTime")]
        public int FadeInTime { get; set; } = 2;
        [JsonPropertyName("strategy2")]
        public bool Strategy2 { get; set; }
        [JsonPropertyName("s1Sound")]
        public double Strategy1Sound { get; set; } = 0.5;
        /// <summary>
        /// Unlike its neighbours it has no JsonPropertyName, so JSON uses the property name itself,
        /// while JCE carries it under tag 6.
        /// </summary>
        public double SoundOutput { get; set; } = 0.1;
        [JsonPropertyName("soundSwitch")]
        public bool SoundSwitch { get; set; }

        /// <summary>
        /// Tags follow the numbers, not the declaration order: SoundSwitch, declared last, is tag
        /// 0. WriteTo must keep the same pairing, or a round trip moves values into the wrong
        /// fields.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            SoundSwitch = ins.Read(SoundSwitch, 0, false);
            Sound = ins.Read(Sound, 1, false);
            SoundFadeInSwitch = ins.Read(SoundFadeInSwitch, 2, false);
            FadeInTime = ins.Read(FadeInTime, 3, false);
            Strategy2 = ins.Read(Strategy2, 4, false);
            Strategy1Sound = ins.Read(Strategy1Sound, 5, false);
            SoundOutput = ins.Read(SoundOutput, 6, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(SoundSwitch, 0);
            ous.Write(Sound, 1);
            ous.Write(SoundFadeInSwitch, 2);
            ous.Write(FadeInTime, 3);
            ous.Write(Strategy2, 4);
            ous.Write(Strategy1Sound, 5);
            ous.Write(SoundOutput, 6);
        }
    }
}
