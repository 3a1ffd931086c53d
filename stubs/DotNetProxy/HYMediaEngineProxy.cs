// Stand-in for HYMediaEngineProxy (namespace DotNetProxy) and the callback delegates of AudioEnginerWrapper, the
// C++/CLI binding of the native audio engine that LansaRia.exe (188) drives; the engine is not in the code.
// Here there is no engine and no device: initialize answers -1 (failed) and login false, the device lists are
// empty, the other calls do nothing and no callback is raised.
using System;
using System.Collections.Generic;

namespace AudioEnginerWrapper
{
    public delegate void IntStateHandler(int state);
    public delegate void AudioLinkStaticsHandler(int rtt, int upSendNum, int upRecvNum, int downSendNum, int downRecvNum, int state);
    public delegate void AudioLinkStatusHandler(int state, int ip, UInt16 port, IntPtr rawData);
    public delegate void AudioPlaybackDataHandler(int channelCount, int sampleRate, byte[] data);
    public delegate void UidHandler(long uid);
    public delegate void UidVolumeHandler(long uid, int volume);
    public delegate void MediaSdkReadyHandler(long sid, long subSid, int state);
    public delegate void NoAvailableHandler(int appId, long uid, long sid);
    public delegate void NoVideoNotifyHandler(string streamName, int reason);
    public delegate void PlayAudioStateNotifyHandler(long speakerUid, int playFrameCount, int lossFrameCount, int discardFrameCount, int duration);
    public delegate void PublishReadyHandler(int status, int type);
    public delegate void StatisticalReportHandler(int type, long uid, IntPtr report);
}

namespace DotNetProxy
{
    using AudioEnginerWrapper;

    public class HYMediaEngineProxy
    {
        public event IntStateHandler EventOnAudioCaptureVolume;
        public event AudioLinkStaticsHandler EventOnAudioLinkStatics;
        public event AudioLinkStatusHandler EventOnAudioLinkStatus;
        public event IntStateHandler EventOnAudioPublishStatus;
        public event AudioPlaybackDataHandler EventOnAudioPlaybackData;
        public event UidHandler EventOnAudioStreamStarted;
        public event UidHandler EventOnAudioStreamStoped;
        public event IntStateHandler EventOnChannelAudioStateNotify;
        public event MediaSdkReadyHandler EventOnMediaSdkReady;
        public event NoAvailableHandler EventOnNoAvailable;
        public event NoVideoNotifyHandler EventOnNoVideoNotify;
        public event PlayAudioStateNotifyHandler EventOnPlayAudioStateNotify;
        public event PublishReadyHandler EventOnPublishReady;
        public event StatisticalReportHandler EventOnStatisticalReport;
        public event UidVolumeHandler EventOnAudioVolumeArrived;
        public event UidVolumeHandler EventOnAudioRenderVolume;

        public int initialize(int appId, long sid, long uid, int a, int b, int c, int d, bool isTestEvr)
        {
            return -1;
        }

        public bool loginWithAppid(int appId, long sid, long uid, int a, int b, int c, int d, string token, bool isTestEvr)
        {
            return false;
        }

        public void logout() { }
        public void setProductTypeExtraMetaData(uint type) { }
        public void openMic() { }
        public void closeMic() { }
        public void pushStream(string streamName) { }
        public void subscribeStream(string[] streamNames) { }
        public void leaveVideoStream(string streamName) { }
        public void muteAudioByUid(long uid, bool mute) { }
        public void SetInputMute(bool mute) { }
        public void SetOutputMute(bool mute) { }
        public void SetInputVolume(int volume) { }
        public void SetOutputVolume(int volume) { }
        public void SetAECEnabled(bool enabled) { }
        public void SetDenoiseEnabled(bool enabled) { }
        public void SetMicrophoneBoost(bool enabled, bool auto, int level) { }
        public void StartKalaok() { }
        public void StopKalaok() { }

        public Dictionary<string, string> EnumInputDevices()
        {
            return new Dictionary<string, string>();
        }

        public Dictionary<string, string> EnumOutputDevices()
        {
            return new Dictionary<string, string>();
        }
    }
}
