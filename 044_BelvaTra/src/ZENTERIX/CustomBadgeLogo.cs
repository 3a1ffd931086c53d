/*
 * Request and response messages for custom badge logos, encoded as Jce tagged fields: the request
 * holds a user identifier, the response a list of badge items, each under tag 0, which WriteTo and
 * ReadFrom must keep matching.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class CustomBadgeLogoReq : JceStruct
    {
        public UserId tUserId { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Tag 0 is read as optional (false), with the current value passed as the template for
            // the type.
            this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            var _bi = new JceDisplayer(_os, _level);
            _bi.Display(this.tUserId, "tUserId");
        }
    }

    public sealed class CustomBadgeLogoRsp : JceStruct
    {
        public List<CustomBadgeItem> vCustomBadgeItem { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)this.vCustomBadgeItem, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The list is read the same way, as optional tag 0, with the current value passed as
            // the template.
            this.vCustomBadgeItem = (List<CustomBadgeItem>)_is.Read<List<CustomBadgeItem>>(this.vCustomBadgeItem, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            var _bi = new JceDisplayer(_os, _level);
            _bi.Display(this.vCustomBadgeItem, "vCustomBadgeItem");
        }
    }
}
