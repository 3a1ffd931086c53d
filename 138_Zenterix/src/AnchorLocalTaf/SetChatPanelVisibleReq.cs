/*
 * Carries one integer, iShow, as a JCE struct: WriteTo puts it under tag 0, ReadFrom reads it back
 * from tag 0, and Display prints it by name into debug text.
 */
using System.Text;
using Wup.Jce;

namespace AnchorLocalTaf
{
    public sealed class SetChatPanelVisibleReq : JceStruct
    {
        int _iShow = 0;
        public int iShow
        {
            get { return _iShow; }
            set { _iShow = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iShow, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The read is optional, so if tag 0 is absent the current value is kept, which is 0 on
            // a new object.
            iShow = _is.Read(iShow, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iShow, "iShow");
        }
    }
}
