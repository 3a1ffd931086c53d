/*
 * Carries one user's ban record (identifiers, status, date strings, a note and type codes) and
 * encodes it in Jce tagged form. WriteTo and ReadFrom walk tags 0 through 7 in the same order,
 * from uid at tag 0 to unbanType at tag 7. Display lists the same fields by name. Changing a tag
 * on only one side would make reads land in the wrong properties.
 */
using System.Text;
using Wup.Jce;
namespace RALVAZA
{
    public sealed class UserBanInfo : Wup.Jce.JceStruct
    {
        private long _uid = 0L;
        public long uid
        {
            get
            {
                return _uid;
            }
            set
            {
                _uid = value;
            }
        }
        private int _status = 0;
        public int status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }
        /// <summary>
        /// Dates are kept as plain strings with no parsing or format check, so the text received is
        /// stored and written back unchanged.
        /// </summary>
        private string _banDate = "";
        public string banDate
        {
            get
            {
                return _banDate;
            }
            set
            {
                _banDate = value;
            }
        }
        private string _unbanDate = "";
        public string unbanDate
        {
            get
            {
                return _unbanDate;
            }
            set
            {
                _unbanDate = value;
            }
        }
        private string _note = "";
        public string note
        {
            get
            {
                return _note;
            }
            set
            {
                _note = value;
            }
        }
        private int _banType = 0;
        public int banType
        {
            get
            {
                return _banType;
            }
            set
            {
                _banType = value;
            }
        }
        private long _bid = 0L;
        public long bid
        {
            get
            {
                return _bid;
            }
            set
            {
                _bid = value;
            }
        }
        private int _unbanType = 0;
        public int unbanType
        {
            get
            {
                return _unbanType;
            }
            set
            {
                _unbanType = value;
            }
        }
        /// <summary>
        /// Integer and long fields use the two-argument Write, while the string fields at tags 2 to
        /// 4 use the overload that takes an extra false flag.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(uid, 0);
            _os.Write(status, 1);
            _os.Write(banDate, 2, false);
            _os.Write(unbanDate, 3, false);
            _os.Write(note, 4, false);
            _os.Write(banType, 5);
            _os.Write(bid, 6);
            _os.Write(unbanType, 7);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // All eight reads are optional. A stream holding only tags 0 and 1 fills uid and
            // status and leaves the remaining fields at their prior values, which are empty
            // strings and zeros on a new instance.
            uid = _is.Read(uid, 0, false);
            status = _is.Read(status, 1, false);
            banDate = _is.Read(banDate, 2, false);
            unbanDate = _is.Read(unbanDate, 3, false);
            note = _is.Read(note, 4, false);
            banType = _is.Read(banType, 5, false);
            bid = _is.Read(bid, 6, false);
            unbanType = _is.Read(unbanType, 7, false);
        }

        /// <summary>
        /// Fields print in tag order, so a dump lines up with the wire layout.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            var displayer = new Wup.Jce.JceDisplayer(_os, _level);
            displayer.Display(uid, "uid");
            displayer.Display(status, "status");
            displayer.Display(banDate, "banDate");
            displayer.Display(unbanDate, "unbanDate");
            displayer.Display(note, "note");
            displayer.Display(banType, "banType");
            displayer.Display(bid, "bid");
            displayer.Display(unbanType, "unbanType");
        }
    }
}
