/*
 * Describes a banner by two ints and a byte list, serialized as a JCE struct with iBannerUri,
 * iViewType and vData under tags 0, 1 and 2.
 */
using ZENTERIX;
using Wup.Jce;
using System.Text;
using System.Collections.Generic;

namespace ZENTERIX
{
    public sealed class CommEnterBanner : JceStruct
    {
        private int _iBannerUri;
        public int iBannerUri { get => _iBannerUri; set => _iBannerUri = value; }
        private int _iViewType;
        public int iViewType { get => _iViewType; set => _iViewType = value; }
        /// <summary>
        /// vData is an auto-property with no initial value, so it is null until it is set or read.
        /// </summary>
        public List<byte> vData { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iBannerUri, 0);
            _os.Write(iViewType, 1);
            _os.Write(vData, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iBannerUri = _is.Read(iBannerUri, 0, false);
            iViewType = _is.Read(iViewType, 1, false);
            // The list is read as optional tag 2, so when the tag is absent vData keeps its
            // current value.
            vData = (List<byte>)_is.Read<List<byte>>(vData, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _out = new Wup.Jce.JceDisplayer(_os, _level);
            _out.Display(iBannerUri, "iBannerUri");
            _out.Display(iViewType, "iViewType");
            _out.Display(vData, "vData");
        }
    }
}
