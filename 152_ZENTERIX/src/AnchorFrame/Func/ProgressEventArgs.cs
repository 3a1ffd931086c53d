using System;

namespace Zenterix.AnchorFrame.Func
{
    /// <summary>
    /// Progress event arguments
    /// </summary>
    public class ProgressEventArgs : System.EventArgs
    {
        /// <summary>
        /// double type Progress value
        /// </summary>
        public double PValue { get; set; }
        /// <summary>
        /// Main prompt information
        /// </summary>
        public String MainTip { get; set; } = "";
        /// <summary>
        /// Download prompt information
        /// </summary>
        public String DownLoadTip { get; set; } = "";
    }
}
