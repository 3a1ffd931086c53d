/*
 * Groups resource items under one business type: an int at tag 0, a list of UniformResourceItem at
 * tag 1 and a list of string ids at tag 2. It is the element type of the vResource list in
 * GetResourceInfoByBizRsp.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class UniformResourceInfo : JceStruct
    {
        private int _iBizType = 0;

        public int iBizType
        {
            get { return _iBizType; }
            set { _iBizType = value; }
        }

        public List<UniformResourceItem> vItem { get; set; }
        public List<string> vDeletedId { get; set; }

        public UniformResourceInfo()
        {
        }

        /// <summary>
        /// Both lists go through the object overload of Write; they start null because the
        /// constructor sets nothing.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iBizType, 0);
            _os.Write((object)vItem, 1);
            _os.Write((object)vDeletedId, 2);
        }

        /// <summary>
        /// Every read is optional, and the generic Read results are cast back to their List types
        /// before assignment.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iBizType = _is.Read(iBizType, 0, false);
            this.vItem = (List<UniformResourceItem>)_is.Read<List<UniformResourceItem>>(vItem, 1, false);
            this.vDeletedId = (List<string>)_is.Read<List<string>>(vDeletedId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iBizType, "iBizType");
            _jd.Display<UniformResourceItem>(this.vItem, "vItem");
            _jd.Display<string>(this.vDeletedId, "vDeletedId");
        }
    }
}
