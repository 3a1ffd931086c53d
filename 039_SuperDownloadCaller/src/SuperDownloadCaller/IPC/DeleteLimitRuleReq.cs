/*
 * Jce request carrying the ID of the speed-limit rule to remove at tag 0, which is required when
 * read.
 */
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    internal class DeleteLimitRuleReq : JceStruct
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
