/*
 * Reports a client-login quality metric through Report.Metric.Report, tagging each entry with the
 * product version of ralvaza.dll read from the current working directory. The version string is
 * cached in a static field after the first successful read. While the file is missing the string
 * stays empty, so later calls look again and report an empty target_version in the meantime.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace BelvaTra.LoginAgent
{
    public class ZenterixReportHelper
    {
        private static string sElriliaVersion = "";

        /**
         * 自定义日志类型
         * @param sName 自定义日志的名字
         * @param iBackCode 返回码 
         * @param sBackContext 返回信息
         */
        public static void loginQuality(string sName, int iBackCode, string sBackContext = "")
        {
            try
            {
                // An empty cache means no version has been read yet. The path uses the process's
                // current directory rather than the executable's folder, so changing the working
                // directory changes which file is found.
                if (sElriliaVersion.Length == 0) 
                {
                    string sFileCilePath = Directory.GetCurrentDirectory();
                    sFileCilePath += @"\ralvaza.dll";

                    if (System.IO.File.Exists(sFileCilePath))
                    {

                        FileVersionInfo? version = FileVersionInfo.GetVersionInfo(sFileCilePath);
                        if (version != null)
                        {
                            // Built from the product version parts; for example, major 1, minor 2,
                            // build 3 and private 4 give 1.2.3.4.
                            sElriliaVersion = string.Format("{0}.{1}.{2}.{3}",
                                                        version.ProductMajorPart,
                                                        version.ProductMinorPart,
                                                        version.ProductBuildPart,
                                                        version.ProductPrivatePart);
                        }
                    }
                }
                // The return code is sent under the cost_time key and the name under user, with
                // the function tag set to the client-login item. Any exception, including one from
                // the report call, is swallowed.
                BelvaTra.Report.Metric.Report(new List<Tuple<string,string>>()
                    { new Tuple<string,string>("function",BelvaTra.Report.BrasaVia.ReportItemFunction.kClientLogin.ToString()),
                    new Tuple<string,string>("cost_time",iBackCode.ToString()),
                    new Tuple<string,string>("back_context",sBackContext),
                    new Tuple<string,string>("target_version",sElriliaVersion),
                    new Tuple<string,string>("user",sName)
                    },(List<Tuple<string,double>>)null, Report.BrasaVia.sCommonMetricName, false);
            }
            catch
            {
            }
        }
    }
}
