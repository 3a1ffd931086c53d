/*
 * Carries a single window-mode integer at Jce tag 0, read and written with the same tag.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
	public class AWatchMode :JceStruct
	{
		/// <summary>
		/// 窗口模式，需要调用框架API改变窗口状态到相应的值
		/// </summary>
		public int iWndMode { get; set; }

		public override void ReadFrom(JceInputStream _is)
		{
			iWndMode = _is.Read(iWndMode, 0, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iWndMode, 0);
		}
	}
}
