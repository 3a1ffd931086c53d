/*
 * Defines two award structs serialized through Jce tags. AwardGiftInfo pairs an image URL (tag 0)
 * with a count (tag 1). AdAwardInfo holds round counters, a description, an int-keyed map of
 * AwardGiftInfo, a trace id and an id. Each field is read optionally, with its current value as
 * the fallback.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class AwardGiftInfo : JceStruct
    {
        public string AwardImgUrl { get; set; } = "";
        public int AwardNum { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            this.AwardImgUrl = _is.Read(AwardImgUrl, 0, false);
            this.AwardNum = _is.Read(AwardNum, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(AwardImgUrl, 0, false);
            _os.Write(AwardNum, 1);
        }
    }

    public class AdAwardInfo : JceStruct
    {
        public string AwardDesc { get; set; } = "";
        public string AwardMark { get; set; } = "";
        public int Round { get; set; } = 0;
        public int RoundMax { get; set; } = 0;
        /// <summary>
        /// Has no initializer, so it is null on a fresh object. ReadFrom passes that null as the
        /// template for tag 3 and casts the result back to the dictionary type.
        /// </summary>
        public Dictionary<int, AwardGiftInfo> AwardGiftMap { get; set; }
        public string sTraceId { get; set; } = "";//上报打点
        /// <summary>
        /// The -1 default remains when a stream lacks tag 5.
        /// </summary>
        public int Id { get; set; } = -1;
        /// <summary>
        /// Tags do not follow declaration order: Round is tag 0 and AwardDesc is tag 2, even though
        /// AwardDesc is declared first. A new field needs the next free tag in both methods,
        /// whatever its position among the properties.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.Round = _is.Read(Round, 0, false);
            this.RoundMax = _is.Read(RoundMax, 1, false);
            this.AwardDesc = _is.Read(AwardDesc, 2, false);
            this.AwardGiftMap = (Dictionary<int, AwardGiftInfo>)_is.Read(AwardGiftMap, 3, false);
            this.sTraceId = _is.Read(sTraceId, 4, false);
            this.Id = _is.Read(Id, 5, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Round, 0);
            _os.Write(RoundMax, 1);
            _os.Write(AwardDesc, 2, false);
            _os.Write(AwardGiftMap, 3);
            _os.Write(sTraceId, 4, false);
            _os.Write(Id, 5);
        }
    }
}
