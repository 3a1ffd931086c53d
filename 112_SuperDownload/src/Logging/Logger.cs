/*
 * Routes log calls through one static sink. TryGet returns a ProxyLogger only when a sink exists
 * and says the level and area are enabled, so callers write TryGet(...)?.Log(...) and skip
 * building the message when logging is off.
 */
using System.Runtime.CompilerServices;

namespace SuperDownload.Logging
{
    public static class Logger
    {
        public static ILogSink? Sink { get; set; }

        private static bool IsEnabled(LogLevel level, string area)
        {
            return Sink?.IsEnabled(level, area) ?? false;
        }

        /// <summary>
        /// Returns null when no sink is set or the sink rejects this level and area.
        /// </summary>
        public static ProxyLogger? TryGet(LogLevel level, string area)
        {
            return IsEnabled(level, area) ? new ProxyLogger(Sink, level, area) : null;
        }

        public static bool TryGet(LogLevel level, string area, out ProxyLogger outLogger)
        {
            var logger = TryGet(level, area);
            // On failure the out value is a default struct whose sink is null, so IsValid is false
            // and Log must not be called.
            outLogger = logger ?? default;
            return logger != null;
        }
    }

    public readonly struct ProxyLogger
    {
        private readonly ILogSink? _sink;
        private readonly LogLevel _level;
        private readonly string _area;

        public ProxyLogger(ILogSink? sink, LogLevel level, string area)
        {
            _sink = sink;
            _level = level;
            _area = area;
        }

        /// <summary>
        /// False only for a default instance; instances built by TryGet always hold a sink.
        /// </summary>
        public bool IsValid => _sink != null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Log(string log)
        {
            // Assumes a non-null sink; calling this on a default instance throws a
            // NullReferenceException.
            _sink!.Log(_level, _area, log);
        }
    }
}
