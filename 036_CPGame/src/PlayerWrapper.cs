/*
 * Exposes the native player library to managed code and sends game lifecycle events to a metrics
 * service. PlayerWrapper holds only static P/Invoke declarations and the callback delegate types
 * they accept. Its native calls cover setup and teardown, game and live sessions, microphone
 * control and video scaling, while the Set...Fun calls register delegates through which native
 * code reports TS data, frame rates, video size changes, audio and I-frame requests.
 * TSDBReportHelper logs one event and submits it as a tagged metric report.
 */
using System;
using System.Runtime.InteropServices;

namespace CP.Game
{
    /// <summary>
    /// Every import uses Cdecl and an explicit EntryPoint, so the C# name can differ from the
    /// native export, as PlayerWrapper_SetFPSUpdateEvent binds to SetFPSCallbackFun; bool
    /// parameters marshal as 4-byte Win32 BOOL values by default.
    /// </summary>
    public class PlayerWrapper
    {
        public static int YCMEDIA_VIDEORATIOMODE_FULL                   = 0; // 全屏模式
        public static int YCMEDIA_VIDEORATIOMODE_ASPECT_FILL            = 1; // 自适应
        public static int YCMEDIA_VIDEORATIOMODE_ASPECT_FIT             = 2; // 等比铺满

        public static int YCMEDIA_C_LoginMode_Normal                    = 0; // 正常模式
        public static int YCMEDIA_C_LoginMode_Lowlatency                = 1; // 低延时模式
        public static int YCMEDIA_C_LoginMode_ExtraLowlatency           = 3; // 极速低延时模式

        /// <summary>
        /// The DLL is loaded on the first call to any import, so a missing file or export fails at
        /// that call, with DllNotFoundException or EntryPointNotFoundException.
        /// </summary>
        const string dll_name = "PlayerWrapper.dll";

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Init")]
        public static extern int PlayerWrapper_Init(IntPtr main_wnd, IntPtr render_wnd, bool use_opus_audio, string ua);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl, EntryPoint = "UnInit")]
        public static extern int PlayerWrapper_UnInit();

        /// <summary>
        /// user_id and session_id are C# long, so the native side must take 64-bit integers.
        /// </summary>
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl, EntryPoint = "StartGame")]
        public static extern int PlayerWrapper_StartGame(long user_id, long session_id, string room_guid, string ip,
            int tcp_port, int udp_port, int app_id, int login_mode, string game_id, string game_type, bool debugEnv, string game_level);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl, EntryPoint = "StopGame")]
        public static extern int PlayerWrapper_StopGame();

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl, EntryPoint = "StartLive")]
        public static extern int PlayerWrapper_StartLive(string stream_name, long live_id, string mix_json, string repub_json, string config_json);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetMicCapture")]
        public static extern void PlayerWrapper_SetMicCapture(bool bOpen);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl, EntryPoint = "StopLive")]
        public static extern int PlayerWrapper_StopLive();

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetMicMute")]
        public static extern int PlayerWrapper_SetMicMute(bool bMute);

        /// <summary>
        /// Native code keeps only a function pointer to the delegate passed here or to any other
        /// Set...Fun call, so callers must hold a reference to it while callbacks can arrive; a
        /// collected delegate leaves native code calling freed memory.
        /// </summary>
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetTSCallBackFun")]
        public static extern void PlayerWrapper_SetTSCallBackFun(TSCallBackDelegate dg);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DisabledIME")]
        public static extern void PlayerWrapper_DisabledIME(IntPtr wnd);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetFPSCallbackFun")]
        public static extern void PlayerWrapper_SetFPSUpdateEvent(FPSUpdateDelegate dg);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetVideoRatio")]
        public static extern void PlayerWrapper_SetVideoRatio(int mode, double ratio);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetVideoSizeChanged")]
        public static extern void PlayerWrapper_SetVideoSizeChanged(VideoSizeChanged changed);


        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetOnAudioDataFun")]
        public static extern void PlayerWrapper_SetOnAudioDataFun(AudioDataCallback callback);

        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReportBitrateUpdated")]
        public static extern void PlayerWrapper_ReportBitrateUpdated(int bitrate);
        
        [DllImport(dll_name, CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetVideoRequireAnIFrameFun")]
        public static extern void PlayerWrapper_SetVideoRequireAnIFrameFun(VideoRequireAnIFrame callback);

        /// <summary>
        /// Gets a raw pointer and byte count; to keep the bytes, copy them out, e.g.
        /// Marshal.Copy(contentPtr, buffer, 0, length).
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void TSCallBackDelegate(IntPtr contentPtr, int length);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void FPSUpdateDelegate(uint fps);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void VideoSizeChanged(uint top, uint left, uint width, uint height);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void AudioDataCallback(UInt64 streamId);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void VideoRequireAnIFrame(UInt64 streamId);
    }

    public class TSDBReportHelper
    {
        /// <summary>
        /// Optional roomId, serverIp and errorMsg default to empty strings and are sent that way.
        /// </summary>
        public static void GameLifeSpanStatusReport(string gameId, string sessionId, string transferIp, int recovery, int eventCode, int errorCode, long uid, bool dev, string roomId = "", string serverIp = "", string errorMsg = "")
        {
            // Logging comes before the request is built, so the event is logged even if building
            // the request throws.
            BelvaTra.Log.Logging.Impl.Info($"game lifespan report ==> gameId:{gameId},sessionId:{sessionId},transferIp:{transferIp},recovery:{recovery},eventCode:{eventCode}" +
                $"errorCode:{errorCode},roomId:{roomId},serverIp:{serverIp}", null);
            // The dimension and field dictionaries use nested collection initializers without new,
            // which call Add on dictionaries the request already holds, so those must already
            // exist. dev true sends env=test, false sends env=prod; version is null if
            // GetEntryAssembly returns null. timestamp is Unix milliseconds as a double, e.g. 1.5
            // s past the epoch gives 1500. SendAsync's return value is dropped, so the caller
            // learns nothing of the send.
            MsgMgr.Utility.TSDBReport.SendAsync(new MsgMgr.Utility.TSDBReportReq()
            {
                sMetricName = "cpp.cloudgame.clientevent",
                tId = MsgMgr.CenterInfo.Instance.UserId(false),
                tDimensionDict =
                {
                    {"client_type" , "pc"},
                    {"serverip" , serverIp},
                    {"env" , dev ? "test":"prod" },
                    {"_uid" , $"{uid}" },
                    {"guid" , roomId},
                    {"version" , System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version?.ToString()},
                    {"game_id" , gameId},
                    {"game_type" , "0"},
                    {"error_msg" , errorMsg},
                    {"session_id" , sessionId},
                    {"recovery" , recovery.ToString() },
                    {"transferip" , transferIp}
                },
                tFieldDict =
                {
					{ "timestamp", (double)new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds() },
					{ "event", (double)eventCode},
					{ "error_code", (double)errorCode}
				}
            });
        }
    }
}
