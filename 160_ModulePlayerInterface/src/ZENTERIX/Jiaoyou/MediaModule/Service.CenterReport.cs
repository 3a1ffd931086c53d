/*
 * Reports client quality metrics to a remote metric service, either as one immediate value or as a
 * timed session. A ReportItem binds itself to one service name, dimension name and dimension value
 * on its first accepted addItem and rejects later calls that name others. A Begin call stamps a
 * start time and arms a timer, and Continue calls stamp intermediate points. An End call or the
 * timer firing runs _reportTick, which turns the stamps into millisecond durations. Each report
 * goes out through _sendQualityReportData as a packed request carrying user, client version and
 * dimension data.
 */
using System;

using System.Collections.Generic;
using Zenterix.Jiaoyou.MediaModule;

using System.Timers;
using Wup;

using ZENTERIX;


using System.IO;
using System.Diagnostics;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
namespace Zenterix.Jiaoyou.MediaModule
{
    /// <summary>
    /// One named field of a report; lValue holds a plain value, raw DateTime ticks while a session
    /// is open, or milliseconds once converted.
    /// </summary>
    public class ReportItemValue
    {
        public string sFildName;
        public long lValue;
    }


    public class ReportItem
    {
        /// <summary>
        /// Called after a session report with the service name, dimensions, dimension value and
        /// extra match string joined together; when it is unset, nothing is called.
        /// </summary>
        public Action<string> ReportAct;


        string _sDimensionsValue = "";
        string _sDimensions ="";
        string _sServiceName = "";
        string _sExternMatch = "";

        /// <summary>
        /// Pending session stamps keyed by stage, one list per stage; a Continue or End list only
        /// exists while a Begin entry does.
        /// </summary>
        Dictionary<TickTimeType, List<ReportItemValue>> _filed = new Dictionary<TickTimeType, List<ReportItemValue>>();


        /// <summary>
        /// Timeout in seconds from the latest Begin call, reported as milliseconds when the timer
        /// fires before any End.
        /// </summary>
        long _lTimeOut = 0;

        System.Timers.Timer tm;

        public ReportItem(string sFildName, long lValue, string sDimensionsValue = "jiao_you_sdk", string sDimensions="quality", string sServiceName = "huyapc.client.report.service", TickTimeType iType = TickTimeType.None, string sExternMatch = "")
        {
            // The first item also fixes the service name and dimensions; a rejected item is
            // ignored here because the result is dropped.
            addItem(sFildName, lValue, sDimensionsValue, sDimensions, sServiceName, iType, sExternMatch);
        }

        /// <summary>
        /// Cancels a running session without reporting it: the timer stops and all pending stamps
        /// are discarded.
        /// </summary>
        public void cls()
        {
            if (tm != null && tm.Enabled)
            {
                tm.Stop();
            }
            _filed.Clear();
        }

