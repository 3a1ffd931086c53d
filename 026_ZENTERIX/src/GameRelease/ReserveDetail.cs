/*
 * JCE struct with an int id, two strings tip and field, and an int isRequired. They sit on tags 0
 * through 3 in that order for WriteTo, ReadFrom and Display.
 */
using System.Text;
using Wup.Jce;
namespace GameRelease
{
    public sealed class ReserveDetail : JceStruct
    {
        private int _id;
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _tip = "";
        public string tip
        {
            get { return _tip; }
            set { _tip = value; }
        }
        private string _field = "";
        public string field
        {
            get { return _field; }
            set { _field = value; }
        }
        /// <summary>
        /// isRequired is an int flag rather than a bool, and it has no bearing on how this struct
        /// is read: ReadFrom still reads all four tags as optional.
        /// </summary>
        private int _isRequired;
        public int isRequired
        {
            get { return _isRequired; }
            set { _isRequired = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // Example: id 3, empty tip and field, and isRequired 1 write tag 0 as 3, tags 1 and 2
            // as empty strings, and tag 3 as 1.
            _os.Write(this.id, 0);
            _os.Write(this.tip, 1, true);
            _os.Write(this.field, 2, true);
            _os.Write(this.isRequired, 3);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.id = _is.Read(this.id, 0, false);
            this.tip = _is.Read(this.tip, 1, false);
            this.field = _is.Read(this.field, 2, false);
            this.isRequired = _is.Read(this.isRequired, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.id, "id");
            _ds.Display(this.tip, "tip");
            _ds.Display(this.field, "field");
            _ds.Display(this.isRequired, "isRequired");
        }
    }
}
