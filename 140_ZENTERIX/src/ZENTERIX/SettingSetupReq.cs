/*
 * Builds a request that saves setting items for a user: the user ID at tag 0 and the item list at
 * tag 1, written and read in that tag order and printed by Display.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// Setting通用模块
    /// </summary>
    public sealed class SettingSetupReq : JceStruct
    {
        public UserId tId { get; set; } //ID

        public List<UserSettingItem> vItems { get; set; } //配置项

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(vItems, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            // The cast restores the list type; with no tag 1 in the input, the current list is
            // kept, and that list may be null.
            vItems = (List<UserSettingItem>)_is.Read(vItems, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(vItems, "vItems");
        }
    }
}
