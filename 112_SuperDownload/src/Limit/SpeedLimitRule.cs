/*
 * Throttles data so that no more than maxSpeed units are counted in each one-second window.
 * Callers call FlowControl before sending each chunk. A semaphore lets only one caller at a time
 * touch the shared counter and stopwatch, so all callers of one rule share a single budget.
 */
using SuperDownload.Logging;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace SuperDownload.Limit
{
    class SpeedLimitRule
    {
        public SpeedLimitRule(int maxSpeed)
        {
            _oneSecond = TimeSpan.FromSeconds(1);
            _maxSpeed = maxSpeed;
            _semaphore = new SemaphoreSlim(1, 1);
            _stopwatch = new Stopwatch();
            _stopwatch.Start();
        }

        /// <summary>
        /// Counts dataLength against the current window and first sleeps out the rest of the window
        /// if the total would reach the limit. For example, with maxSpeed 1000, 800 already counted
        /// and 0.3 s elapsed, a 300-length chunk gives 1100 &gt;= 1000. The call waits 0.7 s,
        /// resets the window, and then counts 300. The semaphore stays held during that wait, so
        /// other callers queue behind it.
        /// </summary>
        public async ValueTask FlowControl(int dataLength, CancellationToken ct)
        {
            await _semaphore.WaitAsync(ct);

            try
            {
                // Once more than a second has passed, start a fresh window with a zero count.
                if (_stopwatch.Elapsed > _oneSecond)
                {
                    _transmitThisSecond = 0;
                    _stopwatch.Restart();
                }

                // The check uses >=, so a chunk that would make the total exactly equal to
                // maxSpeed also waits.
                if (_transmitThisSecond + dataLength >= _maxSpeed)
                {
                    var diff = _stopwatch.Elapsed;

                    if (diff < _oneSecond)
                    {
                        await Task.Delay(_oneSecond - diff, ct);

                        _transmitThisSecond = 0;
                        _stopwatch.Restart();
                    }
                }

                // Runs only if no exception occurred, so a cancelled wait adds nothing to the
                // count.
                _transmitThisSecond += dataLength;
            }
            catch (OperationCanceledException)
            {
                Logger.TryGet(LogLevel.Info, "SuperDownload")?.Log($"FlowControl OperationCanceledException");
                return;
            }
            catch (Exception ex)
            {
                Logger.TryGet(LogLevel.Error, "SuperDownload")?.Log($"FlowControl Error: " + ex.Message);
                return;
            }
            finally
            {
                // Always released, including after a cancelled delay. WaitAsync itself sits
                // outside the try, so a cancelled acquire never reaches this line.
                _semaphore.Release();
            }
        }

        private readonly SemaphoreSlim _semaphore;
        private readonly int _maxSpeed;
        private int _transmitThisSecond;
        private readonly TimeSpan _oneSecond;
        private readonly Stopwatch _stopwatch;
    }
}
