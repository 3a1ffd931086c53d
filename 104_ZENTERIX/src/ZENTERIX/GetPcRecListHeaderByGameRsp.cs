/*
 * Holds a per-game header response: banner, item, filter tag, entrance and launcher lists, a
 * collection module, two byte lists and an int, JCE-encoded under tags 0 to 5 and 7 to 10. WriteTo
 * and ReadFrom walk those tags in the same ascending order. Display prints all ten fields by name
 * in that order.
 */
extern alias lives;
using System.Collections.Generic;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
	public sealed class GetPcRecListHeaderByGameRsp : JceStruct
	{
		/// <summary>
		/// Backing field for iCardShowLine. It is 0 on a new object, and ReadFrom keeps it when tag
		/// 5 is absent.
		/// </summary>
		private int _iCardShowLine;
		public List<BannerItem> vBanners { get; set; }		/// 轮播图信息
		public List<byte> vContext { get; set; }		/// 上下文
		public List<PcRecItem> vItems { get; set; }		/// 推荐内容
		public List<byte> vACMasterList { get; set; }		/// ACmaster
		/// <summary>
		/// The element type resolves through the extern alias lives to ZENTERIX.FilterTag in that
		/// aliased assembly. ReadFrom and Display repeat the same qualified name.
		/// </summary>
		public List<lives::ZENTERIX.FilterTag> vChildFilterTags { get; set; }		/// 游戏下标签信息
		public PcCollectionModule tCollectionModule { get; set; }		/// 收藏组件
		public List<PcBannerItem> vPcBanner { get; set; }		/// 推荐频道2.0专属轮播图
		public List<PcKingKongEntrance> vKingKongEntrance { get; set; }		/// 推荐频道2.0专属金刚位
		public List<PcGameLauncher> vGameLauncher { get; set; }		/// Pc直播端游戏展示相关数据区

		public int iCardShowLine
		{
			get => _iCardShowLine;
			set => _iCardShowLine = value;
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((object)vBanners, 0);
			_os.Write(vContext, 1);
			_os.Write((object)vItems, 2);
			_os.Write(vACMasterList, 3);
			_os.Write((object)vChildFilterTags, 4);
			// Tag 6 is not used: the writes jump from 5 to 7, and ReadFrom mirrors that gap.
			_os.Write(iCardShowLine, 5);
			_os.Write((JceStruct)tCollectionModule, 7);
			_os.Write((object)vPcBanner, 8);
			_os.Write((object)vKingKongEntrance, 9);
			_os.Write((object)vGameLauncher, 10);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.vBanners = (List<BannerItem>)_is.Read<List<BannerItem>>(vBanners, 0, false);
			this.vContext = (List<byte>)_is.Read<List<byte>>(vContext, 1, false);
			this.vItems = (List<PcRecItem>)_is.Read<List<PcRecItem>>(vItems, 2, false);
			this.vACMasterList = (List<byte>)_is.Read<List<byte>>(vACMasterList, 3, false);
			this.vChildFilterTags = (List<lives::ZENTERIX.FilterTag>)_is.Read<List<lives::ZENTERIX.FilterTag>>(vChildFilterTags, 4, false);
			this.iCardShowLine = _is.Read(this.iCardShowLine, 5, false);
			// tCollectionModule is read as a struct and the four lists after it as generic lists.
			// Any absent tag leaves the previous value, which is null on a new object.
			this.tCollectionModule = (PcCollectionModule)_is.Read<PcCollectionModule>(tCollectionModule, 7, false);
			this.vPcBanner = (List<PcBannerItem>)_is.Read<List<PcBannerItem>>(vPcBanner, 8, false);
			this.vKingKongEntrance = (List<PcKingKongEntrance>)_is.Read<List<PcKingKongEntrance>>(vKingKongEntrance, 9, false);
			this.vGameLauncher = (List<PcGameLauncher>)_is.Read<List<PcGameLauncher>>(vGameLauncher, 10, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display<BannerItem>(this.vBanners, "vBanners");
			_ds.Display<byte>(this.vContext, "vContext");
			_ds.Display<PcRecItem>(this.vItems, "vItems");
			_ds.Display<byte>(this.vACMasterList, "vACMasterList");
			_ds.Display<lives::ZENTERIX.FilterTag>(this.vChildFilterTags, "vChildFilterTags");
			_ds.Display(this.iCardShowLine, "iCardShowLine");
			_ds.Display<PcCollectionModule>(this.tCollectionModule, "tCollectionModule");
			_ds.Display<PcBannerItem>(this.vPcBanner, "vPcBanner");
			_ds.Display<PcKingKongEntrance>(this.vKingKongEntrance, "vKingKongEntrance");
			_ds.Display<PcGameLauncher>(this.vGameLauncher, "vGameLauncher");
		}
	}

}
