/*
 * Defines the wire structs for asking for recommended presenters: a request with a user id and a
 * game id, a response holding a list of entries, and the entry itself with pid, nickname, avatar
 * and room score. Each struct writes its fields by numeric tag in WriteTo and restores them from
 * the same tags in ReadFrom, so both ends must agree on every tag number. Display prints the
 * fields through JceDisplayer for readable logs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace VOCO
{

    /// <summary>
    /// 获取推荐主播请求结构
    /// </summary>
    [Serializable]
    public sealed class GetRecommendPresenterListReq : Wup.Jce.JceStruct
    {

        /// <summary>
        /// 用户ID
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }

        /// <summary>
        /// 游戏ID
        /// </summary>
        private int _iGameId;
        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }
        /// <summary>
        /// 将输出流
        /// </summary>

        public override void WriteTo(JceOutputStream _os)
        {
            // The user id goes under tag 0 and the game id under tag 1. ReadFrom uses the same
            // tags, so renumbering only one side breaks decoding.
            _os.Write(tId, 0);
            _os.Write(iGameId, 1);
        }

        /// <summary>
        /// 读取输入流
        /// </summary>

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read receives the current value as its template and fallback. Because the
            // required flag is false, a missing tag leaves the field unchanged; for example,
            // iGameId stays 0 on a fresh object.
            tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
            iGameId = _is.Read(iGameId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(iGameId, "iGameId");
        }
    }

    /// <summary>
    /// 获取推荐主播响应结构
    /// </summary>
    [Serializable]
    public sealed class GetRecommendPresenterListRsp : Wup.Jce.JceStruct
    {

        /// <summary>
        /// 推荐列表
        /// </summary>
        public List<RecommendPresenterInfo> vRecommendList { get; set; }

        /// <summary>
        /// 将输出流
        /// </summary>

        public override void WriteTo(JceOutputStream _os)
        {
            // The whole list goes under tag 0, and each element is encoded by
            // RecommendPresenterInfo's own WriteTo.
            _os.Write(vRecommendList, 0);
        }

        /// <summary>
        /// 读取输入流
        /// </summary>

        public override void ReadFrom(JceInputStream _is)
        {
            // The current list is passed as the template for the element type. The result is cast
            // back to List<RecommendPresenterInfo> because this Read call is not typed to the
            // list.
            vRecommendList = (List<RecommendPresenterInfo>)_is.Read(vRecommendList, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(vRecommendList, "vRecommendList");
        }
    }

    /// <summary>
    /// 推荐主播信息
    /// </summary>
    [Serializable]
    public sealed class RecommendPresenterInfo : Wup.Jce.JceStruct
    {

        /// <summary>
        /// 主播pid
        /// </summary>
        private long _lPid;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        /// <summary>
        /// 主播昵称
        /// </summary>
        private string _sNickName = "";
        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }
        /// <summary>
        /// 主播头像
        /// </summary>
        private string _sAvatar = "";
        public string sAvatar
        {
            get { return _sAvatar; }
            set { _sAvatar = value; }
        }
        /// <summary>
        /// 房间热度，用于排序
        /// </summary>
        private long _lRoomScore;
        public long lRoomScore
        {
            get { return _lRoomScore; }
            set { _lRoomScore = value; }
        }
        /// <summary>
        /// 将输出流
        /// </summary>

        public override void WriteTo(JceOutputStream _os)
        {
            // Tags run from 0 to 3 in declaration order and must match ReadFrom below. The two
            // strings take the extra true argument, while the two longs do not.
            _os.Write(lPid, 0);
            _os.Write(sNickName, 1, true);
            _os.Write(sAvatar, 2, true);
            _os.Write(lRoomScore, 3);
        }

        /// <summary>
        /// 读取输入流
        /// </summary>

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            sNickName = _is.Read(sNickName, 1, false);
            sAvatar = _is.Read(sAvatar, 2, false);
            lRoomScore = _is.Read(lRoomScore, 3, false);
        }

        /// <summary>
        /// Display prints the four fields in tag order under their property names, indented by
        /// _level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(sAvatar, "sAvatar");
            _ds.Display(lRoomScore, "lRoomScore");
        }
    }
}
