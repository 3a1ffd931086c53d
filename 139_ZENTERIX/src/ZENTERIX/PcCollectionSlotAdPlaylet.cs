using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 核心位
    /// </summary>
    public sealed class PcCollectionSlotAdPlaylet : JceStruct
    {
        /// <summary>
        /// 排期位置
        /// </summary>
        private string _slotCode = "";

        /// <summary>
        /// 是否AD数据
        /// </summary>
        private int _iAdFlag;

        /// <summary>
        /// 排期操作  1插入 2移除  3七十二变（待定）
        /// </summary>
        private int _iOperType;

        /// <summary>
        /// 存储最终插入数据的json  数组格式
        /// </summary>
        public List<byte> vData { get; set; }

        /// <summary>
        /// 排期位置
        /// </summary>
        public string slotCode
        {
            get => _slotCode;
            set => _slotCode = value;
        }

        /// <summary>
        /// 是否AD数据
        /// </summary>
        public int iAdFlag
        {
            get => _iAdFlag;
            set => _iAdFlag = value;
        }

        /// <summary>
        /// 排期操作  1插入 2移除  3七十二变（待定）
        /// </summary>
        public int iOperType
        {
            get => _iOperType;
            set => _iOperType = value;
        }

        /// <summary>
        /// vData goes out as a byte list at tag 3. It has no initializer, so it is null unless it
        /// is set or read.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(slotCode, 0, true);
            _os.Write(iAdFlag, 1);
            _os.Write(iOperType, 2);
            _os.Write(vData, 3);
        }

        /// <summary>
        /// Missing tags keep the current values, so iOperType stays 0 on a fresh instance, which is
        /// none of the listed operations 1 to 3.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            slotCode = _is.Read(slotCode, 0, false);
            iAdFlag = _is.Read(iAdFlag, 1, false);
            iOperType = _is.Read(iOperType, 2, false);
            vData = (List<byte>)_is.Read(vData, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var d = new JceDisplayer(_os, _level);
            d.Display(slotCode, "slotCode");
            d.Display(iAdFlag, "iAdFlag");
            d.Display(iOperType, "iOperType");
            d.Display(vData, "vData");
        }
    }
}
