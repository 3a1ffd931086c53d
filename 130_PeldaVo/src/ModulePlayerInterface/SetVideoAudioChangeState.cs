/*
 * Holds two bool flags for the Jce encoding, written under tags 0 and 1 and read back from the
 * same tags. Display prints them by name.
 */
using System.Text;
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class SetVideoAudioChangeState : JceStruct
    {
        /// <summary>
        /// Both flags start true. Since ReadFrom passes the current value, a new instance decoded
        /// from input that lacks tag 1 ends with bHasAudio still true.
        /// </summary>
        private bool _bHasVideo = true;

        private bool _bHasAudio = true;

        public bool bHasVideo
        {
            get
            {
                return this._bHasVideo;
            }
            set
            {
                this._bHasVideo = value;
            }
        }

        public bool bHasAudio
        {
            get
            {
                return this._bHasAudio;
            }
            set
            {
                this._bHasAudio = value;
            }
        }

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bHasVideo, 0);
            _os.Write(this.bHasAudio, 1);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            this.bHasVideo = _is.Read(this.bHasVideo, 0, false);
            this.bHasAudio = _is.Read(this.bHasAudio, 1, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.bHasVideo, "bHasVideo");
            _ds.Display(this.bHasAudio, "bHasAudio");
        }
    }
}
