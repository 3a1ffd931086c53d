/*
 * Jce-serialized message with a single GameName string at tag 0, defaulting to "首页".
 */
using Wup.Jce;

namespace VelreNex.Task
{
    public class TaskGoHomepage : JceStruct
    {
        public string GameName { get; set; } = "首页";

        public override void ReadFrom(JceInputStream _is)
        {
            GameName = _is.Read(GameName, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The write passes true, marking the field required, while ReadFrom reads it as
            // optional.
            _os.Write(GameName, 0, true);
        }
    }
}
