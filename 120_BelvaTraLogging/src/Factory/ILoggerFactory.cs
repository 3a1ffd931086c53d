using BelvaTra.Log;

namespace BelvaTra.Logging.Factory
{
    public interface ILoggerFactory
    {
        ILogger GenerateLogger(string loggerName);
    }

    public interface ILoggerManager
    {
        void Initialize(ILoggerFactory loggerFactory);
        ILogger GetLogger(LogRecord logRecord);
    }
}
