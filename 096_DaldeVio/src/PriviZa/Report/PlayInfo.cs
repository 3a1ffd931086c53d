using Wup.Jce;
using System.Collections.Generic;

namespace PriviZa.Report
{
    /// <summary>
    /// Defaults are CurrentProgress 300, Voice 1 and Frame 1. A message missing those tags keeps
    /// those numbers, while a missing PlayProgress stays 0.
    /// </summary>
    public class PlayInfo : JceStruct
    {
        public int CurrentProgress
        {
            get;
            set;
        } = 300;


        public int Voice
        {
            get;
            set;
        } = 1;


        public int PlayProgress
        {
            get;
            set;
        }

        public int Frame
        {
            get;
            set;
        } = 1;


        /// <summary>
        /// Same read-default rule as the other types; only the parameter names differ.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.CurrentProgress = _is.Read(this.CurrentProgress, 0, false);
            this.Voice = _is.Read(this.Voice, 1, false);
            this.PlayProgress = _is.Read(this.PlayProgress, 2, false);
            this.Frame = _is.Read(this.Frame, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.CurrentProgress, 0);
            _os.Write(this.Voice, 1);
            _os.Write(this.PlayProgress, 2);
            _os.Write(this.Frame, 3);
        }
    }
}
