/*
 * Request reporting a game event for a user: a nested UserId on tag 0, followed by three integer
 * fields on tags 1 to 3. WriteTo, ReadFrom and Display visit them in that order.
 */
using System.Text;

using Wup.Jce;

namespace GameRelease
{
    // struct
    public sealed class GameEventReportReq : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Named userId here but tId in GameDlEventReportReq and GetGameUpdateAllReq. All three
        /// hold the same ZENTERIX.UserId type at tag 0.
        /// </summary>
        public global::ZENTERIX.UserId userId { get; set; } = null;

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private int _gameId = default(int);

        public global::System.Int32 gameId
        {
            get
            {
                return this._gameId;
            }
            set
            {
                this._gameId = value;
            }
        }

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private int _clientType = default(int);

        public global::System.Int32 clientType
        {
            get
            {
                return this._clientType;
            }
            set
            {
                this._clientType = value;
            }
        }

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private int _eventType = default(int);

        /// <summary>
        /// The code gives this integer code no mapping. As with clientType, zero is the value of a
        /// field that was never set or was absent from the stream.
        /// </summary>
        public global::System.Int32 eventType
        {
            get
            {
                return this._eventType;
            }
            set
            {
                this._eventType = value;
            }
        }
#region Serializer


        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.userId, 0);
            _os.Write(this.gameId, 1);
            _os.Write(this.clientType, 2);
            _os.Write(this.eventType, 3);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            // The cast to ZENTERIX.UserId throws if tag 0 decodes to a different type. A missing
            // tag leaves the property null on a fresh instance.
            this.userId = (global::ZENTERIX.UserId)_is.Read(this.userId, 0, false);
            this.gameId = _is.Read(this.gameId, 1, false);
            this.clientType = _is.Read(this.clientType, 2, false);
            this.eventType = _is.Read(this.eventType, 3, false);
        }


        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer d = new global::Wup.Jce.JceDisplayer(_os, _level);
            d.Display(this.userId, "userId");
            d.Display(this.gameId, "gameId");
            d.Display(this.clientType, "clientType");
            d.Display(this.eventType, "eventType");
        }


#endregion
    }

}
