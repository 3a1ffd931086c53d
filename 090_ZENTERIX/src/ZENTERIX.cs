/*
 * Declares a family of serializable message structs: configuration for barrage, title and panel
 * display, barrage list requests and replies, notices, award summaries, timed session data,
 * relation lookups and display counters. Each struct derives from JceStruct and overrides three
 * methods that work as a set. WriteTo emits every field under a numeric tag, ReadFrom reads the
 * same tags back, and Display prints each field under its name for debugging. Nested structs and
 * lists are handed to the JCE stream, which serializes them through their own overrides. The tag
 * numbers form the wire contract, so a struct's WriteTo and ReadFrom must use identical tags, and
 * any peer exchanging these structs must agree on them too.
 */
using System;
using Wup.Jce;
using System.Collections.Generic;
namespace ZENTERIX
{
    // 上电视称号配置
    public sealed class OnTVCfgDiy : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Nested barrage config carried at tag 0. As an auto-property it holds null until it is
        /// assigned or filled by ReadFrom.
        /// </summary>
        public OnTVCfgDiyBarrage tBarrage
        {
            get;
            set;
        }

        /// <summary>
        /// Nested title config at tag 1. Its own fields default to a preset name and image, so a
        /// fresh OnTVCfgDiyFlag already carries values before anything is set.
        /// </summary>
        public OnTVCfgDiyFlag tFlag
        {
            get;
            set;
        }

        /// <summary>
        /// Nested panel config at tag 2. It groups six strings that are serialized as one nested
        /// struct rather than as flat fields of this class.
        /// </summary>
        public OnTVCfgDiyPanel tPanel
        {
            get;
            set;
        }

