/*
 * Pairs a task record with an action code, serializes them as JCE tags 0 and 1, reads them back by
 * the same tags and prints both through Display.
 */
namespace ZENTERIX;
using System.Text;
using Wup.Jce;

public sealed class FGUserSpecialTask : JceStruct
{
    private int _iActionType = default(int);

    public FGUserTaskInfo tTask { get; set; }

    public int iActionType
    {
        get
        {
            return this._iActionType;
        }
        set
        {
            this._iActionType = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        // The nested task goes first under tag 0; it is null until set or read.
        _os.Write((JceStruct) this.tTask, 0);
        _os.Write(this.iActionType, 1);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.tTask = (FGUserTaskInfo) _is.Read<FGUserTaskInfo>(this.tTask, 0, false);
        this.iActionType = _is.Read(this.iActionType, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display<FGUserTaskInfo>(this.tTask, "tTask");
        _ds.Display(this.iActionType, "iActionType");
    }
}
