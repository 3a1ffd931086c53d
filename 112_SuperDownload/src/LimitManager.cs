/*
 * Holds speed-limit rules by integer ID and lets download code throttle against them. CreateRule
 * builds a SpeedLimitRule from a maximum speed under a fresh ID, DeleteRule removes one, and
 * FlowControlByRuleId looks a rule up and awaits its FlowControl for the given length. The single
 * instance is created lazily on the first read of Instance.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SuperDownload.IPC;
using SuperDownload.Limit;
using SuperDownload.Logging;

namespace SuperDownload
{
    internal class LimitManager
    {
        private static readonly Lazy<LimitManager> Lazy = new(() => new LimitManager());

        private readonly Dictionary<int, SpeedLimitRule> _rules = new();
        /// <summary>
        /// The counter starts at this value and is incremented before use, so the first rule gets
        /// 1001.
        /// </summary>
        public const int MinRuleId = 1000;

        private readonly object _idLock = new();
        private int _ruleId = MinRuleId;

        public static LimitManager Instance => Lazy.Value;

        /// <summary>
        /// Increments and reads under _idLock so concurrent CreateRule calls never receive the same
        /// ID.
        /// </summary>
        private int GenerateRuleId()
        {
            int val;
            lock (_idLock)
            {
                _ruleId += 1;
                val = _ruleId;
            }
            return val;//溢出直接翻转
        }

        public CreateLimitRuleRsp CreateRule(CreateLimitRuleReq req)
        {
            try
            {
                int ruleId = GenerateRuleId();
                lock (_rules)
                {
                    _rules[ruleId] = new SpeedLimitRule(req.MaxSpeed);
                }

                Logger.TryGet(LogLevel.Info, Program.LogTag)?.Log($"CreateRule ruleId: {ruleId}, maxSpeed: {req.MaxSpeed}");
                return new CreateLimitRuleRsp
                {
                    RuleId = ruleId
                };
            }
            catch (Exception e)
            {
                Logger.TryGet(LogLevel.Error, Program.LogTag)?.Log("CreateRule Error: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Removing an unknown ID is not an error; it only logs removeSuccess as false.
        /// </summary>
        public void DeleteRule(DeleteLimitRuleReq req)
        {
            try
            {
                lock (_rules)
                {
                    var success = _rules.Remove(req.RuleId);
                    Logger.TryGet(LogLevel.Info, Program.LogTag)?.Log($"DeleteRule ruleId: {req.RuleId} removeSuccess: {success}");
                }
            }
            catch (Exception e)
            {
                Logger.TryGet(LogLevel.Error, Program.LogTag)?.Log("DeleteRule Error: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// An unknown rule ID returns at once without waiting, so that transfer is not throttled.
        /// The rule is fetched under the lock but awaited outside it, since C# allows no await
        /// inside a lock block and other callers would otherwise wait. Cancellation and all other
        /// errors are logged and swallowed, so callers never see them.
        /// </summary>
        public async ValueTask FlowControlByRuleId(int ruleId, int dateLength, CancellationToken ct)
        {
            try
            {
                SpeedLimitRule rule = null;
                lock (_rules)
                {
                    if (!_rules.TryGetValue(ruleId, out rule))
                    {
                        Logger.TryGet(LogLevel.Warn, Program.LogTag)?.Log($"FlowControlByRuleId ruleId: {ruleId} not found");
                        return;
                    }
                }

                await rule.FlowControl(dateLength, ct);
            }
            catch (OperationCanceledException)
            {
                Logger.TryGet(LogLevel.Info, Program.LogTag)?.Log("FlowControlByRuleId OperationCanceledException");
            }
            catch (Exception e)
            {
                Logger.TryGet(LogLevel.Error, Program.LogTag)?.Log("FlowControlByRuleId Error: " + e.Message);
            }
        }
    }
}
