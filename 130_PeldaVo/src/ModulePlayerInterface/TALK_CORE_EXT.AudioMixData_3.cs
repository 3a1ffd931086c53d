/*
 * Describes a push or pull request for audio streams as a Jce struct: an app id, three long
 * identifiers for room, stream type and system field, and a list of AudioStreamParam entries.
 * Fields go out and come back under tags 0 to 4 in declaration order. The list at tag 4 nests the
 * per-stream structs, so one request can carry any number of streams.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace ModulePlayerInterface
{
    /// <summary>
    /// 推流拉流请求
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public sealed class AudioStreams : Wup.Jce.JceStruct
    {
        private int _iAppid = 0;

        /// <summary>
        /// 业务appid
        /// </summary>
        public int iAppid
        {
            get
            {
                return _iAppid;
            }
            set
            {
                _iAppid = value;
            }
        }

        private long _lPid = 0;

        /// <summary>
        /// 房间ID填写 audio_room_id
        /// </summary>
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }

        private long _lTid = 0;

        /// <summary>
        /// 推/拉流类型填写 chat_room_type
        /// </summary>
        public long lTid
        {
            get
            {
                return _lTid;
            }
            set
            {
                _lTid = value;
            }
        }

        /// <summary>
        /// Nothing in this class copies lPid into lSid, so a caller following the documented rule
        /// has to set both values.
        /// </summary>
        private long _lSid = 0;

        /// <summary>
        /// 系统字段和Pid填一样
        /// </summary>
        public long lSid
        {
            get
            {
                return _lSid;
            }
            set
            {
                _lSid = value;
            }
        }

        /// <summary>
        /// 流相关参数
        /// </summary>
        public List<AudioStreamParam> vInfos { get; set; } = null;

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iAppid, 0);
            _os.Write(lPid, 1);
            _os.Write(lTid, 2);
            _os.Write(lSid, 3);
            // Tag 4 holds the stream list, and each entry is an AudioStreamParam with its own tags
            // 0 to 3.
            _os.Write(vInfos, 4);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iAppid = _is.Read(iAppid, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lTid = _is.Read(lTid, 2, false);
            lSid = _is.Read(lSid, 3, false);
            // The current vInfos, which is null unless already set, is passed in with tag 4. The
            // returned object is cast to List<AudioStreamParam> before it replaces the field.
            vInfos = (List<AudioStreamParam>)_is.Read(vInfos, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var _tmpJceDisplayer = new Wup.Jce.JceDisplayer(_os, _level);
            _tmpJceDisplayer.Display(iAppid, "iAppid");
            _tmpJceDisplayer.Display(lPid, "lPid");
            _tmpJceDisplayer.Display(lTid, "lTid");
            _tmpJceDisplayer.Display(lSid, "lSid");
            _tmpJceDisplayer.Display(vInfos, "vInfos");
        }
    }
}
