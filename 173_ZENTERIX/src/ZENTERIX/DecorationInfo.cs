/*
 * Carries two int codes and a raw byte list, serialized with Jce under tags 0, 1 and 2; WriteTo,
 * ReadFrom and Display walk the fields in that same order.
 */
namespace ZENTERIX
{
    using System.Text;
    using System.Collections.Generic;
    using System.Windows;
    using Wup.Jce;

    public sealed class DecorationInfo : JceStruct
    {
        private int _iAppId;
        private int _iViewType;

        public DecorationInfo()
        {
        }
        public int iAppId
        {
            get => _iAppId;
            set => _iAppId = value;
        }

        public int iViewType
        {
            get => _iViewType;
            set => _iViewType = value;
        }

        /// <summary>
        /// Has no initializer, so it is null on a new instance until it is assigned or filled by
        /// ReadFrom.
        /// </summary>
        public System.Collections.Generic.List<byte> vData { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iAppId, 0);
            _os.Write(iViewType, 1);
            _os.Write(vData, 2);
        }

        /// <summary>
        /// Each field is read as optional (false), with its current value passed in as the fallback
        /// for when the tag is absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iAppId = _is.Read(iAppId, 0, false);
            iViewType = _is.Read(iViewType, 1, false);
            vData = (System.Collections.Generic.List<byte>)_is.Read(vData, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(iAppId, "iAppId");
            d.Display(iViewType, "iViewType");
            d.Display(vData, "vData");
        }
    }
}
