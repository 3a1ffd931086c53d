using ZENTERIX;

namespace ZENTERIX
{
    /// <summary>
    /// 话题
    /// </summary>
    public sealed class VideoTopic : Wup.Jce.JceStruct
    {
        /// <summary>
        /// id
        /// </summary>

        private int _iTopicId = 0;

        /// <summary>
        /// 名称
        /// </summary>

        private string _sTopicTitle = "";

        /// <summary>
        /// 关联视频数
        /// </summary>

        private int _iTopicVideoNum = 0;

        /// <summary>
        /// 封面
        /// </summary>

        private string _sTopicCover = "";

        /// <summary>
        /// 话题视频流的标题
        /// </summary>

        private string _sTopicVideoTitle = "";

        /// <summary>
        /// 话题视频流的访问url
        /// </summary>

        private string _sTopicUrl = "";

        /// <summary>
        /// 话题描述
        /// </summary>

        private string _sTopicBrief = "";

        /// <summary>
        /// 浏览量
        /// </summary>

        private int _iTopicViews = 0;

        /// <summary>
        /// 评论数
        /// </summary>

        private int _iTopicComments = 0;

        /// <summary>
        /// 首页推荐权重,权重值越高显示优先级越高
        /// </summary>

        private int _iWeight = 0;

        /// <summary>
        /// 分享标题
        /// </summary>

        private string _sShortTitle = "";

        /// <summary>
        /// 1：开启热门,2：关闭
        /// </summary>

        private int _iEnableHotSort = 0;

        /// <summary>
        /// 分享链接
        /// </summary>

        private string _sDetailUrl = "";

        /// <summary>
        /// 1=推荐,2=最新,3=热门, 默认排序
        /// </summary>

        private int _iDefaultSort = 0;

        /// <summary>
        /// 话题投稿展示入口的分类名称
        /// </summary>

        private string _sCatagray = "";

        /// <summary>
        /// 1:发布时间,2:其他
        /// </summary>

        private int _iRankType = 0;


        private string _sTag = "";

        /// <summary>
        /// 0：否  1：显示活动icon
        /// </summary>

        private int _iDisplayEnchance = 0;

        /// <summary>
        /// 1=普通视频,2=关键词视频,3=歌单,4=ugc视频,5=房间,6=h5链接,7=运营配置tab
        /// </summary>

        private int _iTemplateType = 0;

        /// <summary>
        /// 关键词视频的模版pid
        /// </summary>

        private long _lPostTemplateId = 0;

        /// <summary>
        /// session统计信息
        /// </summary>

        private string _sTopicStatistics = "";

        /// <summary>
        /// 话题创建时间
        /// </summary>

        private long _lCreateTime = 0;

        /// <summary>
        /// Tag numbers in WriteTo and ReadFrom run 0 to 26 in field order. A peer matches fields
        /// only by tag, so renumbering or reusing a tag breaks exchange with existing peers. New
        /// fields should take tag 27 or higher.
        /// </summary>
        public int iTopicId
        {
            get { return _iTopicId; }
            set { _iTopicId = value; }
        }

        public string sTopicTitle
        {
            get { return _sTopicTitle; }
            set { _sTopicTitle = value; }
        }

        public int iTopicVideoNum
        {
            get { return _iTopicVideoNum; }
            set { _iTopicVideoNum = value; }
        }

        public string sTopicCover
        {
            get { return _sTopicCover; }
            set { _sTopicCover = value; }
        }

        public string sTopicVideoTitle
        {
            get { return _sTopicVideoTitle; }
            set { _sTopicVideoTitle = value; }
        }

        public string sTopicUrl
        {
            get { return _sTopicUrl; }
            set { _sTopicUrl = value; }
        }

        /// <summary>
        /// This list has no initializer and stays null until assigned or read. The other lists in
        /// this class behave the same way.
        /// </summary>
        public System.Collections.Generic.List<ZENTERIX.MomentInfo> vVideoMoments { get; set; }

        public System.Collections.Generic.List<long> vRelatedPid { get; set; }

        public string sTopicBrief
        {
            get { return _sTopicBrief; }
            set { _sTopicBrief = value; }
        }

        public int iTopicViews
        {
            get { return _iTopicViews; }
            set { _iTopicViews = value; }
        }

        public int iTopicComments
        {
            get { return _iTopicComments; }
            set { _iTopicComments = value; }
        }

