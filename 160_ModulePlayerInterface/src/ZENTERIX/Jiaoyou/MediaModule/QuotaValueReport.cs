/*
 * Sends monitoring metrics through ReportItem objects. RealTimeReport creates a single item and
 * keeps no reference to it. TickTimeReport keeps one pending item per combined key in a static
 * dictionary and adds to it until the item raises ReportAct; acFunction then removes the key. The
 * dictionary is also the Monitor lock object for both TickTimeReport and acFunction.
 */
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using System;
using System.Collections.Generic;

namespace Zenterix.Jiaoyou.MediaModule
{
    /// <summary>
    /// 监控上报,有默认值的参数不需要赋值
    /// </summary>
    public class QuotaValueReport
    {
        public static void RealTimeReport(string sFildName, long lValue,
              string sDimensionsValue = "jiao_you_sdk", string sDimensions = "quality", string sServiceName = "huyapc.client.report.service")
        {
            // lValue goes into the same argument slot where TickTimeReport passes lTimeOut.
            new ReportItem(sFildName, lValue, sDimensionsValue, sDimensions,
               sServiceName, TickTimeType.None, "");
        }
        public static void TickTimeReport(string sFildName,
            TickTimeType iType = TickTimeType.Begin,
            string sDimensionsValue = "jiao_you_sdk",
            string sDimensions = "quality",
            string sServiceName = "huyapc.client.report.service", long lTimeOut = 10, string sExternMatch = "")
        {
            // If the lock isn't obtained within 100 ms, the report is dropped without logging.
            if (System.Threading.Monitor.TryEnter(_item, 100))
            {
                try
                {
                    // The key joins the parts with no separator. For example, the defaults with
                    // service "s" give "squalityjiao_you_sdk".
                    if (!_item.ContainsKey(sServiceName + sDimensions + sDimensionsValue + sExternMatch))
                    {
                        _item.Add(sServiceName + sDimensions + sDimensionsValue + sExternMatch, new ReportItem(sFildName, lTimeOut, sDimensionsValue, sDimensions,
                           sServiceName, iType, sExternMatch));
                        // Subscribing lets the item remove its own key through acFunction when it
                        // reports.
                        _item[sServiceName + sDimensions + sDimensionsValue + sExternMatch].ReportAct += acFunction;
                    }
                    else
                    {
                        _item[sServiceName + sDimensions + sDimensionsValue + sExternMatch].addItem(sFildName, lTimeOut, sDimensionsValue, sDimensions,
                           sServiceName, iType, sExternMatch);
                    }
                }
                catch (Exception exp)
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("excption:{0}", exp.ToString()), true));
                }
                finally {
                    System.Threading.Monitor.Exit(_item);
                }
            }

        }
        public static void acFunction(string key)
        {
            // On a 1 s timeout the entry stays, and later calls with the same key go to addItem on
            // the existing item.
            if (System.Threading.Monitor.TryEnter(_item, 1000))
            {
                try
                {
                    if (_item.ContainsKey(key))
                    {
                        _item.Remove(key);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(_item);
                }
            }
        }
        static Dictionary<string, ReportItem> _item = new Dictionary<string, ReportItem>();
    }
}
