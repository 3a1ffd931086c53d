using BelvaTra;
using SynoTec.MiniProgram.Ext;

namespace SynoTec.MiniProgram.Report
{
    /// <summary>
    /// The mini programs' usage reports; the report service is not in the code, so each is logged.
    /// </summary>
    internal static class MiniProgramReportProxy
    {
        public static void ReportLaunchMiniProgram(ExtMainTypeInfo extMainTypeInfo)
        {
            LogHelper.LogInfo($"MiniProgram launch ext=>{extMainTypeInfo?.ExtMain?.extUuid} name=>{extMainTypeInfo?.ExtMain?.extName} type=>{extMainTypeInfo?.ExtType}");
        }
    }
}
