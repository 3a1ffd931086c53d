/*
 * Defines the Jce request that asks for a new limit rule and its reply. The request sends a
 * maximum speed, and the reply returns the new rule's id, each at tag 0.
 */
using JceSharp;

namespace SuperDownload.IPC
{
    class CreateLimitRuleReq : JceStruct
    {
        /// <summary>
        /// Defaults to 1 * 1024 * 1024 = 1048576 when the caller does not set it.
        /// </summary>
        public int MaxSpeed { get; set; } = 1 * 1024 * 1024; // 1MB

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(MaxSpeed, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            MaxSpeed = input.Read(MaxSpeed, 0, true);
        }
    }

    class CreateLimitRuleRsp : JceStruct
    {
        public int RuleId { get; set; }

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(RuleId, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            RuleId = input.Read(RuleId, 0, true);
        }
    }
}
