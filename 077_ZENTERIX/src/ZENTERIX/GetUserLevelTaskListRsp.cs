/*
 * Holds two lists and a message string under tags 0 to 2. WriteTo and ReadFrom walk the fields in
 * the same tag order, and Display prints them with their names.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>GetUserLevelTaskListRsp</summary>
	public sealed class GetUserLevelTaskListRsp : Wup.Jce.JceStruct
	{
		#region Property
		/// <summary>vTaskInfo</summary>
		public List<ZENTERIX.UserLevelTaskInfo> vTaskInfo { get; set; }
		/// <summary>sMessage</summary>
		public string sMessage
		{
			get => _sMessage;
			set => _sMessage = value;
		}
		/// <summary>vTabTask</summary>
		public List<ZENTERIX.UserLevelTabTaskInfo> vTabTask { get; set; }
		#endregion

		#region Serialize & Deserialize
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			// The two list properties have no initializer, so they stay null until they are
			// assigned or read from a stream.
			_os.Write(vTaskInfo, 0);
			_os.Write(sMessage, 1, true);
			_os.Write(vTabTask, 2);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// Because each tag is optional, a response lacking tag 0 or tag 2 keeps whatever list
			// the instance already held.
			this.vTaskInfo = _is.Read(vTaskInfo, 0, false);
			this.sMessage = _is.Read(sMessage, 1, false);
			this.vTabTask = _is.Read(vTabTask, 2, false);
		}
		#endregion

		#region Display
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(vTaskInfo, "vTaskInfo");
			_ds.Display(sMessage, "sMessage");
			_ds.Display(vTabTask, "vTabTask");
		}
		#endregion
		#region Field
		private string _sMessage = "";
		#endregion
	}
}
