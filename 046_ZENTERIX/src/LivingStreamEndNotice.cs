/*
 * Holds an end-of-live notice as a Jce structure: stream name, CDN type, line index, live id and
 * scenario type. WriteTo and ReadFrom pair each property with one of the tags 0 to 4, and Display
 * prints them by name in the same order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    ///<summary>
    /// 结束直播通知
    /// sStreamName 码流名字
    /// iLineIndex 线路
    /// lLiveId 直播id
    /// iLiveScenarioType 场景, @see ETLiveScenario
    ///</summary> 
    public sealed class LivingStreamEndNotice : JceStruct
    {

        public LivingStreamEndNotice()
        {
        }

        /// <summary>
        /// Like sCdnType, the stream name starts as an empty string, so a notice built without
        /// setting it still passes a non-null value to the Write call for tag 0.
        /// </summary>
        private string _sStreamName = "";

        /// <summary>
        /// 属性
        /// </summary>
        public string sStreamName
        {
            get
            {
                return _sStreamName;
            }
            set
            {
                _sStreamName = value;
            }
        }

        private string _sCdnType = "";

        /// <summary>
        /// 属性
        /// </summary>
        public string sCdnType
        {
            get
            {
                return _sCdnType;
            }
            set
            {
                _sCdnType = value;
            }
        }

        private int _iLineIndex = default(int);

        /// <summary>
        /// 属性
        /// </summary>
        public int iLineIndex
        {
            get
            {
                return _iLineIndex;
            }
            set
            {
                _iLineIndex = value;
            }
        }

        private long _lLiveId = default(long);

        /// <summary>
        /// 属性
        /// </summary>
        public long lLiveId
        {
            get
            {
                return _lLiveId;
            }
            set
            {
                _lLiveId = value;
            }
        }

        /// <summary>
        /// iLiveScenarioType is a plain int. The class accepts any value and never checks it
        /// against ETLiveScenario.
        /// </summary>
        private int _iLiveScenarioType = default(int);

        /// <summary>
        /// 属性
        /// </summary>
        public int iLiveScenarioType
        {
            get
            {
                return _iLiveScenarioType;
            }
            set
            {
                _iLiveScenarioType = value;
            }
        }


        /// <summary>
        /// Strings take tags 0 and 1 and numbers take tags 2 to 4. The tag chosen for each property
        /// here must match the one in ReadFrom, or a value written as, say, the line index would be
        /// read into another property.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sStreamName, 0, false);
            _os.Write(this.sCdnType, 1, false);
            _os.Write(this.iLineIndex, 2);
            _os.Write(this.lLiveId, 3);
            _os.Write(this.iLiveScenarioType, 4);
        }

        /// <summary>
        /// Each Read gets the property's current value and false, and its result is assigned back
        /// through the setter. Reading onto a reused notice therefore replaces all five properties
        /// in tag order.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sStreamName = _is.Read(this.sStreamName, 0, false);
            this.sCdnType = _is.Read(this.sCdnType, 1, false);
            this.iLineIndex = _is.Read(this.iLineIndex, 2, false);
            this.lLiveId = _is.Read(this.lLiveId, 3, false);
            this.iLiveScenarioType = _is.Read(this.iLiveScenarioType, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sStreamName, "sStreamName");
            _ds.Display(this.sCdnType, "sCdnType");
            _ds.Display(this.iLineIndex, "iLineIndex");
            _ds.Display(this.lLiveId, "lLiveId");
            _ds.Display(this.iLiveScenarioType, "iLiveScenarioType");
        }

    }
}
