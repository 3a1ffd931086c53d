/*
 * Groups a list of FGUserTaskInfo entries with a name, a context map, an FGTaskGroupDescInfo and
 * an id, on Jce tags 0 to 4. Here the list comes first at tag 0, while FGPeriodTaskGroupInfo puts
 * its name at tag 0. The two types therefore do not share a wire layout even though their fields
 * overlap, and data written as one cannot be read as the other.
 */
namespace ZENTERIX
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;
}
namespace ZENTERIX
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class FGPresenterTaskInfoGroup : JceStruct
    {
        private string _sGroupName = "";
        private int _iGroupId;

        /// <summary>
        /// The list, the map and the description have no initializer and stay null until they are
        /// set or filled by ReadFrom; only sGroupName starts as an empty string.
        /// </summary>
        public List<FGUserTaskInfo> vInfo { get; set; }

        public string sGroupName
        {
            get => this._sGroupName;
            set => this._sGroupName = value;
        }

        public Dictionary<string, string> mpContext { get; set; }

        public FGTaskGroupDescInfo tGroupDesc { get; set; }

        public int iGroupId
        {
            get => this._iGroupId;
            set => this._iGroupId = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)this.vInfo, 0);
            _os.Write(this.sGroupName, 1, true);
            _os.Write((IDictionary)this.mpContext, 2);
            _os.Write((JceStruct)this.tGroupDesc, 3);
            _os.Write(this.iGroupId, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vInfo = (List<FGUserTaskInfo>)_is.Read<List<FGUserTaskInfo>>(this.vInfo, 0, false);
            this.sGroupName = _is.Read(this.sGroupName, 1, false);
            this.mpContext = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.mpContext, 2, false);
            this.tGroupDesc = (FGTaskGroupDescInfo)_is.Read<FGTaskGroupDescInfo>(this.tGroupDesc, 3, false);
            this.iGroupId = _is.Read(this.iGroupId, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display<FGUserTaskInfo>(this.vInfo, nameof(vInfo));
            // The name is labelled with a literal rather than nameof, which prints the same text.
            jceDisplayer.Display(this.sGroupName, "sGroupName");
            jceDisplayer.Display<string, string>(this.mpContext, nameof(mpContext));
            jceDisplayer.Display<FGTaskGroupDescInfo>(this.tGroupDesc, nameof(tGroupDesc));
            jceDisplayer.Display(this.iGroupId, nameof(iGroupId));
        }
    }
}
