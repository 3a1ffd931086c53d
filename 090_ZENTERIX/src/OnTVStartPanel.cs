/*
 * Holds an id, a list of strings, an int iRet with a string sErrMsg, and two lists of
 * OnTVItemConfig and OnTVItemBarrageConfig, under tags 0 to 5. The three list properties start
 * null, and the scalar fields start at zero or empty. iRet and sErrMsg sit at tags 2 and 3 between
 * the lists, not first.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVStartPanel : JceStruct
    {
        private long _lPid = 0;
        private int _iRet = 0;
        private string _sErrMsg = "";
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        public List<string> vSuggestTitle { get; set; }
        public int iRet
        {
            get { return _iRet; }
            set { _iRet = value; }
        }
        public string sErrMsg
        {
            get { return _sErrMsg; }
            set { _sErrMsg = value; }
        }
        /// <summary>
        /// Element layout comes from OnTVItemConfig and OnTVItemBarrageConfig, so changing their
        /// tags changes what these lists carry.
        /// </summary>
        public List<OnTVItemConfig> vItemConfig { get; set; }
        public List<OnTVItemBarrageConfig> vBarrageConfig { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(vSuggestTitle, 1);
            _os.Write(iRet, 2);
            _os.Write(sErrMsg, 3, false);
            _os.Write(vItemConfig, 4);
            _os.Write(vBarrageConfig, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            // List reads cast the generic result back to the concrete list type.
            vSuggestTitle = (List<string>)_is.Read<List<string>>(vSuggestTitle, 1, false);
            iRet = _is.Read(iRet, 2, false);
            sErrMsg = _is.Read(sErrMsg, 3, false);
            vItemConfig = (List<OnTVItemConfig>)_is.Read<List<OnTVItemConfig>>(vItemConfig, 4, false);
            vBarrageConfig = (List<OnTVItemBarrageConfig>)_is.Read<List<OnTVItemBarrageConfig>>(vBarrageConfig, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display<string>(vSuggestTitle, "vSuggestTitle");
            _ds.Display(iRet, "iRet");
            _ds.Display(sErrMsg, "sErrMsg");
            _ds.Display<OnTVItemConfig>(vItemConfig, "vItemConfig");
            _ds.Display<OnTVItemBarrageConfig>(vBarrageConfig, "vBarrageConfig");
        }
    }
}
