/*
 * Holds one list of UserPackageItemInfo as Jce tag 0. Display prints it under its property name.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class QueryCardPackageRsp : JceStruct
    {
        /// <summary>
        /// This is the only field, so tag 0 carries the whole payload. It is null until read or
        /// set.
        /// </summary>
        public List<UserPackageItemInfo> vItemsInUsers { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(vItemsInUsers, 0);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        vItemsInUsers = (List<UserPackageItemInfo>) _is.Read(vItemsInUsers, 0, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(vItemsInUsers, "vItemsInUsers");
    }

    }
}
