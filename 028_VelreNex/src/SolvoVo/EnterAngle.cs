/*
 * Defines two JCE structs. AnglePresenterInfo holds one presenter's 64-bit id, nick and avatar.
 * EnterAngle nests a list of them at tag 0 alongside a play number at tag 1, so each list element
 * is encoded through AnglePresenterInfo's own WriteTo and decoded through its ReadFrom.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class AnglePresenterInfo : JceStruct
    {
        public long lPid { get; set; }
        public string sNick { get; set; }
        public string sAvatar { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            sAvatar = _is.Read(sAvatar, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sNick, 1);
            _os.Write(sAvatar, 2);
        }
    }

    public class EnterAngle : JceStruct
    {
        public List<AnglePresenterInfo> vPresenters { get; set; }
        /// <summary>
        /// Defaults to 3, and a decode keeps that value when tag 1 is absent.
        /// </summary>
        public int iPlayNumber { get; set; } = 3;

        public override void ReadFrom(JceInputStream _is)
        {
            vPresenters = _is.Read(vPresenters, 0, false);
            iPlayNumber = _is.Read(iPlayNumber, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vPresenters, 0);
            _os.Write(iPlayNumber, 1);
        }
    }

}
