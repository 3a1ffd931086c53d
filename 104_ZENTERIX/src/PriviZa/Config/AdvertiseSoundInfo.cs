/*
 * Holds ad sound settings that can be loaded from JSON under the listed keys or from a Jce stream
 * at tags 0 to 6; each absent value keeps its initializer.
 */
using System;
using System.Text.Json.Serialization;
using Wup.Jce;

namespace PriviZa.Config
{
    public class AdvertiseSoundInfo : JceStruct
    {
        /// <summary>
        /// SoundSwitch has no initializer, so it defaults to false.
        /// </summary>
        [JsonPropertyName("soundSwitch")]
        public bool SoundSwitch { get; set; }

        [JsonPropertyName("sound")]
        public double Sound { get; set; } = 0.1;

        [JsonPropertyName("soundFadeInSwitch")]
        public bool SoundFadeInSwitch { get; set; } = true;

        [JsonPropertyName("fadeInTime")]
        public int FadeInTime { get; set; } = 2;

        [JsonPropertyName("strategy2")]
        public bool Strategy2 { get; set; } = false;

        /// <summary>
        /// The JSON key for Strategy1Sound is s1Sound, not the property name.
        /// </summary>
        [JsonPropertyName("s1Sound")]
        public double Strategy1Sound { get; set; } = 0.5;

        /// <summary>
        /// SoundOutput has no JsonPropertyName, so under default System.Text.Json options its key
        /// is the property name itself; it is still carried at Jce tag 6.
        /// </summary>
        public double SoundOutput { get; set; } = 0.1;

        #region Serializable

        public override void ReadFrom(JceInputStream ins)
        {
            SoundSwitch = ins.Read(SoundSwitch, 0, false);
            Sound = (double)ins.Read(Sound, 1, false);
            SoundFadeInSwitch = ins.Read(SoundFadeInSwitch, 2, false);
            FadeInTime = ins.Read(FadeInTime, 3, false);
            Strategy2 = ins.Read(Strategy2, 4, false);
            Strategy1Sound = (double)ins.Read(Strategy1Sound, 5, false);
            SoundOutput = (double)ins.Read(SoundOutput, 6, false);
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

        #endregion
    }
}
