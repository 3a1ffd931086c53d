/*
 * Stores one game's int id, full name, image URL and skip URL as a Jce struct at tags 0 through 3.
 * WriteTo, ReadFrom and Display follow the same tag order.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GameFixInfo : JceStruct
    {
        /// <summary>
        /// The id is an int at tag 0; the three strings follow at tags 1 to 3 and default to empty.
        /// </summary>
        private int _iGameId = 0;
        private string _sGameFullName = "";
        private string _sImageUrl = "";
        private string _sSkipUrl = "";

        public int iGameId { get => _iGameId; set => _iGameId = value; }
        public string sGameFullName { get => _sGameFullName; set => _sGameFullName = value; }
        public string sImageUrl { get => _sImageUrl; set => _sImageUrl = value; }
        public string sSkipUrl { get => _sSkipUrl; set => _sSkipUrl = value; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iGameId, 0);
            _os.Write(this.sGameFullName, 1, true);
            _os.Write(this.sImageUrl, 2, true);
            _os.Write(this.sSkipUrl, 3, true);
        }
        /// <summary>
        /// All four reads are optional and pass the current values in. A new instance therefore
        /// starts from zero and empty strings.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iGameId = _is.Read(this.iGameId, 0, false);
            this.sGameFullName = _is.Read(this.sGameFullName, 1, false);
            this.sImageUrl = _is.Read(this.sImageUrl, 2, false);
            this.sSkipUrl = _is.Read(this.sSkipUrl, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ceDisplayer = new JceDisplayer(_os, _level);
            _ceDisplayer.Display(this.iGameId, "iGameId");
            _ceDisplayer.Display(this.sGameFullName, "sGameFullName");
            _ceDisplayer.Display(this.sImageUrl, "sImageUrl");
            _ceDisplayer.Display(this.sSkipUrl, "sSkipUrl");
        }
    }
}
