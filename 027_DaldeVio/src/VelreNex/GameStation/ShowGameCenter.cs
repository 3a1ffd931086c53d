/*
 * Serializes one show/hide flag under JCE tag 0; reading passes the current value, true by
 * default, as the fallback for an absent tag.
 */
using Wup.Jce;

namespace VelreNex.GameStation
{
    public partial class ShowGameCenter : JceStruct
    {
        /// <summary>
        /// true是显示，false是隐藏
        /// </summary>
        public bool bShow { get; set; } = true;

        public override void ReadFrom(JceInputStream _is)
        {
            bShow = _is.Read(bShow, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bShow, 0);
        }
    }
}
