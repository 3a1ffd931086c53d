/*
 * Response carrying one list of UserDecoDetailInfo at tag 0, which WriteTo, ReadFrom and Display
 * all handle as a single field.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetUserDecoListRsp : JceStruct
    {
        /// <summary>
        /// The list is null until assigned or read, because default! does not create an empty list.
        /// </summary>
        public List<UserDecoDetailInfo> vDeco { get; set; } = default!;
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vDeco, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The read result is cast back to the concrete list type.
            vDeco = (List<UserDecoDetailInfo>)_is.Read(vDeco, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vDeco, "vDeco");
        }
    }
}
