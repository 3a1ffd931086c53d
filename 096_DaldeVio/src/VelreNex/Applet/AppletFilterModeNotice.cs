using System.Collections.Generic;
using Wup.Jce;
using System.Text.Json;

namespace VelreNex.Applet
{
    /// <summary>
    /// Filter settings for applet videos, with separate white and black lists keyed by string.
    /// </summary>
    public class AppletFilterModeNotice : Wup.Jce.JceStruct
    {
        public int iVideoFilterMode { get; set; }

        /// <summary>
        /// Defaults to true, so the black list is used unless the sender says otherwise.
        /// </summary>
        public bool bUseBlackList { get; set; } = true;

        /// <summary>
        /// Both lists are public fields that start empty, not null.
        /// </summary>
        public Dictionary<string, int> dictVideoExtIdWhiteList = new Dictionary<string, int>();

        public Dictionary<string, int> dictVideoExtIdBlackList = new Dictionary<string, int>();


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((int)iVideoFilterMode, 0);
            _os.Write((bool)bUseBlackList, 1);
            _os.Write(dictVideoExtIdWhiteList, 2);
            _os.Write(dictVideoExtIdBlackList, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reading keeps the current values for missing tags, so an empty message leaves mode
            // 0, black list on and empty dictionaries.
            iVideoFilterMode = (int)_is.Read((int)iVideoFilterMode, 0, false);
            bUseBlackList = (bool)_is.Read((bool)bUseBlackList, 1, false);
            dictVideoExtIdWhiteList = (System.Collections.Generic.Dictionary<string, int>)_is.Read(dictVideoExtIdWhiteList, 2, false);
            dictVideoExtIdBlackList = (System.Collections.Generic.Dictionary<string, int>)_is.Read(dictVideoExtIdBlackList, 3, false);
        }
    }
}
