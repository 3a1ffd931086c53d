/*
 * Carries an int mode, a bool that starts true and two string-to-int dictionaries, serialized at
 * tags 0 through 3. Both methods use the same tag order, so a reader and a writer built from this
 * class stay compatible.
 */
using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Applet
{
    public class AppletFilterModeNotice : JceStruct
    {
        public int iVideoFilterMode 
        { get; set; }
        /// <summary>
        /// Starts true, so an instance built locally and sent without changes carries true at tag
        /// 1.
        /// </summary>
        public bool bUseBlackList { get; set; } = true;
        /// <summary>
        /// Both dictionaries start empty rather than null, so WriteTo has a map to serialize before
        /// any read or assignment.
        /// </summary>
        public Dictionary<string, int> dictVideoExtIdWhiteList = new Dictionary<string,int>();
        public Dictionary<string, int> dictVideoExtIdBlackList = new Dictionary<string,int>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iVideoFilterMode, 0);
            _os.Write(bUseBlackList, 1);
            // The cast to IDictionary selects the map overload of Write rather than the general
            // object one.
            _os.Write((IDictionary)dictVideoExtIdWhiteList, 2);
            _os.Write((IDictionary)dictVideoExtIdBlackList, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iVideoFilterMode = _is.Read(iVideoFilterMode, 0, false);
            bUseBlackList = _is.Read(bUseBlackList, 1, false);
            // The current dictionary is handed to Read, and the returned object is cast back to
            // the concrete dictionary type.
            dictVideoExtIdWhiteList = (Dictionary<string, int>)_is.Read(dictVideoExtIdWhiteList, 2, false);
            dictVideoExtIdBlackList = (Dictionary<string, int>)_is.Read(dictVideoExtIdBlackList, 3, false);
        }
    }
}
