/*
 * JCE struct holding two long ids, a valid-date long, a name string and five int fields for level,
 * pet, status, type and remaining days. The fields sit under tags 0 to 8 in declaration order, and
 * WriteTo and ReadFrom use the same numbering.
 */
namespace VelreNex.Applet
{
    /*
        用户贵族信息类
    */ 
    public class UserNobleInfo : Wup.Jce.JceStruct
    {
        #region 结构体成员变量声明
        public long lUid { get; set; }

        public long lPid { get; set; }

        public long lValidDate { get; set; }

        public string sNobleName { get; set; } = "";

        public int iNobleLevel { get; set; }

        public int iNoblePet { get; set; }

        public int iNobleStatus { get; set; }

        public int iNobleType { get; set; }

        public int iRemainDays { get; set; }

        #endregion

        #region 序列化/反序列化
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.lValidDate, 2);
            _os.Write(this.sNobleName, 3, true);
            _os.Write(this.iNobleLevel, 4);
            _os.Write(this.iNoblePet, 5);
            _os.Write(this.iNobleStatus, 6);
            _os.Write(this.iNobleType, 7);
            _os.Write(this.iRemainDays, 8);
        }

        /// <summary>
        /// Each tag is read as optional, and a missing tag leaves its property unchanged. Reading
        /// into a reused instance can therefore carry over values from an earlier read.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lValidDate = _is.Read(lValidDate, 2, false);
            sNobleName = _is.Read(sNobleName, 3, false);
            iNobleLevel = _is.Read(iNobleLevel, 4, false);
            iNoblePet = _is.Read(iNoblePet, 5, false);
            iNobleStatus = _is.Read(iNobleStatus, 6, false);
            iNobleType = _is.Read(iNobleType, 7, false);
            iRemainDays = _is.Read(iRemainDays, 8, false);
        }
        #endregion

        public UserNobleInfo() { }
    }
}
