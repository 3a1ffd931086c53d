/*
 * Holds the reply to a props-list request as a Jce struct. It carries the item list, an md5
 * string, three short counts and switches, an activity config and a limit amount. WriteTo and
 * ReadFrom map each field to the same tag numbers, 1 through 7, so the two methods must change
 * together. Display prints the fields in that same order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>获取道具信息接口返回</summary>
	public sealed class GetPropsListRsp : JceStruct
	{
		#region 424 9e5609371dd1406396a2a84dd5b3f71a
		/// <summary>
		///  道具列表
		/// </summary>
		public List<PropsItem> vPropsItemList { get; set; }
		#endregion
		#region 7a5c020839e4c4f8bfc4d9415c20dbbc
		/// <summary>
		/// Starts as an empty string rather than null, so WriteTo and Display see a non-null md5 on
		/// an instance that was never read into.
		/// </summary>
		private string _sMd5 = "";
		/// <summary>
		///  md5
		/// </summary>
		public string sMd5
		{
			get
			{
				return _sMd5;
			}
			set
			{
				_sMd5 = value;
			}
		}
		#endregion
		#region 46e53be25fcb9204f535e1bfb33e68b2
		private short _iNewEffectSwitch;
		/// <summary>
		///  新特效开关
		/// </summary>
		public short iNewEffectSwitch
		{
			get
			{
				return _iNewEffectSwitch;
			}
			set
			{
				_iNewEffectSwitch = value;
			}
		}
		#endregion
		#region 0ed6d0b83afe5eaf062490537ed2a9a7
		private short _iMirrorRoomShowNum;
		/// <summary>
		///  横屏展示道具数目
		/// </summary>
		public short iMirrorRoomShowNum
		{
			get
			{
				return _iMirrorRoomShowNum;
			}
			set
			{
				_iMirrorRoomShowNum = value;
			}
		}
		#endregion
		#region 7db3f901094b4da108add4287d057041
		private short _iGameRoomShowNum;
		/// <summary>
		///  游戏竖屏展示道具数目
		/// </summary>
		public short iGameRoomShowNum
		{
			get
			{
				return _iGameRoomShowNum;
			}
			set
			{
				_iGameRoomShowNum = value;
			}
		}
		#endregion
		#region 0183a21c9627b9ebc19861c75ed1d79f
		/// <summary>
		///  道具活动配置项
		/// </summary>
		public PropsActivity tPropsAct { get; set; }
		#endregion
		#region 5df3b079bacf4c216ee86d26c04cbd41
		/// <summary>
		/// Defaults to -1, unlike the other numeric fields, which start at 0. This is the value
		/// sent under tag 7 when nothing sets it.
		/// </summary>
		private long _lOnceLimitGreenBean = -1L;
		/// <summary>
		///  连击组合弹幕的限流金额
		/// </summary>
		public long lOnceLimitGreenBean
		{
			get
			{
				return _lOnceLimitGreenBean;
			}
			set
			{
				_lOnceLimitGreenBean = value;
			}
		}
		#endregion
		/// <summary>
		/// Leaves the list null. ReadFrom or the caller has to supply it before any code iterates
		/// vPropsItemList.
		/// </summary>
		public GetPropsListRsp()
		{
			vPropsItemList = null;
		}
		#region Serialization
		/// <summary>
		/// The tag numbers are each field's identity on the wire. Renumbering one breaks reading by
		/// any peer that still uses the old tags. Tag 0 is not used in this struct.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			//4 vPropsItemList
			_os.Write(vPropsItemList, 1);
			//1 sMd5
			_os.Write(sMd5, 2, true);
			//1 iNewEffectSwitch
			_os.Write(iNewEffectSwitch, 3);
			//1 iMirrorRoomShowNum
			_os.Write(iMirrorRoomShowNum, 4);
			//1 iGameRoomShowNum
			_os.Write(iGameRoomShowNum, 5);
			//4 tPropsAct
			_os.Write(tPropsAct, 6);
			//0 lOnceLimitGreenBean
			_os.Write(lOnceLimitGreenBean, 7);
		}
		/// <summary>
		/// Each read passes the field's current value and false as the required flag, so a missing
		/// tag does not fail the read. The tags are read in the same order WriteTo writes them.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.vPropsItemList = (List<PropsItem>)_is.Read(this.vPropsItemList, 1, false);
			this.sMd5 = _is.Read(this.sMd5, 2, false);
			this.iNewEffectSwitch = _is.Read(this.iNewEffectSwitch, 3, false);
			this.iMirrorRoomShowNum = _is.Read(this.iMirrorRoomShowNum, 4, false);
			this.iGameRoomShowNum = _is.Read(this.iGameRoomShowNum, 5, false);
			this.tPropsAct = (PropsActivity)_is.Read(this.tPropsAct, 6, false);
			this.lOnceLimitGreenBean = _is.Read(this.lOnceLimitGreenBean, 7, false);
		}
		/// <summary>
		/// Prints every field under its property name at the given indent level. The names are
		/// literals, so they need updating whenever a property is renamed.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.vPropsItemList, "vPropsItemList");
			_ds.Display(this.sMd5, "sMd5");
			_ds.Display(this.iNewEffectSwitch, "iNewEffectSwitch");
			_ds.Display(this.iMirrorRoomShowNum, "iMirrorRoomShowNum");
			_ds.Display(this.iGameRoomShowNum, "iGameRoomShowNum");
			_ds.Display(this.tPropsAct, "tPropsAct");
			_ds.Display(this.lOnceLimitGreenBean, "lOnceLimitGreenBean");
		}
		#endregion
	}
}
