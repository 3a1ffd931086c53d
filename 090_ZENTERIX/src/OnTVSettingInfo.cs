/*
 * Holds nine fields under tags 0 to 8: two strings, an award structure, a TVPrice list, a long id,
 * an award mode, an OnTVItemPackage list and two more ints. The tag order follows WriteTo, which
 * differs from the declaration order, so a field's tag number, not its position in the class,
 * fixes its place in the stream. OnTVGameInfo carries this struct at its tag 1.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVSettingInfo : JceStruct
    {
        private long _lPid;
        private int _iAwardMode;
        /// <summary>
        /// Only these two ints and the strings get explicit defaults; _lPid and _iAwardMode rely on
        /// the implicit zero, which is the same value.
        /// </summary>
        private int _iPartic = 0;
        private int _iPartic2 = 0;
        private string _sTitle = "";
        private string _sLogo = "";
        public string sTitle
        {
            get { return _sTitle; }
            set { _sTitle = value; }
        }
        public OnTVAwardItem tAward { get; set; }
        public List<TVPrice> vTVPrice { get; set; }
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        public string sLogo
        {
            get { return _sLogo; }
            set { _sLogo = value; }
        }
        public int iAwardMode
        {
            get { return _iAwardMode; }
            set { _iAwardMode = value; }
        }
        public List<OnTVItemPackage> vPack { get; set; }
        public int iPartic
        {
            get { return _iPartic; }
            set { _iPartic = value; }
        }
        public int iPartic2
        {
            get { return _iPartic2; }
            set { _iPartic2 = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTitle, 0, false);
            _os.Write(tAward, 1);
            _os.Write(vTVPrice, 2);
            _os.Write(lPid, 3);
            _os.Write(sLogo, 4, false);
            _os.Write(iAwardMode, 5);
            // vPack at tag 6 sits between iAwardMode and iPartic, so a new field needs an unused
            // tag such as 9; reusing any tag from 0 to 8 would collide with an existing field.
            _os.Write(vPack, 6);
            _os.Write(iPartic, 7);
            _os.Write(iPartic2, 8);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sTitle = _is.Read(sTitle, 0, false);
            tAward = _is.Read<OnTVAwardItem>(tAward, 1, false);
            // Both list reads cast the generic result back to the concrete list type and pass in
            // the current list, which is null on a fresh instance.
            vTVPrice = (List<TVPrice>)_is.Read<List<TVPrice>>(vTVPrice, 2, false);
            lPid = _is.Read(lPid, 3, false);
            sLogo = _is.Read(sLogo, 4, false);
            iAwardMode = _is.Read(iAwardMode, 5, false);
            vPack = (List<OnTVItemPackage>)_is.Read<List<OnTVItemPackage>>(vPack, 6, false);
            iPartic = _is.Read(iPartic, 7, false);
            iPartic2 = _is.Read(iPartic2, 8, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sTitle, "sTitle");
            _ds.Display<OnTVAwardItem>(tAward, "tAward");
            _ds.Display<TVPrice>(vTVPrice, "vTVPrice");
            _ds.Display(lPid, "lPid");
            _ds.Display(sLogo, "sLogo");
            _ds.Display(iAwardMode, "iAwardMode");
            _ds.Display<OnTVItemPackage>(vPack, "vPack");
            _ds.Display(iPartic, "iPartic");
            _ds.Display(iPartic2, "iPartic2");
        }
    }
}
