/*
 * Jce request holding a rule's maximum speed at tag 0, which defaults to 1024 * 1024 = 1,048,576
 * until it is set.
 */
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    internal class CreateLimitRuleReq : JceStruct
    {
        public override void WriteTo(JceOutputStream output)
        {
            output.Write(MaxSpeed, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            MaxSpeed = input.Read(MaxSpeed, 0, true);
        }

        public int MaxSpeed { get; set; } = 1024 * 1024;
    }
}
