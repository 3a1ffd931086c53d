/*
 * Carries only a package name, as a single string under tag 0, in both directions.
 */
using Wup.Jce;
using System;

namespace ShareGameCenterMsg.CrossMsg
{ 
	public class CrossGetGameRsp : JceStruct
    {
		public String sPackageName { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sPackageName = _is.Read(sPackageName, 0, false);	
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sPackageName, 0, true);
        }
	}
}
