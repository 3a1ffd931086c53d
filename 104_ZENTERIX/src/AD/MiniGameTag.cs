/*
 * Pairs a tag name with an int id as a JCE struct. The name goes under tag 0 and the id under tag
 * 1, ReadFrom reads both as optional, and Display prints them in the same order.
 */
using Wup.Jce;

namespace AD
{
    /// <summary>小游戏标签</summary>
    public sealed class MiniGameTag : JceStruct
    {
        #region
        private string _sTagName = "";
        private int _iTagId;
        #endregion
        /// <summary>小游戏标签名字</summary>
        public string sTagName
        {
            get => _sTagName;
            set => _sTagName = value;
        }
        /// <summary>小游戏标签Id</summary>
        public int iTagId
        {
            get => _iTagId;
            set => _iTagId = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTagName, 0, true);
            _os.Write(iTagId, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sTagName = _is.Read(sTagName, 0, false);
            // If tag 1 is missing, iTagId keeps its prior value, which is 0 on a fresh instance.
            iTagId = _is.Read(iTagId, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(sTagName, "sTagName");
            _jd.Display(iTagId, "iTagId");
        }
    }

}
