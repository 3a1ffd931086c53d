/*
 * Carries out the user's room actions on the media engine: leaving the room, subscribing to a list
 * of streams, publishing the local stream, and push-to-talk. init connects the hook manager's key
 * events. While bPressKeyToSpeakingState is on, pressing keyToSpeaking raises the microphone input
 * volume and releasing it sets the volume to 0. bKeyBoradDown is the only state kept between
 * calls, and it pairs each press with one release. Each action logs and swallows its failures.
 */
using RalsaVel;
using System;
using System.Collections;
using System.Collections.Generic;
using Zenterix;

namespace LansaRia
{
    /// <summary>
    /// 业务请求类
    /// </summary>
    
    public class BusinessAction
    {
        private Object sLock = new object();  
        /// <summary>
        /// True between a press and a release of keyToSpeaking, so key repeats while the key is
        /// held do not apply the volume again.
        /// </summary>
        private bool bKeyBoradDown;
        /// <summary>
        ///  登入协议类型
        /// </summary>
        /// <param name="isPresent"></param>
        /// <returns></returns>
        int _getLoginType(bool isPresent)
        {
            // << binds tighter than |, so the base is shifted 16 bits and a low flag is added.
            // true gives 201<<16|1 = 13172737; false gives 200<<16|0 = 13107200.
            return (isPresent ? 201 : 200) << 16 | (isPresent ? 1 : 0);
        }


        /// <summary>
        ///  初始化业务请求类
        /// </summary>
        public void init()
        {
            // Without a hook manager no key events arrive, and push-to-talk never changes the
            // volume.
            if (App.dataCenter.hkMgr != null)
            {
                App.dataCenter.hkMgr.KeyDonwEvent += KeyBoradDonw;
                App.dataCenter.hkMgr.KeyUpEvent += KeyBoradUp;
            }
        }

        /// <summary>
        ///  离开房间
        /// </summary>
        public void leaveRoom()
        {
            try
            {
                // The local user is marked inactive first, then the mic is closed, then the
                // session is logged out.
                App.dataCenter.userMgr.SetUserIsActive(App.dataCenter.EvrParam.lUid, false);
                App.dataCenter.mediaEngineProxy.closeMic();
                //关闭登录
                App.dataCenter.mediaEngineProxy.logout();
            }
            catch
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!!   leaveRoom ");
            }
        }

        /// <summary>
        /// 订阅流
        /// </summary>
        /// <param name="sInfo"></param>
        public void subscritStream(List<UserStreamInfo> sInfo)
        {
            try
            {
                ArrayList ws = new ArrayList();
                string sLog = "";
                List<string> streamNameList = new List<string>();
                foreach (UserStreamInfo info in sInfo)
                {
                    ws.Add(info.streamName);
                    // Builds one log entry per stream as nick(uid) name; so nick A, uid 5, stream
                    // s1 gives A(5) s1; An empty list logs only the prefix and still calls
                    // subscribeStream with an empty array.
                    sLog += info.nick+"(" + info.lUid.ToString()+") "+info.streamName+";";
                    streamNameList.Add(info.streamName);
                }
                DataCenter.logMsg(" 订阅音频流 {0}",sLog);

                App.dataCenter.mediaEngineProxy.subscribeStream(streamNameList.ToArray());
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!!   subscritStream =>{0}", ex.ToString());
            }
        }

        /// <summary>
        /// 主播端推流
        /// </summary>
        /// <param name="sStreamName"></param>
        public  void pushStream(string sStreamName)
        {
            try
            {
                // Reset before publishing, so the local user stays inactive and bPushStreamOk
                // stays false until OnAudioPublishStatus reports status 1.
                App.dataCenter.userMgr.SetUserIsActive(App.dataCenter.EvrParam.lUid, false);
                DataCenter.logMsg(" 主播端推流音频流。streamName={0}", sStreamName);

                App.dataCenter.bPushStreamOk = false;
                App.dataCenter.mediaEngineProxy.pushStream(sStreamName);
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!!   pushStream =>{0}", ex.ToString());
            }
        }

        /// <summary>
        /// 键盘按下事件（启用了按键发言）
        /// </summary>
        /// <param name="key"></param>
        public void KeyBoradDonw(RalsaVel.KeyBoardKeys key)
        {
            // Key events that arrive before initialisation are dropped.
            if (!App.dataCenter.bHasInitEvr)
                return;
            try
            {
                if (App.dataCenter.bPressKeyToSpeakingState && key == App.dataCenter.keyToSpeaking && !bKeyBoradDown)
                {
                    DataCenter.logMsg("设置按键说话： 用户按下了 key = {0}", key);
                    // Uses the configured microphone volume, or 100 when audioParam is null.
                    App.dataCenter.mediaEngineProxy.SetInputVolume(App.dataCenter.audioParam == null ? 100 : App.dataCenter.audioParam.iMaiVolume);
                }
                // Set only for the talk key, so other keys do not block the next talk-key press.
                if (key == App.dataCenter.keyToSpeaking)
                    bKeyBoradDown = true;
            }
            catch (Exception ex)
            {
                DataCenter.logMsg(" 异常捕获 !!!!!!! KeyBoradDonw  =>{0}", ex.ToString());
            }
        }

        /// <summary>
        /// 键盘松开事件（启用了按键发言）
        /// </summary>
        /// <param name="key"></param>
        public void KeyBoradUp(RalsaVel.KeyBoardKeys key)
        {
            if (!App.dataCenter.bHasInitEvr)
                return;
            try {
                if (App.dataCenter.bPressKeyToSpeakingState && key == App.dataCenter.keyToSpeaking && bKeyBoradDown )
                {
                    DataCenter.logMsg("设置按键说话： 用户放开了 key = {0}", key);

                    // Releasing the key mutes input by setting the volume to 0; the mic itself
                    // stays open.
                    App.dataCenter.mediaEngineProxy.SetInputVolume(0);
                }
                if (key == App.dataCenter.keyToSpeaking)
                    bKeyBoradDown = false;
            }
            catch (Exception ex) {
                DataCenter.logMsg(" 异常捕获 !!!!!!! KeyBoradUp  =>{0}",ex.ToString());
            }
        }
    }
}
