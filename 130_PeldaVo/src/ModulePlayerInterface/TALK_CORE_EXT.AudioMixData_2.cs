/*
 * Carries one audio stream's parameters as a Jce struct: a numeric user id, a stream name, a
 * push-or-pull flag and a nickname, written and read under tags 0 to 3 in that order. WriteTo,
 * ReadFrom and Display all walk the four properties in the same sequence, so adding a field means
 * giving it a new tag in all three.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ModulePlayerInterface
{
    /// <summary>
    /// 单路流
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public sealed class AudioStreamParam : Wup.Jce.JceStruct
    {
        private long _lUid = 0;

        /// <summary>
        /// UID值
        /// </summary>
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }

        /// <summary>
        /// 流名
        /// </summary>
        public string sStreamName
        {
            get
            {
                return _sStreamName;
            }
            set
            {
                _sStreamName = value;
            }
        }

        /// <summary>
        /// Defaults to true, so an instance built without setting this flag describes a push
        /// stream.
        /// </summary>
        private bool _isPusher = true;

        /// <summary>
        /// 推/拉流标志 true-推流,默认;false-拉流
        /// </summary>
        public bool isPusher
        {
            get
            {
                return _isPusher;
            }
            set
            {
                _isPusher = value;
            }
        }

        /// <summary>
        /// 推流添昵称
        /// </summary>
        public string sNick
        {
            get
            {
                return _sNick;
            }
            set
            {
                _sNick = value;
            }
        }

        /// <summary>
        /// The tag numbers here must match those in ReadFrom, and the two string fields use the
        /// overload that takes an extra false argument.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sStreamName, 1, false);
            _os.Write(isPusher, 2);
            _os.Write(sNick, 3, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sStreamName = _is.Read(sStreamName, 1, false);
            isPusher = _is.Read(isPusher, 2, false);
            sNick = _is.Read(sNick, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var _tmpJceDisplayer = new Wup.Jce.JceDisplayer(_os, _level);
            _tmpJceDisplayer.Display(lUid, "lUid");
            _tmpJceDisplayer.Display(sStreamName, "sStreamName");
            _tmpJceDisplayer.Display(isPusher, "isPusher");
            _tmpJceDisplayer.Display(sNick, "sNick");
        }

        /// <summary>
        /// Both string backing fields start as empty strings rather than null, so a fresh instance
        /// already has a string value for tags 1 and 3.
        /// </summary>
        private string _sStreamName = "";
        // lUid 和 sStreamName 都可以作为推流的唯一标志
        // 既可以设置 lUid 也可以设置 sStreamName

        private string _sNick = "";
    }
}
