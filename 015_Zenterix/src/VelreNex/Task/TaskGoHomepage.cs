/*
 * Carries a single name at tag 0. It starts as the Chinese word for home page and is kept when a
 * read lacks the tag.
 */
using System.Threading.Tasks;
using Wup.Jce;

namespace VelreNex.Task
{
    public class TaskGoHomepage : JceStruct
    {
        public string GameName { get; set; } = "首页";

        public override void ReadFrom(JceInputStream _is)
        {
            this.GameName = _is.Read(this.GameName,0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.GameName, 0, true);
        }
    }
}
