/*
 * Response record carrying a message string, a box status code, a LiveBoxAuthInfo, a list of
 * LiveBoxAward entries and a string map, under Jce tags 0 to 4. ReadFrom mirrors WriteTo tag for
 * tag, and Display prints the same fields by name.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class AwardLiveBoxRsp : JceStruct
    {
        private string _sMessage = "";
        private int _iBoxStatus;

        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }

        public int iBoxStatus
        {
            get { return _iBoxStatus; }
            set { _iBoxStatus = value; }
        }

        public LiveBoxAuthInfo tAuth { get; set; }

        public List<LiveBoxAward> vAward { get; set; }

        public Dictionary<string, string> mpExtend { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
            _os.Write(this.iBoxStatus, 1);
            _os.Write((JceStruct)this.tAuth, 2);
            // vAward is cast to object so the general Write overload handles the list. tAuth and
            // mpExtend go through the JceStruct and IDictionary overloads.
            _os.Write((object)this.vAward, 3);
            _os.Write((System.Collections.IDictionary)this.mpExtend, 4);
        }

        /// <summary>
        /// Every tag is optional on read. An absent tAuth, vAward or mpExtend keeps its current
        /// reference, which is null on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.iBoxStatus = _is.Read(this.iBoxStatus, 1, false);
            this.tAuth = (LiveBoxAuthInfo)_is.Read(this.tAuth, 2, false);
            this.vAward = (List<LiveBoxAward>)_is.Read(this.vAward, 3, false);
            this.mpExtend = (Dictionary<string, string>)_is.Read(this.mpExtend, 4, false);
        }

        /// <summary>
        /// 显示这个对象
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.iBoxStatus, "iBoxStatus");
            _ds.Display(this.tAuth, "tAuth");
            _ds.Display(this.vAward, "vAward");
            _ds.Display(this.mpExtend, "mpExtend");
        }

    }
}
