/*
 * Holds a faith card: a name at tag 0 and a list of FaithPresenter entries at tag 1, written, read
 * and displayed in that order. ReadFrom keeps the current value for any tag that the input lacks.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    ///  信念卡
    /// </summary>
    public sealed class FaithInfo : JceStruct
    {
        /// <summary>
        ///  信念卡
        /// </summary>
        public string sFaithName
        {
            get
            {
                return _sFaithName;
            }
            set
            {
                _sFaithName = value;
            }
        }
        /// <summary>
        ///  信念卡
        /// </summary>
        public System.Collections.Generic.List<FaithPresenter> vPresenter { get; set; }
        /// <summary>
        /// The name goes first at tag 0 and the presenter list second at tag 1. The object cast
        /// picks the general Write overload for the list.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sFaithName, 0, true);
            _os.Write((object)vPresenter, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            sFaithName = _is.Read(sFaithName, 0, false);
            this.vPresenter = (List<FaithPresenter>)_is.Read(this.vPresenter, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(sFaithName, "sFaithName");
            _jd.Display(vPresenter, "vPresenter");
        }
        /// <summary>
        /// The empty-string start keeps sFaithName non-null. vPresenter has no initializer and
        /// stays null until it is set or read.
        /// </summary>
        string _sFaithName = "";
    }
}
