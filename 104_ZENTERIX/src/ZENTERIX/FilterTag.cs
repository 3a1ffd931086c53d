/*
 * Describes a filter tag as a flat Jce struct of ten fields, strings and ints, at tags 0 through
 * 9. There are no gaps in the numbering and no nested types. WriteTo and ReadFrom use the same tag
 * for each field, and Display prints them in that order.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Sealed Jce struct in which every member has a backing field with a default, so no member
    /// starts null.
    /// </summary>
    public sealed class FilterTag : JceStruct
    {
        /// <summary>
        /// Strings default to empty and ints to zero. ReadFrom passes these values in as the
        /// current values when a tag is not required.
        /// </summary>
        private string _sId = "";
        private string _sName = "";
        private string _sParentTagId = "";
        private int _iLBS = 0;
        private string _sAction = "";
        private int _iTime = 0;
        private string _sImage = "";
        private int _iType = 0;
        private int _iSubscription = 0;
        private int _iAddAnchor = 0;

        public string sId { get => _sId; set => _sId = value; }
        public string sName { get => _sName; set => _sName = value; }
        public string sParentTagId { get => _sParentTagId; set => _sParentTagId = value; }
        public int iLBS { get => _iLBS; set => _iLBS = value; }
        public string sAction { get => _sAction; set => _sAction = value; }
        public int iTime { get => _iTime; set => _iTime = value; }
        public string sImage { get => _sImage; set => _sImage = value; }
        public int iType { get => _iType; set => _iType = value; }
        public int iSubscription { get => _iSubscription; set => _iSubscription = value; }
        public int iAddAnchor { get => _iAddAnchor; set => _iAddAnchor = value; }

        /// <summary>
        /// Writes in tag order 0 to 9. Strings and ints alternate, and each goes through the
        /// overload for its C# type.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sId, 0, true);
            _os.Write(this.sName, 1, true);
            _os.Write(this.sParentTagId, 2, true);
            _os.Write(this.iLBS, 3);
            _os.Write(this.sAction, 4, true);
            _os.Write(this.iTime, 5);
            _os.Write(this.sImage, 6, true);
            _os.Write(this.iType, 7);
            _os.Write(this.iSubscription, 8);
            _os.Write(this.iAddAnchor, 9);
        }
        /// <summary>
        /// Reads follow the same ascending tag order as WriteTo, and every read is optional.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sId = _is.Read(this.sId, 0, false);
            this.sName = _is.Read(this.sName, 1, false);
            this.sParentTagId = _is.Read(this.sParentTagId, 2, false);
            this.iLBS = _is.Read(this.iLBS, 3, false);
            this.sAction = _is.Read(this.sAction, 4, false);
            this.iTime = _is.Read(this.iTime, 5, false);
            this.sImage = _is.Read(this.sImage, 6, false);
            this.iType = _is.Read(this.iType, 7, false);
            this.iSubscription = _is.Read(this.iSubscription, 8, false);
            this.iAddAnchor = _is.Read(this.iAddAnchor, 9, false);
        }
        /// <summary>
        /// Prints each field with its name at the given indent level, one call per field.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ceDisplayer = new JceDisplayer(_os, _level);
            _ceDisplayer.Display(this.sId, "sId");
            _ceDisplayer.Display(this.sName, "sName");
            _ceDisplayer.Display(this.sParentTagId, "sParentTagId");
            _ceDisplayer.Display(this.iLBS, "iLBS");
            _ceDisplayer.Display(this.sAction, "sAction");
            _ceDisplayer.Display(this.iTime, "iTime");
            _ceDisplayer.Display(this.sImage, "sImage");
            _ceDisplayer.Display(this.iType, "iType");
            _ceDisplayer.Display(this.iSubscription, "iSubscription");
            _ceDisplayer.Display(this.iAddAnchor, "iAddAnchor");
        }
    }
}