        /// <summary>
        /// Returns false for empty names or, once bound, for names other than the bound ones. For
        /// None, value is sent at once as the field value; for timed types it is a timeout in
        /// seconds.
        /// </summary>
        public bool addItem(string sFildName, long value, string sDimensionsValue = "jiao_you_sdk", string sDimensions = "quality",  string sServiceName = "huyapc.client.report.service", TickTimeType iType = TickTimeType.None, string sExternMatch = "")
        {
            if (sDimensionsValue.Length == 0 || sDimensions.Length == 0 || sServiceName.Length == 0)
            {
                return false;
            }
            if ((_sDimensionsValue.Length > 0 && _sDimensionsValue != sDimensionsValue) || (_sDimensions.Length > 0 && _sDimensions != sDimensions) || (_sServiceName.Length > 0 && _sServiceName != sServiceName))
            {
                return false;
            }
           
            _sDimensionsValue = sDimensionsValue;

            _sDimensions = sDimensions;

            _sServiceName = sServiceName;

            _sExternMatch = sExternMatch;


            // send one
            if (iType == TickTimeType.None)
            {
                
                var La = new List<ReportItemValue>();
                La.Add(new ReportItemValue() { sFildName = sFildName, lValue = value });

                _sendQualityReportData(La);

            }
            else
            {
                if (tm == null)
                {
                    tm = new System.Timers.Timer();
                    // The timer fires once per start: the handler stops it before reporting, and
                    // each Begin or Continue restarts it.
                    tm.Elapsed += (s, argv) =>
                    {
                        tm.Stop();
                        _reportTick();
                    };

                }


                // This is set on every timed call, so Continue and End also change the interval;
                // System.Timers.Timer throws for an interval of zero or less, so value must be
                // positive.
                tm.Interval = value * 1000;


                if (iType == TickTimeType.Begin)
                {
                    tm.Stop();

                    // A Begin while a session is open first closes that session through a
                    // recursive End call, with ReportAct cleared so that the forced close raises
                    // no callback.
                    if (_filed.ContainsKey(TickTimeType.Begin))
                    {
                        // send pre to timeout 
                        var act = ReportAct;
                        ReportAct = null;
                        addItem(sFildName,_lTimeOut, sDimensionsValue, sDimensions, sServiceName, TickTimeType.End, sExternMatch);
                        ReportAct = act;
                    }
                    _filed.Clear();

                    _lTimeOut = value;

                    _filed.Add(TickTimeType.Begin, new List<ReportItemValue>());
                    _filed[TickTimeType.Begin].Add(new ReportItemValue() { lValue = DateTime.Now.Ticks, sFildName = sFildName});

                    tm.Start();
                }
                else if (iType == TickTimeType.Continue)
                {
                    // Continue and End without a prior Begin are rejected and add no stamp.
                    if (_filed.ContainsKey(TickTimeType.Begin) == false)
                    {
                        return false;
                    }
                    // Stopping and restarting resets the countdown, so the timeout counts from the
                    // latest Continue.
                    tm.Stop();

                    List<ReportItemValue> Lb = null;

                    if (_filed.ContainsKey(TickTimeType.Continue))
                    {
                        Lb = _filed[TickTimeType.Continue];
                    }
                    else
                    {
                        Lb = new List<ReportItemValue>();
                        _filed.Add(TickTimeType.Continue, Lb);
                    }

                    Lb.Add(new ReportItemValue() { sFildName = sFildName ,  lValue = DateTime.Now.Ticks });

                    tm.Start();
                }
                else if (iType == TickTimeType.End)
                {
                    if (_filed.ContainsKey(TickTimeType.Begin) == false)
                    {
                        return false;
                    }

                    List<ReportItemValue> La = null;
                    if (_filed.ContainsKey(TickTimeType.End))
                    {
                        La = _filed[TickTimeType.End];
                    }
                    else
                    {
                        La = new List<ReportItemValue>();
                        _filed.Add(TickTimeType.End, La);
                    }
 
                    La.Add(new ReportItemValue() { sFildName= sFildName,  lValue = DateTime.Now.Ticks });


                    // End does not stop the timer; the report clears the stamps, so a later timer
                    // tick finds no Begin and sends nothing.
                    _reportTick();
                }
            }

            return true;

        }

        /// <summary>
        /// Turns the pending stamps into durations and sends them; when no Begin stamp exists it
        /// only clears.
        /// </summary>
        void _reportTick()
        {
            var value = new List<ReportItemValue>();

            if (_filed.ContainsKey(TickTimeType.Begin) && _filed[TickTimeType.Begin].Count > 0)
            {


                string sFildName = _filed[TickTimeType.Begin][0].sFildName;
                long Start = _filed[TickTimeType.Begin][0].lValue;

                // Each Continue becomes milliseconds since Begin, while Start and sFildName track
                // the latest stamp so that End is measured from it. Example: Begin at 0 s,
                // Continue at 2 s, End at 5 s gives Continue=2000 and End=3000.
                if (_filed.ContainsKey(TickTimeType.Continue))
                {
                    for (int i = 0; i < _filed[TickTimeType.Continue].Count; i++)
                    {
                        long continueTicks = _filed[TickTimeType.Continue][i].lValue;
                        // The conversion overwrites the stored tick value in place, so the same
                        // list is then sent as milliseconds.
                        _filed[TickTimeType.Continue][i].lValue = (long)TimeSpan.FromTicks(continueTicks - _filed[TickTimeType.Begin][0].lValue).TotalMilliseconds;
                        value.Add(_filed[TickTimeType.Continue][i]);
                        sFildName = _filed[TickTimeType.Continue][i].sFildName;
                        Start = continueTicks;
                    }

                    _sendQualityReportData(_filed[TickTimeType.Continue]);
                }
                // No End means the timer fired: a timeout field named after the last stage is sent
                // with the configured timeout, so 10 seconds gives 10000.
                if (_filed.ContainsKey(TickTimeType.End) == false)
                {
                    var timeoutItem = new ReportItemValue() { lValue = (long)TimeSpan.FromSeconds(_lTimeOut).TotalMilliseconds , sFildName = sFildName};
                    value.Add(timeoutItem);
                    _sendQualityReportData(new List<ReportItemValue>() { timeoutItem });
                }
                else
                {
                    _filed[TickTimeType.End][0].lValue = (long)TimeSpan.FromTicks(_filed[TickTimeType.End][0].lValue - Start).TotalMilliseconds;
                    value.Add(_filed[TickTimeType.End][0]);
                    _sendQualityReportData(_filed[TickTimeType.End]);
                }


                if (ReportAct != null)
                {
                    ReportAct(_sServiceName + _sDimensions + _sDimensionsValue+_sExternMatch);
                }
            }

            _filed.Clear();
        }



