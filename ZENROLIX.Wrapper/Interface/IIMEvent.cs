namespace ZENROLIX.Wrapper.Interface
{
    public interface IIMEvent
    {
        void OnMsgCountUpdated(int msgCount);
        void OnTelmeToOpenInnerApplet(string sUrl);
    }
}
