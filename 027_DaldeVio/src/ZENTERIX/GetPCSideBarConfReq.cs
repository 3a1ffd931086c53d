/*
 * Writes one UserId under tag 0 of a Jce stream, reads it back from that same tag, and prints it
 * labeled "tId" when displayed.
 */
using System.Text;
using System.Runtime.Remoting;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 左侧导航栏查询请求信息
    /// </summary>
    public  sealed class GetPCSideBarConfReq : Wup.Jce.JceStruct 
    {
        public UserId tId
        {
            get;
            set;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os) 
        {
            _os.Write(tId, 0);
        }


        public override void ReadFrom(Wup.Jce.JceInputStream _is) 
        {
            // The tag must match the one WriteTo uses; false marks it optional, and the current
            // tId is passed to Read as a template for the object to build.
            tId = (UserId) _is.Read(tId, 0, false);
        }


        public override void Display(StringBuilder _os, int _level) 
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(tId, "tId");
        }

    }
}
