/*
 * Request to post a public chat message: the sender's UserId, two channel ids, the text, a display
 * mode, optional content and bullet styles, a list of mentioned users, and lPid. WriteTo and
 * ReadFrom carry the nine fields under Jce tags 0 to 8, with the mention list sent as a Jce list
 * of UidNickName. Display prints the first eight fields and labels the text "SpeakContent" instead
 * of its property name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    ///
    /// @Desc  : 发送公屏聊天消息
    ///
    public sealed class SendMessageReq : JceStruct
    {
        public UserId tUserId { get; set; }   //!< 用户ID,包含：1-唯一标识 2-LoginKey 3-临时登录标识TOKEN

        public long lTid { get { return _lTid; } set { _lTid = value; } }
        private long _lTid = 0L;     //!< 子频道ID

        public long lSid { get { return _lSid; } set { _lSid = value; } }
        private long _lSid = 0L;     //!< 直播间ID

        public String sContent { get { return _sContent; } set { _sContent = value; } }
        private String _sContent = "";   //!< 聊天内容

        public int iShowMode { get { return _iShowMode; } set { _iShowMode = value; } }
        private int _iShowMode = 0;  //!< 显示方式: 1: KBS频道漂屏, 2: 全区漂屏 3:KBS置顶 4:频道右下角漂屏 5:超级弹幕展示

        public ContentFormat tFormat { get; set; }    //!< 聊天内容样式,没有时置空

        public BulletFormat tBulletFormat { get; set; }   //!< 全区跑道漂屏内容样式，没有时置空

        /// <summary>
        /// The list is null until set. Its element type must stay UidNickName on both the writing
        /// and reading side of tag 7.
        /// </summary>
        public List<UidNickName> vAtSomeone { get; set; }    //!< @xxx  用户id & 昵称  & 昵称唯一编号

        /// <summary>
        /// lPid is an auto-property that starts at 0 and is written last, under tag 8.
        /// </summary>
        public long lPid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tUserId, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            _os.Write(sContent, 3, true);
            _os.Write(iShowMode, 4);
            _os.Write((JceStruct)tFormat, 5);
            _os.Write((JceStruct)tBulletFormat, 6);
            // The cast to object sends the list through Write's general overload, and ReadFrom
            // reads it back as a List<UidNickName> from the same tag.
            _os.Write((object)vAtSomeone, 7);
            _os.Write(lPid, 8);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tUserId = (UserId)_is.Read<UserId>(tUserId, 0, false);
            lTid = _is.Read(lTid, 1, false);
            lSid = _is.Read(lSid, 2, false);
            sContent = _is.Read(sContent, 3, false);
            iShowMode = _is.Read(iShowMode, 4, false);
            tFormat = (ContentFormat)_is.Read<ContentFormat>(tFormat, 5, false);
            tBulletFormat = (BulletFormat)_is.Read<BulletFormat>(tBulletFormat, 6, false);
            vAtSomeone = (List<UidNickName>)_is.Read<List<UidNickName>>(vAtSomeone, 7, false);
            lPid = _is.Read(lPid, 8, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
            // The label differs from the property name, so search Display output for SpeakContent,
            // not sContent.
            _ds.Display(this.sContent, "SpeakContent");
            _ds.Display(this.iShowMode, "iShowMode");
            _ds.Display(this.tFormat, "tFormat");
            _ds.Display(this.tBulletFormat, "tBulletFormat");
            _ds.Display<UidNickName>(this.vAtSomeone, "vAtSomeone");
        }
    }
}
