/*
 * Defines the prop catalogue messages. BeginPropList carries a map from integer key to PropItem at
 * tag 0 and a list of PropDetailsItem at tag 1. PropItem holds an id, a name and an image address,
 * while PropDetailsItem adds three price counts and three image paths. Each struct reads and
 * writes its fields under matching tags, and every field is optional on read.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class PropItem : JceStruct
    {
        public int iPropId { get; set; }

        public string sPropName { get; set; }

        public string sPropUrl { get; set; }

        /// <summary>
        /// These strings have no initializer, so a tag missing on read leaves them null on a new
        /// instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iPropId = _is.Read(iPropId, 0, false);
            sPropName = _is.Read(sPropName, 1, false);
            sPropUrl = _is.Read(sPropUrl, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iPropId, 0);
            _os.Write(sPropName, 1, true);
            _os.Write(sPropUrl, 2, true);
        }
    }


    public class BeginPropList : JceStruct
    {
        /// <summary>
        /// The key is an int, and nothing here ties it to PropItem.iPropId, so the two can differ.
        /// </summary>
        public Dictionary<int, PropItem> vProps { get; set; }

        //MM.PropDetailsListUtil.BeginPropListConstant.FIELD_VPROPS_DETAIL 字段
        public List<PropDetailsItem> vPropsDetails { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            vProps = (Dictionary<int, PropItem>)_is.Read(vProps, 0, false);
            // Both collections come back as untyped objects and are cast. A missing tag leaves the
            // property unchanged, which is null on a new instance.
            vPropsDetails = (List<PropDetailsItem>)_is.Read(vPropsDetails, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vProps, 0);
            _os.Write(vPropsDetails, 1);
        }
    }

    public class PropDetailsItem : JceStruct
    {
        public int iPropsId { get; set; }
        public string sPropsName { get; set; }
        /// <summary>
        /// The three price fields sit at tags 2 to 4 as plain ints, and a missing tag leaves them
        /// at zero.
        /// </summary>
        public int iPropsYb { get; set; } //平台币
        public int iPropsGreenBean { get; set; } //金豆
        public int iPropsWhiteBean { get; set; } //银豆
        public string sPropsPicGif { get; set; } //图片
        public string sIconUrl { get; set; } //小图片路径
        public string s108PicUrl { get; set; } //礼物图路径

        public override void ReadFrom(JceInputStream _is)
        {
            iPropsId = _is.Read(iPropsId, 0, false);
            sPropsName = _is.Read(sPropsName, 1, false);
            iPropsYb = _is.Read(iPropsYb, 2, false);
            iPropsGreenBean = _is.Read(iPropsGreenBean, 3, false);
            iPropsWhiteBean = _is.Read(iPropsWhiteBean, 4, false);
            sPropsPicGif = _is.Read(sPropsPicGif, 5, false);
            sIconUrl = _is.Read(sIconUrl, 6, false);
            s108PicUrl = _is.Read(s108PicUrl, 7, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iPropsId, 0);
            _os.Write(sPropsName, 1, true);
            _os.Write(iPropsYb, 2);
            _os.Write(iPropsGreenBean, 3);
            _os.Write(iPropsWhiteBean, 4);
            _os.Write(sPropsPicGif, 5, true);
            _os.Write(sIconUrl, 6, true);
            _os.Write(s108PicUrl, 7, true);
        }
    }
}
