/*
 * Carries one string, sMuteInfo, at tag 0 through Jce serialization and display. Nothing in this
 * type parses the string's contents.
 */
namespace ZENTERIX;

#nullable enable
using System;
using System.Text;
using Wup.Jce;

/// <summary>
/// Generated from @see VoiceMuteJsonInfo.jce
/// </summary>
[Serializable]
public sealed class VoiceMuteJsonInfo : JceStruct
{
    public string sMuteInfo
    {
        get
        {
            return _sMuteInfo;
        }
        set
        {
            _sMuteInfo = value;
        }
    }
    /// <summary>
    /// Empty by default, so WriteTo has a string to emit on a fresh instance.
    /// </summary>
    private string _sMuteInfo = "";
    
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.sMuteInfo, 0, true);
    }
    
    public override void ReadFrom(JceInputStream _is)
    {
        // The string read from tag 0 replaces the current value.
        sMuteInfo = _is.Read(sMuteInfo, 0, false);
    }
    
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(sMuteInfo, "sMuteInfo");
    }
}
