/*
 * Describes an H5 page request: a current game id, a URL and a refresh flag at tags 0, 1 and 2.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class EnterH5WebPage : JceStruct
    {
        /// <summary>
        /// Starts at -999999, and a message lacking tag 0 keeps that value after ReadFrom.
        /// </summary>
        public int CurGameId { get; set; } = -999999;
        public string H5Url { get; set; } = "";
        public bool NeedRefresh { get; set; } = false;  //是否强制刷新

        public override void ReadFrom(JceInputStream ins)
        {
            CurGameId = ins.Read(CurGameId, 0, false);
            H5Url = ins.Read(H5Url, 1, false);
            NeedRefresh = ins.Read(NeedRefresh, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(CurGameId, 0);
            ous.Write(H5Url, 1);
            ous.Write(NeedRefresh, 2);
        }
    }
}
