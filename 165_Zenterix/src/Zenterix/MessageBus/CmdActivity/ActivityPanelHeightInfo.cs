/*
 * Holds one settable integer, the height of an activity panel.
 */
namespace Zenterix.MessageBus.CmdActivity
{
	public class ActivityPanelHeightInfo
	{
		public int iActivityPanelHeight
		{
			get;
			set;
		}
	}
}
