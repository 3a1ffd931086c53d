/*
 * Defines the Jce request that deletes a limit rule and its empty reply. The request carries only
 * the rule id at tag 0, which is required when read.
 */
using JceSharp;

namespace SuperDownload.IPC
{
    class DeleteLimitRuleReq : JceStruct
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

    class DeleteLimitRuleRsp : JceStruct
    {
        public override void WriteTo(JceOutputStream output)
        {
        }

        public override void ReadFrom(JceInputStream input)
        {
        }
    }
}