        /// <summary>
        /// Per the field comment, a higher value gives the topic higher priority on the home page.
        /// </summary>
        public int iWeight
        {
            get { return _iWeight; }
            set { _iWeight = value; }
        }

        public string sShortTitle
        {
            get { return _sShortTitle; }
            set { _sShortTitle = value; }
        }

        /// <summary>
        /// The field comment lists 1 to enable and 2 to disable. The default of 0 is neither of
        /// those.
        /// </summary>
        public int iEnableHotSort
        {
            get { return _iEnableHotSort; }
            set { _iEnableHotSort = value; }
        }

        public string sDetailUrl
        {
            get { return _sDetailUrl; }
            set { _sDetailUrl = value; }
        }

        public System.Collections.Generic.List<int> vSort { get; set; }

        /// <summary>
        /// The field comment lists 1, 2 and 3 as the known sort codes. The default of 0 is not one
        /// of them.
        /// </summary>
        public int iDefaultSort
        {
            get { return _iDefaultSort; }
            set { _iDefaultSort = value; }
        }

        public string sCatagray
        {
            get { return _sCatagray; }
            set { _sCatagray = value; }
        }

        public int iRankType
        {
            get { return _iRankType; }
            set { _iRankType = value; }
        }

        public string sTag
        {
            get { return _sTag; }
            set { _sTag = value; }
        }

        public System.Collections.Generic.List<ZENTERIX.UserBase> vTalker { get; set; }

        public int iDisplayEnchance
        {
            get { return _iDisplayEnchance; }
            set { _iDisplayEnchance = value; }
        }

        public System.Collections.Generic.List<string> vRelatedKeyword { get; set; }

        /// <summary>
        /// The field comment lists codes 1 to 7. The default of 0 matches none of them.
        /// </summary>
        public int iTemplateType
        {
            get { return _iTemplateType; }
            set { _iTemplateType = value; }
        }

        public long lPostTemplateId
        {
            get { return _lPostTemplateId; }
            set { _lPostTemplateId = value; }
        }

        public string sTopicStatistics
        {
            get { return _sTopicStatistics; }
            set { _sTopicStatistics = value; }
        }

        /// <summary>
        /// This is a long, unlike the int time stamp in VideoTopicNum, so the two cannot be copied
        /// between each other without a cast.
        /// </summary>
        public long lCreateTime
        {
            get { return _lCreateTime; }
            set { _lCreateTime = value; }
        }

        /// <summary>
        /// Each value is written under a fixed tag, and ReadFrom must use the same tag for the same
        /// field. The tags here follow field order, so the struct can be read back in one forward
        /// pass.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iTopicId, 0);
            _os.Write(this.sTopicTitle, 1, true);
            _os.Write(this.iTopicVideoNum, 2);
            _os.Write(this.sTopicCover, 3, true);
            _os.Write(this.sTopicVideoTitle, 4, true);
            _os.Write(this.sTopicUrl, 5, true);
            _os.Write(this.vVideoMoments, 6);
            _os.Write(this.vRelatedPid, 7);
            _os.Write(this.sTopicBrief, 8, true);
            _os.Write(this.iTopicViews, 9);
            _os.Write(this.iTopicComments, 10);
            _os.Write(this.iWeight, 11);
            _os.Write(this.sShortTitle, 12, true);
            _os.Write(this.iEnableHotSort, 13);
            _os.Write(this.sDetailUrl, 14, true);
            _os.Write(this.vSort, 15);
            _os.Write(this.iDefaultSort, 16);
            _os.Write(this.sCatagray, 17, true);
            _os.Write(this.iRankType, 18);
            _os.Write(this.sTag, 19, true);
            _os.Write(this.vTalker, 20);
            _os.Write(this.iDisplayEnchance, 21);
            _os.Write(this.vRelatedKeyword, 22);
            _os.Write(this.iTemplateType, 23);
            _os.Write(this.lPostTemplateId, 24);
            _os.Write(this.sTopicStatistics, 25, true);
            _os.Write(this.lCreateTime, 26);
        }


