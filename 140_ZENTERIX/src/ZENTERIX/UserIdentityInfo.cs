/*
 * Carries two lists of DecorationInfo, written under Jce tags 0 and 1 and read back from the same
 * tags.
 */
namespace ZENTERIX {
using System.Text;
using System.Collections.Generic;


using Wup.Jce;

public sealed class UserIdentityInfo : JceStruct {
    /// <summary>
    /// Both lists start null, and no code here creates them; they hold values only after a setter
    /// or ReadFrom stores one.
    /// </summary>
    public List<DecorationInfo> vDecorationPrefix {get; set;}

    public List<DecorationInfo> vDecorationSuffix {get; set;}

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(this.vDecorationPrefix, 0);
        _os.Write(this.vDecorationSuffix, 1);
    }

    public override void ReadFrom(JceInputStream _is) {
        // The list cast is needed because Read returns a general type for container tags; the
        // current list is passed in for an absent tag.
        this.vDecorationPrefix = ( List<DecorationInfo>) _is.Read(this.vDecorationPrefix, 0, false);
        this.vDecorationSuffix = ( List<DecorationInfo>) _is.Read(this.vDecorationSuffix, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.vDecorationPrefix, "vDecorationPrefix");
        _ds.Display(this.vDecorationSuffix, "vDecorationSuffix");
    }
}
} // end of namespace ZENTERIX
