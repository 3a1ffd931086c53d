namespace SuperDownload.Logging
{
    public interface ILogSink
    {
        bool IsEnabled(LogLevel level, string area);

        void Log(LogLevel level, string area, string log);

        void Exit();
    }
}
