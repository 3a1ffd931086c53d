using Wup.Jce;

namespace VelreNex.DraroRia
{
    public class ToShowLevelTips : JceStruct
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public long lUid { get; set; }//用户ID

        /// <summary>
        /// 当前显示的级别弹窗类型 1gametip；2 GuestTip 3lockTip; 4discoTip
        /// </summary>
        public int iType { get; set; }//当前显示的级别弹窗类型 1gametip；2 GuestTip 3lockTip; 4discoTip

        /// <summary>
        /// 弹窗的x坐标
        /// </summary>
        public double dPosX { get; set; }//窗口的x坐标

        /// <summary>
        /// 弹窗的y坐标
        /// </summary>
        public double dPoxY { get; set; }//窗口的y坐标

        /// <summary>
        /// Coordinates are doubles at tags 2 and 3; an absent tag reads as 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            iType = _is.Read(iType, 1, false);
            dPosX = _is.Read(dPosX, 2, false);
            dPoxY = _is.Read(dPoxY, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(iType, 1);
            _os.Write(dPosX, 2);
            // dPoxY holds the y coordinate despite its name.
            _os.Write(dPoxY,3);
        }
    }
}
