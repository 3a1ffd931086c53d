/*
 * Bundles a FansInfo record at tag 0 with a badge name string at tag 1, in the same order for
 * write, read and display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    ///  粉丝团元数据
    /// </summary>
    public sealed class FansInfoDetail : JceStruct
    {
        /// <summary>
        ///  粉丝团元数据
        /// </summary>
        public FansInfo tInfo { get; set; }
        /// <summary>
        ///  粉丝团元数据
        /// </summary>
        public string sBadgeName
        {
            get
            {
                return _sBadgeName;
            }
            set
            {
                _sBadgeName = value;
            }
        }
        /// <summary>
        /// The JceStruct cast writes tInfo as a nested struct under tag 0. tInfo starts null,
        /// unlike sBadgeName, which starts empty.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tInfo, 0);
            _os.Write(sBadgeName, 1, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The current tInfo is passed to Read and the result is cast back to FansInfo. If tag
            // 0 is absent, the current value is kept.
            tInfo = (FansInfo)_is.Read(tInfo, 0, false);
            sBadgeName = _is.Read(sBadgeName, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(tInfo, "tInfo");
            _jd.Display(sBadgeName, "sBadgeName");
        }
        string _sBadgeName = "";
    }
}