        /// <summary>
        /// Each part goes out under its own tag: 0, 1 and 2. A round trip restores each part only
        /// if ReadFrom asks for these same numbers, so renumbering here means renumbering there as
        /// well.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tBarrage, 0);
            _os.Write(tFlag, 1);
            _os.Write(tPanel, 2);
        }
		
        /// <summary>
        /// Each Read passes the property's current value together with false for the required flag.
        /// Under the usual JCE contract, a stream that lacks a tag leaves the value that was passed
        /// in, instead of failing the whole read.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tBarrage = (OnTVCfgDiyBarrage) _is.Read<OnTVCfgDiyBarrage>(tBarrage, 0, false);
            tFlag = (OnTVCfgDiyFlag) _is.Read<OnTVCfgDiyFlag>(tFlag, 1, false);
            tPanel = (OnTVCfgDiyPanel) _is.Read<OnTVCfgDiyPanel>(tPanel, 2, false);
        }

        /// <summary>
        /// Renders the three nested configs into the builder at the given indent level, each
        /// labelled with its property name. Only debug text is affected; the wire format is
        /// untouched.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<OnTVCfgDiyBarrage>(tBarrage, "tBarrage");
            _ds.Display<OnTVCfgDiyFlag>(tFlag, "tFlag");
            _ds.Display<OnTVCfgDiyPanel>(tPanel, "tPanel");
        }
    }

    // 弹幕
    public sealed class OnTVCfgDiyBarrage : Wup.Jce.JceStruct
    {
		// 弹幕icon
        private System.String _sIcon = "";

        /// <summary>
        /// Backed by a field initialised to an empty string, so a new instance never holds a null
        /// icon unless a caller assigns one.
        /// </summary>
        public String sIcon
        {
            get
            {
                return this._sIcon;
            }
            set
            {
                this._sIcon = value;
            }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // This is the only field, at tag 0. Any field added to this struct needs a new tag
            // that WriteTo and ReadFrom both use.
            _os.Write(sIcon, 0, false);
        }
		
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The current sIcon is passed as the fallback, so a stream with no tag 0 keeps
            // whatever the property already held, which is an empty string on a fresh instance.
            sIcon = _is.Read(sIcon, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sIcon, "sIcon");
        }
    }

    // 称号名和icon
    public sealed class OnTVCfgDiyFlag : Wup.Jce.JceStruct
    {
		// 称号名
        private System.String _sName = "上电视";

        /// <summary>
        /// Defaults to a fixed, non-empty title string. A stream without tag 0 therefore leaves
        /// that default in place, whereas the panel's sName defaults to empty.
        /// </summary>
        public String sName
        {
            get
            {
                return this._sName;
            }
            set
            {
                this._sName = value;
            }
        }

		// 图标链接
        private System.String _sPic = "http://static.example/ontv_<ua>.png";

        /// <summary>
        /// Defaults to a preset image address. Like sName, this default survives any ReadFrom whose
        /// stream has no tag 1.
        /// </summary>
        public String sPic
        {
            get
            {
                return this._sPic;
            }
            set
            {
                this._sPic = value;
            }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // The name goes at tag 0 and the picture at tag 1. Both strings use the three-argument
            // Write overload, matching the other string fields in this file.
            _os.Write(sName, 0, false);
            _os.Write(sPic, 1, false);
        }
		
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sName = _is.Read(sName, 0, false);
            sPic = _is.Read(sPic, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sName, "sName");
            _ds.Display(sPic, "sPic");
        }
    }

    // 组件样式
    public sealed class OnTVCfgDiyPanel : Wup.Jce.JceStruct
    {
		// logo
        private System.String _sLogo = "";

        /// <summary>
        /// This is the first of six panel strings, which occupy tags 0 to 5 in declaration order.
        /// All six start as empty strings.
        /// </summary>
        public String sLogo
        {
            get
            {
                return this._sLogo;
            }
            set
            {
                this._sLogo = value;
            }
        }

		// 关闭按钮图标
        private System.String _sButtonIcon = "";

        /// <summary>
        /// Serialized at tag 1. Because the default is an empty string rather than null, an unset
        /// icon is still written as a string value.
        /// </summary>
        public String sButtonIcon
        {
            get
            {
                return this._sButtonIcon;
            }
            set
            {
                this._sButtonIcon = value;
            }
        }

		// 广告图链接
        private System.String _sAD = "";

        /// <summary>
        /// The ad image string sits at tag 2. It is independent of sADJump at tag 4: nothing in
        /// this struct requires one to be set when the other is.
        /// </summary>
        public String sAD
        {
            get
            {
                return this._sAD;
            }
            set
            {
                this._sAD = value;
            }
        }

		// 称号默认值
        private System.String _sName = "";

        /// <summary>
        /// Shares its name with OnTVCfgDiyFlag.sName but defaults to empty, not to the preset
        /// title. A panel read from a stream without tag 3 therefore yields an empty string.
        /// </summary>
        public String sName
        {
            get
            {
                return this._sName;
            }
            set
            {
                this._sName = value;
            }
        }

		// 广告点击按钮跳转链接
        private System.String _sADJump = "";

        /// <summary>
        /// Carried at tag 4 as a plain string. The struct applies no format check, so any value
        /// assigned is written exactly as given.
        /// </summary>
        public String sADJump
        {
            get
            {
                return this._sADJump;
            }
            set
            {
                this._sADJump = value;
            }
        }

		// 组件配置与样式
        private System.String _sUIJson = "";

        /// <summary>
        /// A single opaque string at tag 5. No parsing happens here, so whatever structure it
        /// encodes is interpreted only by the code that consumes it.
        /// </summary>
        public String sUIJson
        {
            get
            {
                return this._sUIJson;
            }
            set
            {
                this._sUIJson = value;
            }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Tags 0 to 5 follow declaration order. ReadFrom below mirrors this exactly, so
            // reordering fields means renumbering both methods together.
            _os.Write(sLogo, 0, false);
            _os.Write(sButtonIcon, 1, false);
            _os.Write(sAD, 2, false);
            _os.Write(sName, 3, false);
            _os.Write(sADJump, 4, false);
            _os.Write(sUIJson, 5, false);
        }
		
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each field passes its current value as the fallback. For example, a stream holding
            // only tags 0 and 5 sets sLogo and sUIJson and leaves the other four at their prior
            // values, which are empty strings on a fresh instance.
            sLogo = _is.Read(sLogo, 0, false);
            sButtonIcon = _is.Read(sButtonIcon, 1, false);
            sAD = _is.Read(sAD, 2, false);
            sName = _is.Read(sName, 3, false);
            sADJump = _is.Read(sADJump, 4, false);
            sUIJson = _is.Read(sUIJson, 5, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            // Prints the six strings in tag order, which keeps the debug output aligned with the
            // wire layout.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sLogo, "sLogo");
            _ds.Display(sButtonIcon, "sButtonIcon");
            _ds.Display(sAD, "sAD");
            _ds.Display(sName, "sName");
            _ds.Display(sADJump, "sADJump");
            _ds.Display(sUIJson, "sUIJson");
        }
    }
    // 显示内容信息
    public sealed class DisplayInfo:Wup.Jce.JceStruct
    {
        /// <summary>
        /// Every counter in this struct starts at zero, so a fresh instance serializes as eleven
        /// zeros. On a fresh instance, any tag missing from the stream also reads back as zero.
        /// </summary>
        private Int32 _iMarqueeScopeMin = 0;
        /// <summary>
        /// Pairs with iMarqueeScopeMax to form a range at tags 1 and 2. Nothing here checks that
        /// the minimum does not exceed the maximum.
        /// </summary>
        public Int32 iMarqueeScopeMin
        {
          get
          {
            return this._iMarqueeScopeMin;
          }
          set
          {
            this._iMarqueeScopeMin = value;
          }
        }
        private Int32 _iMarqueeScopeMax = 0;
        public Int32 iMarqueeScopeMax
        {
          get
          {
            return this._iMarqueeScopeMax;
          }
          set
          {
            this._iMarqueeScopeMax = value;
          }
        }
        private Int32 _iCurrentVideoNum = 0;
        /// <summary>
        /// This is the first of three Num/Min/Max triples: current video at tags 3 to 5, all video
        /// at 6 to 8, and current screen at 9 to 11. Each triple holds a count and a range.
        /// </summary>
        public Int32 iCurrentVideoNum
        {
          get
          {
            return this._iCurrentVideoNum;
          }
          set
          {
            this._iCurrentVideoNum = value;
          }
        }
        private Int32 _iCurrentVideoMin = 0;
        public Int32 iCurrentVideoMin
        {
          get
          {
            return this._iCurrentVideoMin;
          }
          set
          {
            this._iCurrentVideoMin = value;
          }
        }
        private Int32 _iCurrentVideoMax = 0;
        public Int32 iCurrentVideoMax
        {
          get
          {
            return this._iCurrentVideoMax;
          }
          set
          {
            this._iCurrentVideoMax = value;
          }
        }
        /// <summary>
        /// The all-video triple at tags 6 to 8. Like the other triples, it is stored as independent
        /// Int32 values with no relation enforced between count and bounds.
        /// </summary>
        private Int32 _iAllVideoNum = 0;
        public Int32 iAllVideoNum
        {
          get
          {
            return this._iAllVideoNum;
          }
          set
          {
            this._iAllVideoNum = value;
          }
        }
        private Int32 _iAllVideoMin = 0;
        public Int32 iAllVideoMin
        {
          get
          {
            return this._iAllVideoMin;
          }
          set
          {
            this._iAllVideoMin = value;
          }
        }
        private Int32 _iAllVideoMax = 0;
        public Int32 iAllVideoMax
        {
          get
          {
            return this._iAllVideoMax;
          }
          set
          {
            this._iAllVideoMax = value;
          }
        }
        /// <summary>
        /// The current-screen triple ends the struct at tags 9 to 11. Tag 11 is the highest tag
        /// used here.
        /// </summary>
        private Int32 _iCurrentScreenNum = 0;
        public Int32 iCurrentScreenNum
        {
          get
          {
            return this._iCurrentScreenNum;
          }
          set
          {
            this._iCurrentScreenNum = value;
          }
        }
        private Int32 _iCurrentScreenMin = 0;
        public Int32 iCurrentScreenMin
        {
          get
          {
            return this._iCurrentScreenMin;
          }
          set
          {
            this._iCurrentScreenMin = value;
          }
        }
        private Int32 _iCurrentScreenMax = 0;
        public Int32 iCurrentScreenMax
        {
          get
          {
            return this._iCurrentScreenMax;
          }
          set
          {
            this._iCurrentScreenMax = value;
          }
        }

        //写
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          // Tags start at 1, not 0, and run to 11, so tag 0 is never written by this struct.
          // ReadFrom must start from the same number.
          _os.Write(iMarqueeScopeMin,1);
          _os.Write(iMarqueeScopeMax,2);
          _os.Write(iCurrentVideoNum,3);
          _os.Write(iCurrentVideoMin,4);
          _os.Write(iCurrentVideoMax,5);
          _os.Write(iAllVideoNum,6);
          _os.Write(iAllVideoMin,7);
          _os.Write(iAllVideoMax,8);
          _os.Write(iCurrentScreenNum,9);
          _os.Write(iCurrentScreenMin,10);
          _os.Write(iCurrentScreenMax,11);
        }
        //读
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          // Each field passes its current value as the fallback. For example, a stream holding
          // only tags 1 and 2 with values 3 and 8 sets the marquee range to 3 through 8 and leaves
          // the other nine fields unchanged, which means zero on a fresh instance.
          iMarqueeScopeMin = _is.Read(iMarqueeScopeMin, 1, false);
          iMarqueeScopeMax = _is.Read(iMarqueeScopeMax, 2, false);
          iCurrentVideoNum = _is.Read(iCurrentVideoNum, 3, false);
          iCurrentVideoMin = _is.Read(iCurrentVideoMin, 4, false);
          iCurrentVideoMax = _is.Read(iCurrentVideoMax, 5, false);
          iAllVideoNum = _is.Read(iAllVideoNum, 6, false);
          iAllVideoMin = _is.Read(iAllVideoMin, 7, false);
          iAllVideoMax = _is.Read(iAllVideoMax, 8, false);
          iCurrentScreenNum = _is.Read(iCurrentScreenNum, 9, false);
          iCurrentScreenMin = _is.Read(iCurrentScreenMin, 10, false);
          iCurrentScreenMax = _is.Read(iCurrentScreenMax, 11, false);
        }
        /// <summary>
        /// Prints all eleven counters in tag order, each under its property name.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          JceDisplayer _ds = new JceDisplayer(_os, _level);
          _ds.Display(iMarqueeScopeMin, "iMarqueeScopeMin");
          _ds.Display(iMarqueeScopeMax, "iMarqueeScopeMax");
          _ds.Display(iCurrentVideoNum, "iCurrentVideoNum");
          _ds.Display(iCurrentVideoMin, "iCurrentVideoMin");
          _ds.Display(iCurrentVideoMax, "iCurrentVideoMax");
          _ds.Display(iAllVideoNum, "iAllVideoNum");
          _ds.Display(iAllVideoMin, "iAllVideoMin");
          _ds.Display(iAllVideoMax, "iAllVideoMax");
          _ds.Display(iCurrentScreenNum, "iCurrentScreenNum");
          _ds.Display(iCurrentScreenMin, "iCurrentScreenMin");
          _ds.Display(iCurrentScreenMax, "iCurrentScreenMax");
        }
    }
    // 下电视 Rsp
    public sealed class EndOnTVRsp:Wup.Jce.JceStruct
    {
        /// <summary>
        /// Result code at tag 0. It starts at zero, and this struct assigns no meaning to any
        /// value.
        /// </summary>
        private Int32 _iRet = 0;
        public Int32 iRet
        {
          get
          {
            return this._iRet;
          }
          set
          {
            this._iRet = value;
          }
        }

        /// <summary>
        /// Nested award summary at tag 1. It stays null until it is assigned or read, so code using
        /// a reply should not assume it is present.
        /// </summary>
        public OnTVAwardInfo tAward{get;set;}

        //写
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          // The result goes before the award, at tags 0 and 1. ReadFrom reads them in the same
          // order.
          _os.Write(iRet,0);
          _os.Write(tAward,1);
        }
        //读
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          iRet = _is.Read(iRet, 0, false);
          // The current tAward is passed as the fallback, so a reply without tag 1 leaves the
          // property as it was, which is null on a fresh instance.
          tAward = (OnTVAwardInfo)_is.Read<OnTVAwardInfo>(tAward, 1, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          JceDisplayer _ds = new JceDisplayer(_os, _level);
          _ds.Display(iRet, "iRet");
          _ds.Display<OnTVAwardInfo>(tAward, "tAward");
        }
    }
    // GetRelation Req
    public sealed class GetRelationReq:Wup.Jce.JceStruct
    {
        /// <summary>
        /// Identity struct at tag 0. It is separate from lUid at tag 1, and this struct does not
        /// tie the two together.
        /// </summary>
        public UserId tId{get;set;}

        /// <summary>
        /// A 64-bit id at tag 1 that defaults to 0. A request built without setting it sends zero.
        /// </summary>
        private Int64 _lUid = 0L;
        public Int64 lUid
        {
          get
          {
            return this._lUid;
          }
          set
          {
            this._lUid = value;
          }
        }
        //写
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          // The nested id goes first, then the 64-bit value. ReadFrom reads tags 0 and 1 to match.
          _os.Write(tId,0);
          _os.Write(lUid,1);
        }
        //读
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          tId = (UserId)_is.Read<UserId>(tId, 0, false);
          lUid = _is.Read(lUid, 1, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          JceDisplayer _ds = new JceDisplayer(_os, _level);
          _ds.Display<UserId>(tId, "tId");
          _ds.Display(lUid, "lUid");
        }
    }
    // GetRelation Rsp
    public sealed class GetRelationRsp:Wup.Jce.JceStruct
    {
        /// <summary>
        /// The only field, at tag 0, holding one relation entry. As an auto-property it is null
        /// until assigned or read.
        /// </summary>
        public RelationItem tItem{get;set;}

        //写
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          _os.Write(tItem,0);
        }
        //读
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          // A reply lacking tag 0 leaves tItem as it was before the read.
          tItem = (RelationItem)_is.Read<RelationItem>(tItem, 0, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          JceDisplayer _ds = new JceDisplayer(_os, _level);
          _ds.Display<RelationItem>(tItem, "tItem");
        }
    }
    // 上电视
    public sealed class OnTVAwardInfo:Wup.Jce.JceStruct
    {
        /// <summary>
        /// Session id at tag 0. It is the same kind of Int64 value that OnTVData, OnTVEndNotice and
        /// OnTVBarrageReq also carry at their own tags.
        /// </summary>
        private Int64 _lOnTVId = 0L;
        public Int64 lOnTVId
        {
          get
          {
            return this._lOnTVId;
          }
          set
          {
            this._lOnTVId = value;
          }
        }
        /// <summary>
        /// List of per-user entries at tag 1. It is null until assigned or read; an empty list and
        /// a null list are distinct states for callers.
        /// </summary>
        public System.Collections.Generic.List<OnTVUserAwardInfo> vInfo{get;set;}

        /// <summary>
        /// Total count at tag 2. It is a separate value from the number of entries in vInfo, and
        /// nothing here keeps the two in step.
        /// </summary>
        private Int32 _iBarrageNum = 0;
        public Int32 iBarrageNum
        {
          get
          {
            return this._iBarrageNum;
          }
          set
          {
            this._iBarrageNum = value;
          }
        }
        private Int32 _iUserNum = 0;
        public Int32 iUserNum
        {
          get
          {
            return this._iUserNum;
          }
          set
          {
            this._iUserNum = value;
          }
        }
        private Int32 _iNewFansNum = 0;
        public Int32 iNewFansNum
        {
          get
          {
            return this._iNewFansNum;
          }
          set
          {
            this._iNewFansNum = value;
          }
        }
        /// <summary>
        /// Per-item counts at tag 5. OnTVData carries a list of the same element type at tag 6.
        /// </summary>
        public System.Collections.Generic.List<OnTVItemBarrageCount> vItemBarrageCount{get;set;}

        /// <summary>
        /// Written at tag 7, not 6.
        /// </summary>
        private Int32 _iNewSubNum = 0;
        public Int32 iNewSubNum
        {
          get
          {
            return this._iNewSubNum;
          }
          set
          {
            this._iNewSubNum = value;
          }
        }

        //写
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          // Tags run 0 to 5 and then jump to 7 for iNewSubNum, leaving tag 6 unused here. ReadFrom
          // must keep the same jump, or it will look for iNewSubNum under the wrong tag.
          _os.Write(lOnTVId,0);
          _os.Write(vInfo,1);
          _os.Write(iBarrageNum,2);
          _os.Write(iUserNum,3);
          _os.Write(iNewFansNum,4);
          _os.Write(vItemBarrageCount,5);
          _os.Write(iNewSubNum,7);
        }
        //读
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          lOnTVId = _is.Read(lOnTVId, 0, false);
          // Reads the list through the generic reader, which is given the element type so it can
          // rebuild each OnTVUserAwardInfo. The current list is passed as the fallback.
          vInfo = (System.Collections.Generic.List<OnTVUserAwardInfo>)_is.Read<System.Collections.Generic.List<OnTVUserAwardInfo>>(vInfo, 1, false);
          iBarrageNum = _is.Read(iBarrageNum, 2, false);
          iUserNum = _is.Read(iUserNum, 3, false);
          iNewFansNum = _is.Read(iNewFansNum, 4, false);
          vItemBarrageCount = (System.Collections.Generic.List<OnTVItemBarrageCount>)_is.Read<System.Collections.Generic.List<OnTVItemBarrageCount>>(vItemBarrageCount, 5, false);
          iNewSubNum = _is.Read(iNewSubNum, 7, false);
        }
        /// <summary>
        /// List fields are displayed with their element type, while scalars use the plain overload.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          JceDisplayer _ds = new JceDisplayer(_os, _level);
          _ds.Display(lOnTVId, "lOnTVId");
          _ds.Display<OnTVUserAwardInfo>(vInfo, "vInfo");
          _ds.Display(iBarrageNum, "iBarrageNum");
          _ds.Display(iUserNum, "iUserNum");
          _ds.Display(iNewFansNum, "iNewFansNum");
          _ds.Display<OnTVItemBarrageCount>(vItemBarrageCount, "vItemBarrageCount");
          _ds.Display(iNewSubNum, "iNewSubNum");
        }
    }

    /// <summary>
    /// Describes a single award with a name, a count, a type code and an argument string. All four
    /// fields default to empty or zero.
    /// </summary>
    public sealed class OnTVAwardItem:Wup.Jce.JceStruct
    {
        private System.String _sAwardName = "";
        public String sAwardName
        {
          get
          {
            return this._sAwardName;
          }
          set
          {
            this._sAwardName = value;
          }
        }
        private Int32 _iAwardNum = 0;
        public Int32 iAwardNum
        {
          get
          {
            return this._iAwardNum;
          }
          set
          {
            this._iAwardNum = value;
          }
        }
        /// <summary>
        /// Type code kept as a plain Int32. This struct does not map codes to meanings or reject
        /// unknown values.
        /// </summary>
        private Int32 _iAwardType = 0;
        public Int32 iAwardType
        {
          get
          {
            return this._iAwardType;
          }
          set
          {
            this._iAwardType = value;
          }
        }
        /// <summary>
        /// A free-form argument string at tag 3. How it is read depends on iAwardType only in code
        /// outside this struct.
        /// </summary>
        private System.String _sAwardArgs = "";
        public String sAwardArgs
        {
          get
          {
            return this._sAwardArgs;
          }
          set
          {
            this._sAwardArgs = value;
          }
        }

        //写
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          // Strings at tags 0 and 3 use the three-argument Write overload, and the integers at
          // tags 1 and 2 use the two-argument one. The tag order matches ReadFrom.
          _os.Write(sAwardName,0,false);
          _os.Write(iAwardNum,1);
          _os.Write(iAwardType,2);
          _os.Write(sAwardArgs,3,false);
        }
        //读
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          sAwardName = _is.Read(sAwardName, 0, false);
          iAwardNum = _is.Read(iAwardNum, 1, false);
          iAwardType = _is.Read(iAwardType, 2, false);
          sAwardArgs = _is.Read(sAwardArgs, 3, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          JceDisplayer _ds = new JceDisplayer(_os, _level);
          _ds.Display(sAwardName, "sAwardName");
          _ds.Display(iAwardNum, "iAwardNum");
          _ds.Display(iAwardType, "iAwardType");
          _ds.Display(sAwardArgs, "sAwardArgs");
        }
    }

    // OnTVBarrage
    public sealed class OnTVBarrage:Wup.Jce.JceStruct
    {
        /// <summary>
        /// Sender id at tag 0 as Int64. It defaults to 0.
        /// </summary>
        private Int64 _lUid = 0L;
        public Int64 lUid
        {
          get
          {
            return this._lUid;
          }
          set
          {
            this._lUid = value;
          }
        }
        /// <summary>
        /// Text at tag 1. It is carried as given, with no length or content check here.
        /// </summary>
        private System.String _sContent = "";
        public String sContent
        {
          get
          {
            return this._sContent;
          }
          set
          {
            this._sContent = value;
          }
        }
        /// <summary>
        /// Type and colour travel as plain Int32 values at tags 2 and 3. No range is enforced, so
        /// any integer is sent unchanged.
        /// </summary>
        private Int32 _iTVType = 0;
        public Int32 iTVType
        {
          get
          {
            return this._iTVType;
          }
          set
          {
            this._iTVType = value;
          }
        }
        private Int32 _iTVColor = 0;
        public Int32 iTVColor
        {
          get
          {
            return this._iTVColor;
          }
          set
          {
            this._iTVColor = value;
          }
        }

        //写
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          // The four fields are written at tags 0 to 3 in declaration order. This struct is also
          // nested inside OnTVBarrageNotice and listed in OnTVBarrageRsp, so changing its tags
          // affects all three.
          _os.Write(lUid,0);
          _os.Write(sContent,1,false);
          _os.Write(iTVType,2);
          _os.Write(iTVColor,3);
        }
        //读
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          lUid = _is.Read(lUid, 0, false);
          sContent = _is.Read(sContent, 1, false);
          iTVType = _is.Read(iTVType, 2, false);
          iTVColor = _is.Read(iTVColor, 3, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          JceDisplayer _ds = new JceDisplayer(_os, _level);
          _ds.Display(lUid, "lUid");
          _ds.Display(sContent, "sContent");
          _ds.Display(iTVType, "iTVType");
          _ds.Display(iTVColor, "iTVColor");
        }
    }

    // OnTVBarrageNotice
    public sealed class OnTVBarrageNotice:Wup.Jce.JceStruct
    {
        private Int64 _lUid = 0L;
        public Int64 lUid
        {
          get
          {
            return this._lUid;
          }
          set
          {
            this._lUid = value;
          }
        }
        /// <summary>
        /// Nested barrage at tag 1. It carries its own lUid, separate from this notice's lUid at
        /// tag 0, and nothing here keeps the two equal.
        /// </summary>
        public OnTVBarrage tBarrage{get;set;}

        private System.String _sNickName = "";
        public String sNickName
        {
          get
          {
            return this._sNickName;
          }
          set
          {
            this._sNickName = value;
          }
        }
        /// <summary>
        /// Level, badge id, badge name and badge level occupy tags 3 to 6. All of them default to
        /// zero or empty when the stream omits them.
        /// </summary>
        private Int32 _iNobleLevel = 0;
        public Int32 iNobleLevel
        {
          get
          {
            return this._iNobleLevel;
          }
          set
          {
            this._iNobleLevel = value;
          }
        }
        private Int64 _lBadgeId = 0L;
        public Int64 lBadgeId
        {
          get
          {
            return this._lBadgeId;
          }
          set
          {
            this._lBadgeId = value;
          }
        }
        private System.String _sBadgeName = "";
        public String sBadgeName
        {
          get
          {
            return this._sBadgeName;
          }
          set
          {
            this._sBadgeName = value;
          }
        }
        private Int32 _iBadgeLevel = 0;
        public Int32 iBadgeLevel
        {
          get
          {
            return this._iBadgeLevel;
          }
          set
          {
            this._iBadgeLevel = value;
          }
        }
        /// <summary>
        /// Held and serialized as Int32 at tag 7. It starts at 0.
        /// </summary>
        private Int32 _lNobleValidDate = 0;
        public Int32 lNobleValidDate
        {
          get
          {
            return this._lNobleValidDate;
          }
          set
          {
            this._lNobleValidDate = value;
          }
        }
        /// <summary>
        /// Mode value at tag 8, the highest tag in this struct, kept as a plain integer without
        /// interpretation.
        /// </summary>
        private Int32 _iAwardMode = 0;
        public Int32 iAwardMode
        {
          get
          {
            return this._iAwardMode;
          }
          set
          {
            this._iAwardMode = value;
          }
        }

        //写
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          // Tags 0 to 8 run contiguously here. The nested barrage at tag 1 is written through its
          // own WriteTo.
          _os.Write(lUid,0);
          _os.Write(tBarrage,1);
          _os.Write(sNickName,2,false);
          _os.Write(iNobleLevel,3);
          _os.Write(lBadgeId,4);
          _os.Write(sBadgeName,5,false);
          _os.Write(iBadgeLevel,6);
          _os.Write(lNobleValidDate,7);
          _os.Write(iAwardMode,8);
        }
        //读
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          lUid = _is.Read(lUid, 0, false);
          // The current tBarrage is passed as the fallback, so a notice without tag 1 leaves it
          // null on a fresh instance.
          tBarrage = (OnTVBarrage)_is.Read<OnTVBarrage>(tBarrage, 1, false);
          sNickName = _is.Read(sNickName, 2, false);
          iNobleLevel = _is.Read(iNobleLevel, 3, false);
          lBadgeId = _is.Read(lBadgeId, 4, false);
          sBadgeName = _is.Read(sBadgeName, 5, false);
          iBadgeLevel = _is.Read(iBadgeLevel, 6, false);
          lNobleValidDate = _is.Read(lNobleValidDate, 7, false);
          iAwardMode = _is.Read(iAwardMode, 8, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          JceDisplayer _ds = new JceDisplayer(_os, _level);
          _ds.Display(lUid, "lUid");
          _ds.Display<OnTVBarrage>(tBarrage, "tBarrage");
          _ds.Display(sNickName, "sNickName");
          _ds.Display(iNobleLevel, "iNobleLevel");
          _ds.Display(lBadgeId, "lBadgeId");
          _ds.Display(sBadgeName, "sBadgeName");
          _ds.Display(iBadgeLevel, "iBadgeLevel");
          _ds.Display(lNobleValidDate, "lNobleValidDate");
          _ds.Display(iAwardMode, "iAwardMode");
        }
    }
    // OnTVBarragereq
    public sealed class OnTVBarrageReq:Wup.Jce.JceStruct
    {
        /// <summary>
        /// Requesting user at tag 0. It is null until assigned.
        /// </summary>
        public UserId tUserId{get;set;}

        private Int64 _lOnTVId = 0L;
        public Int64 lOnTVId
        {
          get
          {
            return this._lOnTVId;
          }
          set
          {
            this._lOnTVId = value;
          }
        }
        /// <summary>
        /// The two ids lTid and lSid at tags 2 and 3 default to 0, so an unset pair is sent as
        /// zeros.
        /// </summary>
        private Int64 _lTid = 0L;
        public Int64 lTid
        {
          get
          {
            return this._lTid;
          }
          set
          {
            this._lTid = value;
          }
        }
        private Int64 _lSid = 0L;
        public Int64 lSid
        {
          get
          {
            return this._lSid;
          }
          set
          {
            this._lSid = value;
          }
        }
        /// <summary>
        /// Offset and count travel as plain Int32 values at tags 4 and 5. No bounds are applied
        /// here, so zero or negative values are sent exactly as given.
        /// </summary>
        private Int32 _iOffset = 0;
        public Int32 iOffset
        {
          get
          {
            return this._iOffset;
          }
          set
          {
            this._iOffset = value;
          }
        }
        private Int32 _iCount = 0;
        public Int32 iCount
        {
          get
          {
            return this._iCount;
          }
          set
          {
            this._iCount = value;
          }
        }

        //写
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          // Tags 0 to 5 follow declaration order, and ReadFrom mirrors them one to one.
          _os.Write(tUserId,0);
          _os.Write(lOnTVId,1);
          _os.Write(lTid,2);
          _os.Write(lSid,3);
          _os.Write(iOffset,4);
          _os.Write(iCount,5);
        }
        //读
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          tUserId = (UserId)_is.Read<UserId>(tUserId, 0, false);
          lOnTVId = _is.Read(lOnTVId, 1, false);
          lTid = _is.Read(lTid, 2, false);
          lSid = _is.Read(lSid, 3, false);
          iOffset = _is.Read(iOffset, 4, false);
          iCount = _is.Read(iCount, 5, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          JceDisplayer _ds = new JceDisplayer(_os, _level);
          _ds.Display<UserId>(tUserId, "tUserId");
          _ds.Display(lOnTVId, "lOnTVId");
          _ds.Display(lTid, "lTid");
          _ds.Display(lSid, "lSid");
          _ds.Display(iOffset, "iOffset");
          _ds.Display(iCount, "iCount");
        }
    }
    // OnTVBarrageRsp
    public sealed class OnTVBarrageRsp:Wup.Jce.JceStruct
    {
        private Int32 _iRet = 0;
        public Int32 iRet
        {
          get
          {
            return this._iRet;
          }
          set
          {
            this._iRet = value;
          }
        }
        /// <summary>
        /// Returned barrages at tag 1, each serialized as a nested OnTVBarrage. The list is null
        /// until assigned or read.
        /// </summary>
        public System.Collections.Generic.List<OnTVBarrage> vBarrage{get;set;}

        /// <summary>
        /// Sent separately from vBarrage at tag 2, so it need not equal the list's Count. For
        /// example, a page of 10 items may arrive with a total of 57.
        /// </summary>
        private Int32 _iTotal = 0;
        public Int32 iTotal
        {
          get
          {
            return this._iTotal;
          }
          set
          {
            this._iTotal = value;
          }
        }

        //写
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          // The result code comes first at tag 0, then the list, then the total. ReadFrom reads
          // the same three tags.
          _os.Write(iRet,0);
          _os.Write(vBarrage,1);
          _os.Write(iTotal,2);
        }
        //读
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          iRet = _is.Read(iRet, 0, false);
          vBarrage = (System.Collections.Generic.List<OnTVBarrage>)_is.Read<System.Collections.Generic.List<OnTVBarrage>>(vBarrage, 1, false);
          iTotal = _is.Read(iTotal, 2, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          JceDisplayer _ds = new JceDisplayer(_os, _level);
          _ds.Display(iRet, "iRet");
          _ds.Display<OnTVBarrage>(vBarrage, "vBarrage");
          _ds.Display(iTotal, "iTotal");
        }
    }
    // OnTVData
    public sealed class OnTVData:Wup.Jce.JceStruct
    {
        private Int64 _lOnTVId = 0L;
        public Int64 lOnTVId
        {
          get
          {
            return this._lOnTVId;
          }
          set
          {
            this._lOnTVId = value;
          }
        }
        private Int32 _iBarrageNum = 0;
        public Int32 iBarrageNum
        {
          get
          {
            return this._iBarrageNum;
          }
          set
          {
            this._iBarrageNum = value;
          }
        }
        /// <summary>
        /// Start value held as Int64 at tag 2, while lEndTS at tag 5 is declared Int32.
        /// </summary>
        private Int64 _lStartTS = 0L;
        public Int64 lStartTS
        {
          get
          {
            return this._lStartTS;
          }
          set
          {
            this._lStartTS = value;
          }
        }
        /// <summary>
        /// Remaining-time and user counts at tags 3 and 4 are plain Int32 values that default to 0.
        /// </summary>
        private Int32 _iLeftTime = 0;
        public Int32 iLeftTime
        {
          get
          {
            return this._iLeftTime;
          }
          set
          {
            this._iLeftTime = value;
          }
        }
        private Int32 _iUserNum = 0;
        public Int32 iUserNum
        {
          get
          {
            return this._iUserNum;
          }
          set
          {
            this._iUserNum = value;
          }
        }
        private Int32 _lEndTS = 0;
        public Int32 lEndTS
        {
          get
          {
            return this._lEndTS;
          }
          set
          {
            this._lEndTS = value;
          }
        }
        /// <summary>
        /// Per-item barrage counts at tag 6. Unlike OnTVAwardInfo, which puts its matching list at
        /// tag 5, this struct uses tag 6 for it.
        /// </summary>
        public System.Collections.Generic.List<OnTVItemBarrageCount> vItemBarrageCount{get;set;}

        //写
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          // Seven fields at tags 0 to 6 with no gaps. The list is written last.
          _os.Write(lOnTVId,0);
          _os.Write(iBarrageNum,1);
          _os.Write(lStartTS,2);
          _os.Write(iLeftTime,3);
          _os.Write(iUserNum,4);
          _os.Write(lEndTS,5);
          _os.Write(vItemBarrageCount,6);
        }
        //读
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          lOnTVId = _is.Read(lOnTVId, 0, false);
          iBarrageNum = _is.Read(iBarrageNum, 1, false);
          lStartTS = _is.Read(lStartTS, 2, false);
          iLeftTime = _is.Read(iLeftTime, 3, false);
          iUserNum = _is.Read(iUserNum, 4, false);
          lEndTS = _is.Read(lEndTS, 5, false);
          // The current list is passed as the fallback, so a stream without tag 6 leaves
          // vItemBarrageCount as it was, which is null on a fresh instance.
          vItemBarrageCount = (System.Collections.Generic.List<OnTVItemBarrageCount>)_is.Read<System.Collections.Generic.List<OnTVItemBarrageCount>>(vItemBarrageCount, 6, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          JceDisplayer _ds = new JceDisplayer(_os, _level);
          _ds.Display(lOnTVId, "lOnTVId");
          _ds.Display(iBarrageNum, "iBarrageNum");
          _ds.Display(lStartTS, "lStartTS");
          _ds.Display(iLeftTime, "iLeftTime");
          _ds.Display(iUserNum, "iUserNum");
          _ds.Display(lEndTS, "lEndTS");
          _ds.Display<OnTVItemBarrageCount>(vItemBarrageCount, "vItemBarrageCount");
        }
    }
    // OnTVEndNotice
    public sealed class OnTVEndNotice:Wup.Jce.JceStruct
    {
        private Int64 _lOnTVId = 0L;
        public Int64 lOnTVId
        {
          get
          {
            return this._lOnTVId;
          }
          set
          {
            this._lOnTVId = value;
          }
        }

        //写
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          // The only field, at tag 0.
          _os.Write(lOnTVId,0);
        }
        //读
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          // A stream without tag 0 leaves lOnTVId at its prior value, which is zero on a fresh
          // instance.
          lOnTVId = _is.Read(lOnTVId, 0, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          JceDisplayer _ds = new JceDisplayer(_os, _level);
          _ds.Display(lOnTVId, "lOnTVId");
        }
    }
}
