/*
 * Request reporting a game download event: a user id struct, game and app ids, an action code, an
 * install name, activity and channel fields, a nested ExtBaseReq and a type code. The nested
 * structs are encoded through their own WriteTo and ReadFrom inside tags 0 and 11. Tags run 0 to 3
 * and then jump to 8 through 12, so field order does not give the numbers; they must match the
 * peer's schema.
 */
using System.Text;

using Wup.Jce;

namespace GameRelease
{
    // struct
    public sealed class GameDlEventReportReq : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Null until assigned. ReadFrom casts the decoded object to ZENTERIX.UserId, so a non-null
        /// object of another type at tag 0 throws InvalidCastException.
        /// </summary>
        public global::ZENTERIX.UserId tId { get; set; } = null;

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private int _gameId = default(int);

        /// <summary>
        /// This 32-bit id is separate from the 64-bit gameId inside extReq, and nothing here keeps
        /// the two equal.
        /// </summary>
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
        private int _action = default(int);

        public global::System.Int32 action
        {
            get
            {
                return this._action;
            }
            set
            {
                this._action = value;
            }
        }

        private string _installName = "";

        public global::System.String installName
        {
            get
            {
                return this._installName;
            }
            set
            {
                this._installName = value;
            }
        }

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private int _activityId = default(int);

        public global::System.Int32 activityId
        {
            get
            {
                return this._activityId;
            }
            set
            {
                this._activityId = value;
            }
        }

        private string _chId = "";

        public global::System.String chId
        {
            get
            {
                return this._chId;
            }
            set
            {
                this._chId = value;
            }
        }

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private int _appId = default(int);

        public global::System.Int32 appId
        {
            get
            {
                return this._appId;
            }
            set
            {
                this._appId = value;
            }
        }

        public global::GameRelease.ExtBaseReq extReq { get; set; } = null;

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private int _type = default(int);

        public global::System.Int32 type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
#region Serializer


        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.gameId, 1);
            _os.Write(this.action, 2);
            _os.Write(this.installName, 3, true);
            // Tag 8 follows tag 3 directly; this class writes no tags 4 to 7.
            _os.Write(this.activityId, 8);
            _os.Write(this.chId, 9, true);
            _os.Write(this.appId, 10);
            // extReq is written as a nested struct. ExtBaseReq's own tags 0 to 11 live inside this
            // tag and do not collide with this class's numbers.
            _os.Write(this.extReq, 11);
            _os.Write(this.type, 12);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.tId = (global::ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.gameId = _is.Read(this.gameId, 1, false);
            this.action = _is.Read(this.action, 2, false);
            this.installName = _is.Read(this.installName, 3, false);
            this.activityId = _is.Read(this.activityId, 8, false);
            this.chId = _is.Read(this.chId, 9, false);
            this.appId = _is.Read(this.appId, 10, false);
            // The decoded object is cast back to ExtBaseReq. If tag 11 is missing, extReq stays as
            // it was, which is null on a fresh instance.
            this.extReq = (global::GameRelease.ExtBaseReq)_is.Read(this.extReq, 11, false);
            this.type = _is.Read(this.type, 12, false);
        }


        /// <summary>
        /// Nested structs are shown through the same JceDisplayer, in the order WriteTo uses.
        /// </summary>
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer d = new global::Wup.Jce.JceDisplayer(_os, _level);
            d.Display(this.tId, "tId");
            d.Display(this.gameId, "gameId");
            d.Display(this.action, "action");
            d.Display(this.installName, "installName");
            d.Display(this.activityId, "activityId");
            d.Display(this.chId, "chId");
            d.Display(this.appId, "appId");
            d.Display(this.extReq, "extReq");
            d.Display(this.type, "type");
        }


#endregion
    }

}
