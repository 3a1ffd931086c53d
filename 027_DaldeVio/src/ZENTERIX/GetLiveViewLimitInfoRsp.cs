/*
 * Response wrapping one LiveViewLimitInfo at tag 0, which is written, read and displayed as a
 * single field.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetLiveViewLimitInfoRsp : JceStruct
    {
        /// <summary>
        /// Null until assigned or read.
        /// </summary>
        public LiveViewLimitInfo tLimitInfo { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tLimitInfo, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tLimitInfo = _is.Read<LiveViewLimitInfo>(this.tLimitInfo, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.tLimitInfo, "tLimitInfo");
        }
    }
}
