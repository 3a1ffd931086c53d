/*
 * Request for one page of recommended companions: the caller's identity, a filter and a sort order
 * travel as nested structs at tags 0 to 2, and the page number at tag 3.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// 首页推荐陪玩列表请求
	/// </summary>
	public sealed class RecMasterListReq : JceStruct
	{
		/// <summary>
		/// 操作人
		/// <br>required: true</br>
		/// </summary>
		public UserId tId { get; set; }

		/// <summary>
		/// 查询条件
		/// <br>required: true</br>
		/// </summary>
		public MasterFilter tFilter { get; set; }

		/// <summary>
		/// 排序信息
		/// <br>required: true</br>
		/// </summary>
		public MasterSorter tSorter { get; set; }

		/// <summary>
		/// 页面
		/// </summary>
		private int _iPage;

		/// <summary>
		/// 页面
		/// </summary>
		public int iPage
		{
			get => _iPage;
			set => _iPage = value;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(tFilter, 1);
			_os.Write(tSorter, 2);
			_os.Write(iPage, 3);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Tags here mirror WriteTo and every field is read as optional; the result is cast
			// back to its struct type, and the current value is passed in as the default.
			tId = (UserId)_is.Read(tId, 0, false);
			tFilter = (MasterFilter)_is.Read(tFilter, 1, false);
			tSorter = (MasterSorter)_is.Read(tSorter, 2, false);
			iPage = _is.Read(iPage, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var d = new JceDisplayer(_os, _level);
			d.Display(tId, "tId");
			d.Display(tFilter, "tFilter");
			d.Display(tSorter, "tSorter");
			d.Display(iPage, "iPage");
		}
	}
}
