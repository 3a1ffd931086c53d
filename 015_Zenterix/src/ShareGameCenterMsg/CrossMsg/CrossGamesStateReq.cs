/*
 * Asks for the state of several games by sending their package names as one list under tag 0. A
 * read without tag 0 leaves the existing list in place.
 */
using Wup.Jce;
using System.Collections.Generic;

namespace ShareGameCenterMsg.CrossMsg
{ 
	public class CrossGamesStateReq : JceStruct
    {
		public List<string> vPackageNames { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            vPackageNames = (List<string>)_is.Read<List<string>>(vPackageNames, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vPackageNames, 0);
        }
	}
}
