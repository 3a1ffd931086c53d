/*
 * Describes a titled list of VodVideoInfo entries plus a context string, encoded and decoded
 * through Jce at tags 0, 1 and 2. The List import serves the tag 2 field. Reading and writing both
 * walk the tags in ascending order, and any tag change must be made on both sides.
 */
using System.Collections.Generic;

namespace VelreNex.WelriVo
{
    public sealed class ShowVodList : Wup.Jce.JceStruct
    {
        private string _sTitle = "";
        private string _sContext = "";
        private List<VodVideoInfo> _vVodVideoInfoList;

        public string sTitle
        {
            get { return _sTitle; }
            set { _sTitle = value; }
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sTitle = _is.Read(sTitle, 0, false);
            sContext = _is.Read(sContext, 1, false);
            // The list field starts as null, and that value is passed in. The returned result is
            // cast back to List<VodVideoInfo>.
            vVodVideoInfoList = 
                (List<VodVideoInfo>)_is.Read<List<VodVideoInfo>>(vVodVideoInfoList, 2, false);
        }

        public string sContext
        {
            get { return _sContext; }
            set { _sContext = value; }
        }

        public List<VodVideoInfo> vVodVideoInfoList
        {
            get { return _vVodVideoInfoList; }
            set { _vVodVideoInfoList = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Only this tag is written with true as the third argument. Every read, and the other
            // string writes, pass false.
            _os.Write(sTitle, 0, true);
            _os.Write(sContext, 1, false);
            // The cast to object selects the Write overload that takes object rather than a typed
            // one.
            _os.Write((object)vVodVideoInfoList, 2);
        }
    }
}
