/*
 * Response body holding an int relation value under Jce tag 0 and a message string under tag 1.
 * Both are written, read and displayed in that order.
 */
#pragma warning disable CS0108
#pragma warning disable CS1591
#pragma warning disable CS1573
#pragma warning disable CS0419
#pragma warning disable CS1571
#pragma warning disable CS1587

namespace ZENTERIX
{
    /// <summary>
    ///对象定义
    /// </summary>
    /// 
    [global::System.Serializable]
    public sealed partial class ModRelationRsp : global::Wup.Jce.JceStruct
    {
        public int iNewRelation
        {
            get
            {
                return _iNewRelation;
            }
            set
            {
                _iNewRelation = value;
            }
        }
        private int _iNewRelation;
        public string sMessage
        {
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }
        /// <summary>
        /// Starts empty, so WriteTo does not pass null for tag 1 on an instance whose message was
        /// never assigned.
        /// </summary>
        private string _sMessage = "";
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iNewRelation, 0);
            // Like the other string writes in these structs, this one passes an extra true
            // argument that the int write at tag 0 does not.
            _os.Write(this.sMessage, 1, true);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.iNewRelation = _is.Read(this.iNewRelation, 0, false);
            this.sMessage = _is.Read(this.sMessage, 1, false);
        }
        
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            var _disp = new global::Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(iNewRelation, "iNewRelation");
            _disp.Display(sMessage, "sMessage");
        }
    }
}
