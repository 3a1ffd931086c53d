using Wup.Jce;

namespace Zenterix.CloudGame.ViewModel.Model
{
    /// <summary>
    /// The report provinces of the start answer. Tags follow the members' order.
    /// </summary>
    public class GameExtraInfo : JceStruct
    {
        public string user_province { get; set; } = "";
        public string proxy_province { get; set; } = "";
        public string cloud_province { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.user_province = _is.Read(this.user_province, 0, false);
            this.proxy_province = _is.Read(this.proxy_province, 1, false);
            this.cloud_province = _is.Read(this.cloud_province, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.user_province, 0, false);
            _os.Write(this.proxy_province, 1, false);
            _os.Write(this.cloud_province, 2, false);
        }
    }
}
