/*
 * Wraps a single long in a JCE struct: WriteTo sends it under tag 0, ReadFrom reads tag 0 back as
 * optional, and Display prints it by name as debug text.
 */
using Wup.Jce;

namespace AD
{
    /// <summary>小游戏推荐榜单元素ID返回</summary>
    public sealed class Element : JceStruct
    {
        #region
        private long _elementId;
        #endregion
        /// <summary>小游戏推荐榜单元素ID</summary>
        public long elementId
        {
            get => _elementId;
            set => _elementId = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(elementId, 0);
        }


        public override void ReadFrom(JceInputStream _is)
        {
            // Passing the current value means a missing tag 0 leaves elementId as it was, 0 on a
            // new instance.
            elementId = _is.Read(elementId, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(elementId, "elementId");
        }
    }

}
