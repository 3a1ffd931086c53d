/*
 * Carries a list of PCSideBarConf entries as the reply, writing and reading the whole list as tag
 * 0 and printing it labeled "vSideBarConf".
 */
using System.Collections.Generic;
using System.Text;
using System.Runtime.Remoting;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    ///回包
    /// </summary>
    public  sealed class GetPCSideBarConfRsp : Wup.Jce.JceStruct 
    {
        public List<PCSideBarConf> vSideBarConf
        {
            get;
            set;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os) 
        {
            _os.Write(vSideBarConf, 0);
        }


        public override void ReadFrom(Wup.Jce.JceInputStream _is) 
        {
            // Tag 0 must match WriteTo; the current list is handed to Read as a type template and
            // the result is cast back, with false making the tag optional.
            vSideBarConf = (List<PCSideBarConf>) _is.Read(vSideBarConf, 0, false);
        }


        public override void Display(StringBuilder _os, int _level) 
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(vSideBarConf, "vSideBarConf");
        }

    }
}
