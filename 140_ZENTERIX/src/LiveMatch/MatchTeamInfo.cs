/*
 * Holds one team's int id and four strings as a flat Jce struct with tags 0 to 4 and no nested
 * values. It is the value that MatchScheduleTeamInfo nests at its tag 2.
 */
using System.Text;
using Wup.Jce;
namespace LiveMatch
{
    /// <summary>
    /// All four strings start as "" and iId as 0, so a new instance has no null members.
    /// </summary>
    public sealed class MatchTeamInfo : Wup.Jce.JceStruct 
    {
        private int _iId;
        public int iId
        {
            get
            {
                return this._iId;
            }
            set
            {
                this._iId = value;
            }
        }
        private string _sName = "";
        public string sName
        {
            get
            {
                return this._sName;
            }
            set
            {
                this._sName = value;
            }
        }
        private string _sAvatar = "";
        public string sAvatar
        {
            get
            {
                return this._sAvatar;
            }
            set
            {
                this._sAvatar = value;
            }
        }
        private string _sIntroduce = "";
        public string sIntroduce
        {
            get
            {
                return this._sIntroduce;
            }
            set
            {
                this._sIntroduce = value;
            }
        }
        private string _sUrlVideo = "";
        public string sUrlVideo
        {
            get
            {
                return this._sUrlVideo;
            }
            set
            {
                this._sUrlVideo = value;
            }
        }
        /// <summary>
        /// Writes iId at tag 0, then the four strings at tags 1 to 4. ReadFrom must keep the same
        /// numbers for a round trip to land each string in its own field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(this._iId, 0);
            _os.Write(this._sName, 1, true);
            _os.Write(this._sAvatar, 2, true);
            _os.Write(this._sIntroduce, 3, true);
            _os.Write(this._sUrlVideo, 4, true);
        }
        
        /// <summary>
        /// Each read is optional and gets the current value as fallback, so a missing sName leaves
        /// "" on a fresh object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) 
        {
            this._iId = _is.Read(this._iId, 0, false);
            this._sName = _is.Read(this._sName, 1, false);
            this._sAvatar = _is.Read(this._sAvatar, 2, false);
            this._sIntroduce = _is.Read(this._sIntroduce, 3, false);
            this._sUrlVideo = _is.Read(this._sUrlVideo, 4, false);
        }
        
        public override void Display(StringBuilder _os
                                    ,int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._iId, "iId");
            _ds.Display(this._sName, "sName");
            _ds.Display(this._sAvatar, "sAvatar");
            _ds.Display(this._sIntroduce, "sIntroduce");
            _ds.Display(this._sUrlVideo, "sUrlVideo");
        }
    }
}
