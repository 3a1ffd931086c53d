/*
 * Gathers settings for an SDK process start: log location, SDK directory, app and user ids, a pipe
 * name, the streams to play, client identity, environment, session and token data, a device id and
 * a render mode. WriteTo emits tags 0 to 14 in declaration order, and ReadFrom reads them back in
 * the same order, passing each current value as the fallback.
 */
using System.Collections.Generic;
using  Wup.Jce;

namespace VelreNex.MultiViewWatch
{
    public sealed class SdkProcessStartParam : JceStruct
    {
        /// <summary>
        /// 日志目录
        /// </summary>
        public string logDir { get; set; } = "";
        /// <summary>
        /// 日志前缀
        /// </summary>
        public string logNamePrefix { get; set; } = "";
        /// <summary>
        /// dll目录
        /// </summary>
        public string internalSdkDir { get; set; } = "";
        /// <summary>
        /// 客户端气泡程序id
        /// </summary>
        public int appId { get; set; } = 0;
        public long uid { get; set; } = 0;
        /// <summary>
        /// 管道名
        /// </summary>
        public string pipeName { get; set; } = "";
        /// <summary>
        /// Starts as an empty list. Each StreamInfo entry is nested as a JCE struct inside the list
        /// at tag 6.
        /// </summary>
        public List<StreamInfo> streamList { get; set; } = new List<StreamInfo>();
        /// <summary>
        /// ua
        /// </summary>
        public string ua { get; set; } = "";
        /// <summary>
        /// 乱斗app 号
        /// </summary>
        public string appSrc { get; set; } = "";
        /// <summary>
        /// 1正式环境，2测试环境,3预发布
        /// </summary>
        public int runEnv { get; set; } = 0;
        public long sid { get; set; } = 0;
        public string token { get; set; } = "";
        /// <summary>
        /// token版本
        /// </summary>
        public int tokenType { get; set; } = 0;
        /// <summary>
        /// 设备得ID号
        /// </summary>
        public string guid { get; set; } = "";
        /// <summary>
        /// 多画面观看渲染模式，参考QCloudSdkPcViewRenderMode
        /// </summary>
        public int renderMode { get; set; } = 1;

        /// <summary>
        /// Strings go through the three-argument Write with true, while numbers and the list use
        /// the two-argument form. ReadFrom must use the same tag for each field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.logDir, 0, true);
            _os.Write(this.logNamePrefix, 1, true);
            _os.Write(this.internalSdkDir, 2, true);
            _os.Write(this.appId, 3);
            _os.Write(this.uid, 4);
            _os.Write(this.pipeName, 5, true);
            _os.Write(this.streamList, 6);
            _os.Write(this.ua, 7, true);
            _os.Write(this.appSrc, 8, true);
            _os.Write(this.runEnv, 9);
            _os.Write(this.sid, 10);
            _os.Write(this.token, 11, true);
            _os.Write(this.tokenType, 12);
            _os.Write(this.guid, 13, true);
            _os.Write(this.renderMode, 14);
        }

        /// <summary>
        /// A stream without a given tag leaves that field at its initializer; for example,
        /// renderMode stays 1 and runEnv stays 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.logDir = _is.Read(this.logDir, 0, false);
            this.logNamePrefix = _is.Read(this.logNamePrefix, 1, false);
            this.internalSdkDir = _is.Read(this.internalSdkDir, 2, false);
            this.appId = _is.Read(this.appId, 3, false);
            this.uid = _is.Read(this.uid, 4, false);
            this.pipeName = _is.Read(this.pipeName, 5, false);
            // The list read uses the current list as the fallback, so an absent tag 6 keeps the
            // empty list from the initializer.
            this.streamList = (List<StreamInfo>)_is.Read<List<StreamInfo>>(this.streamList, 6, false);
            this.ua = _is.Read(this.ua, 7, false);
            this.appSrc = _is.Read(this.appSrc, 8, false);
            this.runEnv = _is.Read(this.runEnv, 9, false);
            this.sid = _is.Read(this.sid, 10, false);
            this.token = _is.Read(this.token, 11, false);
            this.tokenType = _is.Read(this.tokenType, 12, false);
            this.guid = _is.Read(this.guid, 13, false);
            this.renderMode = _is.Read(this.renderMode, 14, false);
        }
    }
}
