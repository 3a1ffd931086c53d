/*
 * Reports the state of the live process together with the active session id, how the session was
 * started, and the game id. The four values use tags 0, 1, 2 and 4, with tag 3 left unused.
 * WriteTo, ReadFrom and Display all walk them in that order.
 */
using System.Text;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    /// <summary>
    /// Live进程状态,收到Live通知进程启动，	自动加载开播界面
    /// </summary>
    public sealed class LiveState : JceStruct
    {
        /// <summary>
        /// 0:Live进程退出，1:Live进程启动
        /// </summary>
        private int _state = default(int);

        /// <summary>
        /// 0:Live进程退出，1:Live进程启动
        /// </summary>
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// 当前激活的场次Id,刷新与续播使用
        /// </summary>
        private long _liveId = default(long);

        /// <summary>
        /// 当前激活的场次Id,刷新与续播使用
        /// </summary>
        public long liveId
        {
            get { return _liveId; }
            set { _liveId = value; }
        }

        /// <summary>
        /// 0:新开播，1:刷新后，(续播了一场激活的开播，发送Live进程通知重启)
        /// </summary>
        private long _iSourceType = default(long);

        /// <summary>
        /// 0:新开播，1:刷新后，(续播了一场激活的开播，发送Live进程通知重启)
        /// </summary>
        public long iSourceType
        {
            get { return _iSourceType; }
            set { _iSourceType = value; }
        }

        /// <summary>
        /// 游戏id
        /// </summary>
        private long _iGameId = default(long);

        /// <summary>
        /// 游戏id
        /// </summary>
        public long iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }

        /// <summary>
        /// iGameId goes out under tag 4, not 3. The reader must use 4 as well, and a new field
        /// given tag 3 would not collide with it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.state, 0);
            _os.Write(this.liveId, 1);
            _os.Write(this.iSourceType, 2);
            _os.Write(this.iGameId, 4);
        }

        /// <summary>
        /// Each value is read back under the same tag it was written with, passing false as the
        /// third argument.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.state = (int)_is.Read(this.state, 0, false);
            this.liveId = (long)_is.Read(this.liveId, 1, false);
            this.iSourceType = (long)_is.Read(this.iSourceType, 2, false);
            this.iGameId = (long)_is.Read(this.iGameId, 4, false);
        }

        /// <summary>
        /// Prints the four values with their property names at the given indent level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.state, "state");
            _ds.Display(this.liveId, "liveId");
            _ds.Display(this.iSourceType, "iSourceType");
            _ds.Display(this.iGameId, "iGameId");
        }
    }
}
