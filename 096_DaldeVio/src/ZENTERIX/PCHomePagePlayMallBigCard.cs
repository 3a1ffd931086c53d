/*
 * Wraps a single list of sell modules as a Jce struct, written, read and displayed under tag 0.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// Struct: PCHomePagePlayMallBigCard
/// </summary>
public sealed class PCHomePagePlayMallBigCard : JceStruct {
    /// <summary>
    /// Starts null and stays null after ReadFrom when tag 0 is missing from the input.
    /// </summary>
    public List<global::PlayMallNewHome.PcSellModule> vModuleList { get; set; } = null;
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(vModuleList, 0);
    }

    public override void ReadFrom(JceInputStream _is) {
        vModuleList = (List<global::PlayMallNewHome.PcSellModule>)_is.Read(vModuleList, 0, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(vModuleList, "vModuleList");
    }
}
