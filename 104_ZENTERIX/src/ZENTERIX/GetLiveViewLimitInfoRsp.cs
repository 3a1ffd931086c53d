/*
 * Response struct wrapping a single LiveViewLimitInfo at tag 0; all its content lives in that
 * nested Jce type.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetLiveViewLimitInfoRsp : JceStruct
    {
        public LiveViewLimitInfo tLimitInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tLimitInfo, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Passes the current value in, which is null on a new instance, and casts the object
            // result back to LiveViewLimitInfo.
            this.tLimitInfo = (LiveViewLimitInfo)_is.Read(this.tLimitInfo, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ceDisplayer = new JceDisplayer(_os, _level);
            _ceDisplayer.Display<LiveViewLimitInfo>(this.tLimitInfo, "tLimitInfo");
        }
    }
}