        /// <summary>
        /// Returns the file's version resource string, or an empty string when the file is missing
        /// or reading it throws.
        /// </summary>
        private String _getFileVersion(string fileName)
        {
            String result = "";
            try
            {
                FileInfo file = null;
                file = new FileInfo(fileName);
                if (file != null && file.Exists)
                {
                    result = FileVersionInfo.GetVersionInfo(fileName).FileVersion;
                }
                else
                {
                    Console.WriteLine("指定的文件路径不正确!");
                }
            }
            catch { };
            return result;
        }

        /// <summary>
        /// Sends the given fields as one metric record under the bound service name; exceptions are
        /// swallowed, so failures before the request is queued are silent.
        /// </summary>
        public void _sendQualityReportData(List<ReportItemValue> value)
        {
            try
            {
                ZENTERIX.MetricDetailSet sendmsg = new ZENTERIX.MetricDetailSet();



                sendmsg.vMetricDetail = new List<ZENTERIX.MetricDetail>();

                sendmsg.tId = global::MsgBus.CenterInfo.Instance().UserId(false);



                ZENTERIX.MetricDetail mdata = new ZENTERIX.MetricDetail();
                sendmsg.vMetricDetail.Add(mdata);


                mdata.sMetricName = _sServiceName;

                mdata.iTS = System.DateTime.Now.Ticks;

                mdata.vDimension = new List<Dimension>();

                mdata.vFiled = new List<Field>();

                mdata.vDimension.Add(new ZENTERIX.Dimension { sName = _sDimensions, sValue = _sDimensionsValue });

                // The client version is read from an executable in the application base directory
                // on each send.
                mdata.vDimension.Add(new ZENTERIX.Dimension { sName = "client_version", sValue =  _getFileVersion(AppDomain.CurrentDomain.SetupInformation.ApplicationBase +@"\DaldeVio.exe") });
                
                mdata.vDimension.Add(new ZENTERIX.Dimension { sName = "uid", sValue = global::MsgBus.CenterInfo.Instance().UserId(false).lUid.ToString() });

                string sShowLog = "";

                {
                    foreach (ReportItemValue vtemp in value)
                    {
                        mdata.vFiled.Add(new ZENTERIX.Field { sName = vtemp.sFildName, fValue = vtemp.lValue });
                        sShowLog = sShowLog + string.Format("[{0}={1}]", vtemp.sFildName, vtemp.lValue);
                    }
                }


                Trace.WriteLine(string.Format("gll: 上传数据 ...{0}/{1}/{2}/{3}=>{4}\r\n", _sServiceName, _sDimensions, _sDimensionsValue , _sExternMatch,sShowLog));


                // 发送上报数据包
                Zenterix.MessageBus.CmdNet.TafReq _reqpkt = new Zenterix.MessageBus.CmdNet.TafReq();

                _reqpkt.Pack = WupHelper.MakeupPacket(sendmsg, "metric", "reportDetailV2");

                _reqpkt.eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.ModeDefault;



                // A null response packet is treated as a failed upload and logged through the
                // message bus.
                _reqpkt.act += (WupPack) =>
                {
                    if (WupPack == null)
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog("update report fail.", true));
                    }
                };

                Zenterix.MessageBus.NetImpl.Impl.NetRequest(_reqpkt);
            }
            catch
            {
            }
        }

    }
}
