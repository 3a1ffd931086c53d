namespace ZENROLIX.Wrapper.Interface
{
    public interface IIMMsgBus
    {
        void PostMsg(string typeName, byte[] msg);
    }
}
