/*
 * Response body for a ban lookup that pairs a BanResponseHeader at tag 0 with a UserBanInfo at tag
 * 1. ReadFrom decodes both nested structs in tag order, and Display prints each under its name.
 */
using System.Text;
using Wup.Jce;
namespace RALVAZA
{
    public sealed class QueryBanInfoRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Neither nested struct has an initializer, so both stay null until they are set or read
        /// from a stream that carries their tag.
        /// </summary>
        public BanResponseHeader header
        {
            get;
            set;
        }
        public UserBanInfo userBanInfo
        {
            get;
            set;
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(header, 0);
            _os.Write(userBanInfo, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            header = (BanResponseHeader)_is.Read<BanResponseHeader>(header, 0, false);
            userBanInfo = (UserBanInfo)_is.Read<UserBanInfo>(userBanInfo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var displayer = new Wup.Jce.JceDisplayer(_os, _level);
            displayer.Display(header, "header");
            displayer.Display(userBanInfo, "userBanInfo");
        }
    }

}
