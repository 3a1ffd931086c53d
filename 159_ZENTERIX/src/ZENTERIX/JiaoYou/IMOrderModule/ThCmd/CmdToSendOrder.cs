
/*
 * An empty class whose constructor does nothing and which holds no state.
 */
namespace Zenterix.JiaoYou.IMOrderModule.ThCmd
{
    public class CmdToSendOrder
	{
		public CmdToSendOrder()
		{
			
		}
	}
}
