/*
 * Carries the settings of a live-room ad preload push as eleven tagged fields, which WriteTo and
 * ReadFrom exchange over a Jce stream and Display renders as labelled text. Each field is written
 * and read under the same tag number, from 0 to 10, so the tag decides where a value lands, not
 * the declaration order. If a tag changes on one side only, the value is read into a different
 * field. AdvertiseRewardPreloadMsg nests this class at its tag 1.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace AD
{
    public sealed class LiveAdPreloadPushInfo : JceStruct
    {
        /// <summary>
        /// The backing fields start at the empty string or zero. ReadFrom passes the current value
        /// as the default, so any tag missing from the stream leaves these starting values in
        /// place.
        /// </summary>
        private string _slotCode = "";
        private int _preloadAdCnt = 0;
        private string _cacheKey = "";
        private long _presenterId = 0;
        private long _expiredMs = 0;
        private int _action = 0;
        private int _delay = 0;
        private string _bgImg = "";
        private string _pcWebBgPic = "";

        public string slotCode
        {
            get { return _slotCode; }
            set
            {
                _slotCode = value;
            }
        }

        public int preloadAdCnt
        {
            get { return _preloadAdCnt; }
            set
            {
                _preloadAdCnt = value;
            }
        }

        /// <summary>
        /// Neither dictionary (passthrough and env) has an initializer, so both start as null on a
        /// fresh instance.
        /// </summary>
        public Dictionary<string, string> passthrough { get; set; }

        public string cacheKey
        {
            get { return _cacheKey; }
            set
            {
                _cacheKey = value;
            }
        }

        public long presenterId
        {
            get { return _presenterId; }
            set
            {
                _presenterId = value;
            }
        }

        public long expiredMs
        {
            get { return _expiredMs; }
            set
            {
                _expiredMs = value;
            }
        }

        public Dictionary<string, string> env { get; set; }

        public int action
        {
            get { return _action; }
            set
            {
                _action = value;
            }
        }

        public int delay
        {
            get { return _delay; }
            set
            {
                _delay = value;
            }
        }

        public string bgImg
        {
            get { return _bgImg; }
            set
            {
                _bgImg = value;
            }
        }

        public string pcWebBgPic
        {
            get { return _pcWebBgPic; }
            set
            {
                _pcWebBgPic = value;
            }
        }

        /// <summary>
        /// Strings go out with an extra true argument. The two dictionaries are cast to IDictionary
        /// so the stream's dictionary overload is chosen. The calls run in tag order, 0 to 10.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(slotCode, 0, true);
            _os.Write(preloadAdCnt, 1);
            _os.Write((IDictionary)passthrough, 2);
            _os.Write(cacheKey, 3, true);
            _os.Write(presenterId, 4);
            _os.Write(expiredMs, 5);
            _os.Write((IDictionary)env, 6);
            _os.Write(action, 7);
            _os.Write(delay, 8);
            _os.Write(bgImg, 9, true);
            _os.Write(pcWebBgPic, 10, true);
        }

        /// <summary>
        /// Every tag is read with the required flag set to false. A shorter message without, say,
        /// tag 9 still decodes, and bgImg keeps its current value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            slotCode = _is.Read(slotCode, 0, false);
            preloadAdCnt = _is.Read(preloadAdCnt, 1, false);
            passthrough = (Dictionary<string, string>)_is.Read(passthrough, 2, false);
            cacheKey = _is.Read(cacheKey, 3, false);
            presenterId = _is.Read(presenterId, 4, false);
            expiredMs = _is.Read(expiredMs, 5, false);
            env = (Dictionary<string, string>)_is.Read(env, 6, false);
            action = _is.Read(action, 7, false);
            delay = _is.Read(delay, 8, false);
            bgImg = _is.Read(bgImg, 9, false);
            pcWebBgPic = _is.Read(pcWebBgPic, 10, false);
        }

        /// <summary>
        /// Emits the fields in the same order as WriteTo, each under its property name, through a
        /// JceDisplayer bound to the builder and the nesting level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            var _ds = new JceDisplayer(_os, _level);
            _ds.Display(slotCode, "slotCode");
            _ds.Display(preloadAdCnt, "preloadAdCnt");
            _ds.Display(passthrough, "passthrough");
            _ds.Display(cacheKey, "cacheKey");
            _ds.Display(presenterId, "presenterId");
            _ds.Display(expiredMs, "expiredMs");
            _ds.Display(env, "env");
            _ds.Display(action, "action");
            _ds.Display(delay, "delay");
            _ds.Display(bgImg, "bgImg");
            _ds.Display(pcWebBgPic, "pcWebBgPic");
        }
    }
}
