/*
 * Holds a reply of five tagged fields: two strings and three structs whose types come from the
 * assembly referenced through the im alias. WriteTo writes tags 0 to 4 in order, ReadFrom reads
 * each tag back as optional, and Display prints them labeled by name.
 */
extern alias im;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    using ACGuestLevelBase = im::ZENTERIX.ACGuestLevelBase;
    using ACGuestLevelGrowth = im::ZENTERIX.ACGuestLevelGrowth;
    using ACGuestLevelExp = im::ZENTERIX.ACGuestLevelExp;
    public sealed class GetACGuestLevelProgressRsp : JceStruct
    {
        /// <summary>
        /// Starts as an empty string rather than null and keeps that value until it is set or read;
        /// sRuleUrl does the same.
        /// </summary>
        private string _sMessage = "";
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }

        public ACGuestLevelBase tBase { get; set; }

        public ACGuestLevelGrowth tGrowth { get; set; }

        public ACGuestLevelExp tExp { get; set; }

        private string _sRuleUrl = "";
        public string sRuleUrl
        {
            get { return _sRuleUrl; }
            set { _sRuleUrl = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0, true);
            _os.Write(tBase, 1);
            _os.Write(tGrowth, 2);
            _os.Write(tExp, 3);
            _os.Write(sRuleUrl, 4, true);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
            // The struct reads return object and need casts. Tags 1 to 3 must match the ones
            // WriteTo uses, or values land in the wrong property.
            tBase = (ACGuestLevelBase) _is.Read(tBase, 1, false);
            tGrowth = (ACGuestLevelGrowth) _is.Read(tGrowth, 2, false);
            tExp = (ACGuestLevelExp) _is.Read(tExp, 3, false);
            sRuleUrl = _is.Read(sRuleUrl, 4, false);
        }
        
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display(tBase, "tBase");
            _ds.Display(tGrowth, "tGrowth");
            _ds.Display(tExp, "tExp");
            _ds.Display(sRuleUrl, "sRuleUrl");
        }
    }
}
