/*
 * Shares one 40 ms timer among several users with a use count. Start starts the timer if needed
 * and increments UserCount; Stop decrements it and stops the timer when the count reaches zero.
 * Each tick calls the InvokeEffectAmiTime callback on the timer's thread and logs any exception it
 * throws.
 */
using System;
using System.Timers;

namespace Zenterix.JiaoyouPage.LocalUI
{
    public class MicEffectTimeMgr
    {
        public Timer EffectAnimTimer;
        public int UserCount;
        /// <summary>
        /// Holds a single delegate, so assigning a new one replaces the previous subscriber.
        /// </summary>
        public Action<object> InvokeEffectAmiTime { get; set; }

        private static readonly Lazy<MicEffectTimeMgr> lazy = new Lazy<MicEffectTimeMgr>(() => new MicEffectTimeMgr());

        public static MicEffectTimeMgr Instance => lazy.Value;

        public MicEffectTimeMgr()
        {
            EffectAnimTimer = new Timer();
            EffectAnimTimer.Interval = 40;
            EffectAnimTimer.Elapsed += EffectAnimTimer_Elapsed;
        }

        private void EffectAnimTimer_Elapsed(object? sender, ElapsedEventArgs e)
        {
            try
            {
                InvokeEffectAmiTime?.Invoke(sender);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("SpeakingAnimTimer_Elapsed error=" + ex.Message);
            }
        }

        public void Start()
        {
            if (!EffectAnimTimer.Enabled) EffectAnimTimer.Start();
            UserCount++;
        }

        public void Stop()
        {
            UserCount--;

            // The timer stops only when the count lands exactly on zero, so every Start must be
            // matched by one Stop.
            if (UserCount == 0)
            {
                EffectAnimTimer.Stop();
            }
        }
    }
}
