
/*
 * Provides a static hook taking a numeric action code and its name.
 */
namespace Zenterix.JiaoYou.Module.ToolFun
{
    public partial class ReportHelper
    {
        public static void UserActionReport(int iAction, string ActionName)
        {
        }

    }
}
