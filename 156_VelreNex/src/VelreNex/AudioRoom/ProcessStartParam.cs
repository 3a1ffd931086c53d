/*
 * Start parameters made of a pipe name and a startup room id, both strings, serialized at tags 1
 * and 2. Display writes both by name into a StringBuilder through JceDisplayer at the caller's
 * indent level.
 */
using System.Text;
using Wup.Jce;

namespace VelreNex.AudioRoom
{
    /// <summary>
    /// udb向主播发送的进程启动参数
    /// 对应ksServerProt::hyudbproto.jce的ProcessStartParam
    /// </summary>
    public sealed class ProcessStartParam : JceStruct
    {
        /// <summary>
        /// Backing fields start empty, so the properties return non-null strings on a fresh
        /// instance.
        /// </summary>
        private string _pipeName = "";
        /// <summary>
        /// pipe名称
        /// </summary>
        public string pipeName
        {
            get
            {
                return _pipeName;
            }
            set
            {
                _pipeName = value;
            }
        }

        private string _startupRoomId = "";
        /// <summary>
        /// 初始进房的房间号
        /// </summary>
        public string startupRoomId
        {
            get
            {
                return _startupRoomId;
            }
            set
            {
                _startupRoomId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tags start at 1 and tag 0 is not used, so a peer defining this struct must use the
            // same tag numbers.
            _os.Write(pipeName, 1, false);
            _os.Write(startupRoomId, 2, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            pipeName = _is.Read(pipeName, 1, false);
            startupRoomId = _is.Read(startupRoomId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(pipeName, "pipeName");
            d.Display(startupRoomId, "startupRoomId");
        }
    }
}
