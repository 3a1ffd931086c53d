/*
 * Carries one medal's name, icon and description as a tagged JCE struct using tags 0 to 2.
 * WriteTo, ReadFrom and Display all walk the fields in that same tag order.
 */
namespace ZENTERIX
{

    /// <summary>
    /// 勋章信息
    ///</summary>
    public sealed class PresenterHonor : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 勋章名字
        /// </summary>
        public string sName
        {
            get
            {
                return _sName;
            }
            set
            {
                _sName = value;
            }
        }
        /// <summary>
        /// All three strings start empty, so a new instance holds no null text before ReadFrom
        /// fills it.
        /// </summary>
        private string _sName = "";

        /// <summary>
        /// 勋章图标
        /// </summary>
        public string sIcon
        {
            get
            {
                return _sIcon;
            }
            set
            {
                _sIcon = value;
            }
        }
        private string _sIcon = "";

        /// <summary>
        /// 勋章说明
        /// </summary>
        public string sDescription
        {
            get
            {
                return _sDescription;
            }
            set
            {
                _sDescription = value;
            }
        }
        private string _sDescription = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // String fields are written with an extra true argument that the numeric fields in
            // these structs do not pass. A new string field should use the same call form.
            _os.Write(sName, 0, true);
            _os.Write(sIcon, 1, true);
            _os.Write(sDescription, 2, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // These reads are optional. If a tag is absent, the field keeps its current string,
            // which is empty on a fresh object.
            sName = _is.Read(sName, 0, false);
            sIcon = _is.Read(sIcon, 1, false);
            sDescription = _is.Read(sDescription, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(sName, "sName");
            _ds.Display(sIcon, "sIcon");
            _ds.Display(sDescription, "sDescription");
        }
    }
}
