/*
 * Response for VIP tag info, carried as a JCE struct. Strings for the logo URL and nickname are at
 * tags 0 and 1, the VipBarTagText and VipBarTagDecor lists at 2 and 3, a single button text at 4,
 * a NobleInfo at 5 and iVip at 6. WriteTo, ReadFrom and Display walk the fields in that same
 * order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetVipBarTagRsp : JceStruct
    {
        private string _sLogoUrl = "";
        public string sLogoUrl
        {
            get { return _sLogoUrl; }
            set { _sLogoUrl = value; }
        }
        private string _sNickName = "";
        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }
        //标签内文字信息
        public List<VipBarTagText> vTexts { get; set; } = default!;
        //标签几种装饰物信息(光圈、角标等)
        public List<VipBarTagDecor> vDecor { get; set; } = default!;
        //标签中按钮内容（确认操作/邀请房管等）
        public VipBarTagText tButtonText { get; set; } = default!;
        /// <summary>
        /// tNobleInfo, like the lists and tButtonText, is null until assigned, because default!
        /// does not construct it.
        /// </summary>
        public NobleInfo tNobleInfo { get; set; } = default!;
        private int _iVip;
        public int iVip
        {
            get { return _iVip; }
            set { _iVip = value; }
        }
        /// <summary>
        /// Lists and structs are written without the extra boolean argument, which only the string
        /// writes pass.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sLogoUrl, 0, true);
            _os.Write(sNickName, 1, true);
            _os.Write(vTexts, 2);
            _os.Write(vDecor, 3);
            _os.Write(tButtonText, 4);
            _os.Write(tNobleInfo, 5);
            _os.Write(iVip, 6);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            sLogoUrl = _is.Read(sLogoUrl, 0, false);
            sNickName = _is.Read(sNickName, 1, false);
            // List reads return a base type, so each is cast back to its concrete generic list
            // type.
            vTexts = (List<VipBarTagText>)_is.Read(vTexts, 2, false);
            vDecor = (List<VipBarTagDecor>)_is.Read(vDecor, 3, false);
            // tButtonText reuses VipBarTagText as one struct rather than a list, so it is cast to
            // the element type.
            tButtonText = (VipBarTagText)_is.Read(tButtonText, 4, false);
            tNobleInfo = (NobleInfo)_is.Read(tNobleInfo, 5, false);
            // iVip keeps its prior value if tag 6 is absent, and a new object starts at 0.
            iVip = _is.Read(iVip, 6, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sLogoUrl, "sLogoUrl");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(vTexts, "vTexts");
            _ds.Display(vDecor, "vDecor");
            _ds.Display(tButtonText, "tButtonText");
            _ds.Display(tNobleInfo, "tNobleInfo");
            _ds.Display(iVip, "iVip");
        }
    }
}
