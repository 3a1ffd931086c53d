namespace BelvaTra.Log
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error,
        Exception,
        Fatal
    }

    public enum ELogLevel
    {
        Log,
        Error
    }

    public enum ModuleEnum
    {
        ModuleEnum_System
    }
}
