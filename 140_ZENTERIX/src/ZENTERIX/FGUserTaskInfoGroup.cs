/*
 * Groups a list of task records under a name with an extra string map, serializes the three as JCE
 * tags 0, 1 and 2, and reads them back by the same tags.
 */
namespace ZENTERIX;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

public sealed class FGUserTaskInfoGroup : JceStruct
{
    private string _sGroupName = "";

    public List<FGUserTaskInfo> vInfo { get; set; }

    public string sGroupName
    {
        get
        {
            return this._sGroupName;
        }
        set
        {
            this._sGroupName = value;
        }
    }

    public Dictionary<string, string> mExtInfo { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
        // vInfo is cast to object so the general Write overload handles the list; it is null until
        // set or read.
        _os.Write((object) this.vInfo, 0);
        _os.Write(this.sGroupName, 1, true);
        _os.Write((System.Collections.IDictionary) this.mExtInfo, 2);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // The list of FGUserTaskInfo is rebuilt from tag 0, and the current list is kept if that
        // tag is absent.
        this.vInfo = (List<FGUserTaskInfo>) _is.Read<List<FGUserTaskInfo>>(this.vInfo, 0, false);
        this.sGroupName = _is.Read(this.sGroupName, 1, false);
        this.mExtInfo = (Dictionary<string, string>) _is.Read<Dictionary<string, string>>(this.mExtInfo, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display<FGUserTaskInfo>(this.vInfo, "vInfo");
        _ds.Display(this.sGroupName, "sGroupName");
        _ds.Display<string, string>(this.mExtInfo, "mExtInfo");
    }
}
