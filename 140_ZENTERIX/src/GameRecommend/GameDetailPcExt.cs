/*
 * Carries three long values and one int as a small nested Jce struct, the one GameDetailPc places
 * at its tag 17. WriteTo and ReadFrom use tags 0 to 3 in the same order. These numbers restart at
 * 0 inside the nested value, so they do not clash with the outer struct's tags.
 */
using System.Text;
using Wup.Jce;
namespace GameRecommend
{
    public sealed class GameDetailPcExt : Wup.Jce.JceStruct 
    {
        private long _pid;
        public long pid
        {
            get
            {
                return this._pid;
            }
            set
            {
                this._pid = value;
            }
        }
        private long _gid;
        public long gid
        {
            get
            {
                return this._gid;
            }
            set
            {
                this._gid = value;
            }
        }
        private long _channelId;
        public long channelId
        {
            get
            {
                return this._channelId;
            }
            set
            {
                this._channelId = value;
            }
        }
        private int _isSimulator;
        public int isSimulator
        {
            get
            {
                return this._isSimulator;
            }
            set
            {
                this._isSimulator = value;
            }
        }
        /// <summary>
        /// pid, gid and channelId go out through the long overload and isSimulator through the int
        /// one.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(this._pid, 0);
            _os.Write(this._gid, 1);
            _os.Write(this._channelId, 2);
            _os.Write(this._isSimulator, 3);
        }
        
        /// <summary>
        /// All four tags are optional on read. A missing one leaves the field at its current value,
        /// which is 0 on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) 
        {
            this._pid = _is.Read(this._pid, 0, false);
            this._gid = _is.Read(this._gid, 1, false);
            this._channelId = _is.Read(this._channelId, 2, false);
            this._isSimulator = _is.Read(this._isSimulator, 3, false);
        }
        
        public override void Display(StringBuilder _os
                                    ,int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._pid, "pid");
            _ds.Display(this._gid, "gid");
            _ds.Display(this._channelId, "channelId");
            _ds.Display(this._isSimulator, "isSimulator");
        }
    }
}
