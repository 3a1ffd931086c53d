/*
 * Response struct combining a nested GameCeterResponse at tag 0 with two int status codes at tags
 * 1 and 2. WriteTo, ReadFrom and Display all handle the fields in that order.
 */
using System.Text;
using Wup.Jce;
namespace GameRelease
{
    public sealed class GetGameReserveStatusRsp : JceStruct
    {
        public GameCeterResponse response
        {
            get; set;
        }
        /// <summary>
        /// Both status codes are plain ints with no range check. If unset, they are written as 0.
        /// If tag 1 or 2 is absent, ReadFrom leaves the current value in place.
        /// </summary>
        private int _GamePostStatus;
        public int GamePostStatus
        {
            get { return _GamePostStatus; }
            set { _GamePostStatus = value; }
        }
        private int _GameReserveStatus;
        public int GameReserveStatus
        {
            get { return _GameReserveStatus; }
            set { _GameReserveStatus = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.response, 0);
            _os.Write(this.GamePostStatus, 1);
            _os.Write(this.GameReserveStatus, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.response = (GameCeterResponse)_is.Read(this.response, 0, false);
            this.GamePostStatus = _is.Read(this.GamePostStatus, 1, false);
            this.GameReserveStatus = _is.Read(this.GameReserveStatus, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.response, "response");
            _ds.Display(this.GamePostStatus, "GamePostStatus");
            _ds.Display(this.GameReserveStatus, "GameReserveStatus");
        }
    }
}
