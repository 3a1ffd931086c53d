/*
 * Holds a 32-bit game id, a game name and a 32-bit list type under tags 0, 1 and 2.
 */
using System;
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class EnterLives : JceStruct
    {
        public Int32 iGameId { get; set; }
        /// <summary>
        /// sGameName has no default and starts as null, unlike the empty-string defaults used in
        /// other structs here.
        /// </summary>
        public string sGameName { get; set; }
        public Int32 iListType { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iGameId = _is.Read(iGameId, 0, false);
            sGameName = _is.Read(sGameName, 1, false);
            iListType = _is.Read(iListType, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iGameId, 0);
            _os.Write(sGameName, 1);
            _os.Write(iListType, 2);
        }
    }
}
