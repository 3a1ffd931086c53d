/*
 * Decodes start parameters from the first argument, lets only the process that creates the named
 * mutex go on, and sets up logging, TLS protocols, the metric and download singletons and the pipe
 * server, then blocks in a windowless app loop. A watchdog task polls the pipe every 5 seconds and
 * exits the app loop once no client is connected. One CancellationTokenSource is shared by the
 * metric, download manager, pipe server and watchdog; shutdown cancels it, waits 5 seconds, stops
 * the log writer and terminates the process.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using SuperDownload.Common;
using SuperDownload.IPC;
using SuperDownload.Logging;
using SuperDownload.Report;
using JceSharp;

namespace SuperDownload
{
    internal class Program
    {
        public const string LogTag = "SuperDownload";

        public static ZENTERIX.UserId UserId { get; private set; } = new ZENTERIX.UserId();

        /// <summary>
        /// Set from the start parameters; it also selects Debug rather than Info as the log level.
        /// </summary>
        public static bool SIsDev { get; private set; }

        private static ManualResetEvent _sEvent = new ManualResetEvent(false);

        private static void Main(string[] args)
        {
            // Without an argument there are no start parameters, so the process ends at once with
            // exit code 0.
            if (args.Length < 1)
            {
                Native.TerminateProcess(Process.GetCurrentProcess(), 0);
                return;
            }

            // The argument is base64 text whose bytes are deserialized into StartParams; malformed
            // base64 throws from Convert here, before the try block is entered.
            var param = WupHelper.ByteToResp<StartParams>(Convert.FromBase64String(args[0]));

            // Requests initial ownership; global is true only when this call created the mutex, so
            // a second process with the same name returns at once and goes straight to the finally
            // block's shutdown.
            var mutex = new Mutex(true, param.MutexName, out var global);
            var cts = new CancellationTokenSource();
            try
            {
                if (!global)
                {
                    return;
                }

                // Identity fields from the start parameters, copied into the static UserId.
                UserId = new ZENTERIX.UserId
                {
                    lUid = param.Uid,
                    sGuid = param.Guid,
                    sToken = param.Token,
                    iTokenType = param.TokenType,
                    sZenteRixUA = param.ZenterixUa,
                    sDeviceInfo = param.DeviceInfo,
                    sQIMEI = param.QiMeiId
                };
                SIsDev = param.IsDev;

                // The sink is created before the first log line, with Debug level when IsDev is
                // set and Info otherwise.
                Logger.Sink = new LogSinkImpl(param.LogPath, param.IsDev ? LogLevel.Debug : LogLevel.Info);
                Logger.TryGet(LogLevel.Info, LogTag)
                    ?.Log($"Start SuperDownload, IsDev={SIsDev}, Version = {GetCurrentVersion()}");
                Logger.TryGet(LogLevel.Debug, LogTag)
                    ?.Log($"Start SuperDownload, MutexName={param.MutexName},PipeName = {param.PipeName}");

                // Applies to ServicePointManager-based connections in this process, enabling TLS
                // 1.0 through 1.3.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls 
                                                       | SecurityProtocolType.Tls11
                                                       | SecurityProtocolType.Tls12 
                                                       | SecurityProtocolType.Tls13;

                // Both singletons and the pipe server get cts, so the cancel in finally reaches
                // them together.
                Metric.Instance = new Metric(cts);
                DownloadManager.Instance = new DownloadManager(cts);
                var pipeServer = new PipeServer(param.PipeName, cts);
                pipeServer.Start();
                var app = new AppNoWindow();
                // The first check runs 5 seconds after start; no connected client, cancellation
                // (Task.Delay throws) or any error all lead to app.Exit in finally, so app.Run
                // returns.
                _ = Task.Run(async () =>
                {
                    try
                    {
                        //检查是否有客户端连接
                        var dur = TimeSpan.FromSeconds(5);
                        while (true)
                        {
                            await Task.Delay(dur, cts.Token);
                            if (!pipeServer.HaveConnected())
                            {
                                break;
                            }

                            Logger.TryGet(LogLevel.Debug, LogTag)?.Log("have connected client");
                        }

                        Logger.TryGet(LogLevel.Info, LogTag)?.Log("no client connected, exit");
                    }
                    catch (Exception e)
                    {
                        Logger.TryGet(LogLevel.Error, LogTag)?.Log("RunLoop Error: " + e.Message);
                    }
                    finally
                    {
                        app.Exit();
                    }
                }, cts.Token);

                // Blocks the main thread until app.Exit is called.
                app.Run();
                Logger.TryGet(LogLevel.Info, LogTag)?.Log("exit");
            }
            catch (Exception e)
            {
                Logger.TryGet(LogLevel.Error, LogTag)?.Log(e.Message);
                Trace.WriteLine(e);
            }
            finally
            {
                // Only the owner may release the mutex; a process that did not create it just
                // disposes its handle.
                if (global)
                {
                    mutex.ReleaseMutex();
                }

                mutex.Dispose();
                // Cancelling first and sleeping 5 seconds gives the download, pipe and metric work
                // time to stop and log while the log writer still runs; only then is the writer
                // stopped and the process terminated.
                cts.Cancel();
                Thread.Sleep(TimeSpan.FromSeconds(5));
                Logger.Sink?.Exit();
                Native.TerminateProcess(Process.GetCurrentProcess(), 0);
            }
        }

        public static Version GetCurrentVersion()
        {
            try
            {
                var v = Assembly.GetExecutingAssembly().GetName().Version;
                if (v != null)
                {
                    return v;
                }

                return new Version(0, 0, 0, 0);
            }
            catch (Exception e)
            {
                Logger.TryGet(LogLevel.Error, LogTag)
                    ?.Log("GetCurrentVersion Error: " + e.Message);
                return new Version(0, 0, 0, 0);
            }
        }
    }
}
