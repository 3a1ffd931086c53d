/*
 * Holds four start parameters and carries them through the Jce format. WriteTo emits each property
 * under a fixed tag from 0 to 3, ReadFrom reads those same tags back, and Display prints each
 * value by name. The tag numbers must stay identical in WriteTo and ReadFrom, and must match
 * whatever peer reads the data.
 */
using System.Text;
using Wup.Jce;

namespace QuaviLix
{
    /// <summary>
    /// 启动参数
    /// </summary>
    public sealed class StartArgs : JceStruct
    {
        /// <summary>
        /// 播放URL地址
        /// </summary>
        public string sUrl
        {
            get
            {
                return _sUrl;
            }
            set
            {
                _sUrl = value;
            }
        }

        /// <summary>
        /// 播放模式
        /// </summary>
        public int iType
        {
            get
            {
                return _iType;
            }
            set
            {
                _iType = value;
            }
        }

        /// <summary>
        /// 播放音量
        /// </summary>
        public int iVolume
        {
            get
            {
                return _iVolume;
            }
            set
            {
                _iVolume = value;
            }
        }

        /// <summary>
        /// 播放器类型
        /// </summary>
        public int iHyAudioClientType
        {
            get
            {
                return _iHyAudioClientType;
            }
            set
            {
                _iHyAudioClientType = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tag order is 0 to 3. Changing a tag here without changing it in ReadFrom breaks
            // round-tripping.
            _os.Write(sUrl, 0, false);
            _os.Write(iType, 1);
            _os.Write(iVolume, 2);
            _os.Write(iHyAudioClientType, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current property value as its fallback, with false for the
            // required flag. A tag missing from the stream therefore leaves that property
            // unchanged.
            sUrl = _is.Read(sUrl, 0, false);
            iType = _is.Read(iType, 1, false);
            iVolume = _is.Read(iVolume, 2, false);
            iHyAudioClientType = _is.Read(iHyAudioClientType, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // The field names given here are only display labels and have no effect on
            // serialization.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sUrl, "sUrl");
            _ds.Display(iType, "iType");
            _ds.Display(iVolume, "iVolume");
            _ds.Display(iHyAudioClientType, "iHyAudioClientType");
        }

        /// <summary>
        /// These initial values are what a new instance writes, and what ReadFrom keeps for absent
        /// tags.
        /// </summary>
        private string _sUrl = "";
        private int _iType = 0;
        private int _iVolume = 0;
        private int _iHyAudioClientType = 0;
    }
}