        /// <summary>
        /// Every field is read as optional. The current value tells the reader which type to
        /// decode, and it is kept when the tag is absent. A missing string therefore stays "", a
        /// number stays 0, and a missing list keeps whatever was there before, possibly null.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iTopicId = (int)_is.Read(this.iTopicId, 0, false);
            this.sTopicTitle = (string)_is.Read(this.sTopicTitle, 1, false);
            this.iTopicVideoNum = (int)_is.Read(this.iTopicVideoNum, 2, false);
            this.sTopicCover = (string)_is.Read(this.sTopicCover, 3, false);
            this.sTopicVideoTitle = (string)_is.Read(this.sTopicVideoTitle, 4, false);
            this.sTopicUrl = (string)_is.Read(this.sTopicUrl, 5, false);
            this.vVideoMoments = (System.Collections.Generic.List<ZENTERIX.MomentInfo>)_is.Read(this.vVideoMoments, 6, false);
            this.vRelatedPid = (System.Collections.Generic.List<long>)_is.Read(this.vRelatedPid, 7, false);
            this.sTopicBrief = (string)_is.Read(this.sTopicBrief, 8, false);
            this.iTopicViews = (int)_is.Read(this.iTopicViews, 9, false);
            this.iTopicComments = (int)_is.Read(this.iTopicComments, 10, false);
            this.iWeight = (int)_is.Read(this.iWeight, 11, false);
            this.sShortTitle = (string)_is.Read(this.sShortTitle, 12, false);
            this.iEnableHotSort = (int)_is.Read(this.iEnableHotSort, 13, false);
            this.sDetailUrl = (string)_is.Read(this.sDetailUrl, 14, false);
            this.vSort = (System.Collections.Generic.List<int>)_is.Read(this.vSort, 15, false);
            this.iDefaultSort = (int)_is.Read(this.iDefaultSort, 16, false);
            this.sCatagray = (string)_is.Read(this.sCatagray, 17, false);
            this.iRankType = (int)_is.Read(this.iRankType, 18, false);
            this.sTag = (string)_is.Read(this.sTag, 19, false);
            this.vTalker = (System.Collections.Generic.List<ZENTERIX.UserBase>)_is.Read(this.vTalker, 20, false);
            this.iDisplayEnchance = (int)_is.Read(this.iDisplayEnchance, 21, false);
            this.vRelatedKeyword = (System.Collections.Generic.List<string>)_is.Read(this.vRelatedKeyword, 22, false);
            this.iTemplateType = (int)_is.Read(this.iTemplateType, 23, false);
            this.lPostTemplateId = (long)_is.Read(this.lPostTemplateId, 24, false);
            this.sTopicStatistics = (string)_is.Read(this.sTopicStatistics, 25, false);
            this.lCreateTime = (long)_is.Read(this.lCreateTime, 26, false);
        }


        /// <summary>
        /// Field labels here are the property names. Renaming a property without updating its label
        /// makes the dump misleading.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iTopicId, "iTopicId");
            _ds.Display(this.sTopicTitle, "sTopicTitle");
            _ds.Display(this.iTopicVideoNum, "iTopicVideoNum");
            _ds.Display(this.sTopicCover, "sTopicCover");
            _ds.Display(this.sTopicVideoTitle, "sTopicVideoTitle");
            _ds.Display(this.sTopicUrl, "sTopicUrl");
            _ds.Display(this.vVideoMoments, "vVideoMoments");
            _ds.Display(this.vRelatedPid, "vRelatedPid");
            _ds.Display(this.sTopicBrief, "sTopicBrief");
            _ds.Display(this.iTopicViews, "iTopicViews");
            _ds.Display(this.iTopicComments, "iTopicComments");
            _ds.Display(this.iWeight, "iWeight");
            _ds.Display(this.sShortTitle, "sShortTitle");
            _ds.Display(this.iEnableHotSort, "iEnableHotSort");
            _ds.Display(this.sDetailUrl, "sDetailUrl");
            _ds.Display(this.vSort, "vSort");
            _ds.Display(this.iDefaultSort, "iDefaultSort");
            _ds.Display(this.sCatagray, "sCatagray");
            _ds.Display(this.iRankType, "iRankType");
            _ds.Display(this.sTag, "sTag");
            _ds.Display(this.vTalker, "vTalker");
            _ds.Display(this.iDisplayEnchance, "iDisplayEnchance");
            _ds.Display(this.vRelatedKeyword, "vRelatedKeyword");
            _ds.Display(this.iTemplateType, "iTemplateType");
            _ds.Display(this.lPostTemplateId, "lPostTemplateId");
            _ds.Display(this.sTopicStatistics, "sTopicStatistics");
            _ds.Display(this.lCreateTime, "lCreateTime");
        }

    }
}
