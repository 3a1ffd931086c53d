/*
 * The Jce-serializable root of the game nav configuration: one list of GameGroup entries at tag 0,
 * written and read back with that same tag.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace Zenterix.NavContainer.NavCfg
{
    public sealed class NavViewCfg : JceStruct
    {    
        /// <summary>
        /// Has no initializer, so vGroupList is null until it is assigned or read.
        /// </summary>
        public List<GameGroup> vGroupList { get; set; } 

        public override void WriteTo(JceOutputStream _os)
        {
          _os.Write((object)vGroupList, 0);  
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The returned object is cast to List<GameGroup>, and the tag must stay 0 to match
            // WriteTo.
            this.vGroupList = (List<GameGroup>)_is.Read(this.vGroupList, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vGroupList, "vGroupList");
        }
    } 
}
