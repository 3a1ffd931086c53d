namespace ZENROLIX.Wrapper.Interface
{
    public interface IIMLogger
    {
        void LogInfo(string slog);
        void LogError(string slog);
    }
}
