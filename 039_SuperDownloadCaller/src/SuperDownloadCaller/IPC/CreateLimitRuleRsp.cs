/*
 * Jce reply carrying the new speed-limit rule's ID at tag 0; reading fails if that tag is absent.
 */
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    internal class CreateLimitRuleRsp : JceStruct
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
