/*
 * Carries the reply to a settings fetch, holding only the list of setting items at tag 0; WriteTo,
 * ReadFrom and Display each handle that one field. The list has no initializer and is null until
 * it is read or assigned.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class SettingFetchRsp : JceStruct
    {
        public List<UserSettingItem> vItems { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vItems, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vItems = (List<UserSettingItem>)_is.Read(vItems, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(vItems, "vItems");
        }
    }
}
