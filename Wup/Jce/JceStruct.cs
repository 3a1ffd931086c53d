using System.Runtime.InteropServices;
using System.Text;

namespace Wup.Jce
{
    /// <summary>
    /// Base for tag-serialized structs; Display is a no-op unless overridden. Sequential, so that the
    /// generated structs marked [StructLayout(Sequential, Pack = 1)] load (.NET refuses a sequential
    /// class on an auto-layout base).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public abstract class JceStruct
    {
        public abstract void WriteTo(JceOutputStream _os);
        public abstract void ReadFrom(JceInputStream _is);
        /// <summary>
        /// Upper bound on string length: 100 * 1024 * 1024 = 104,857,600.
        /// </summary>
        public static int JCE_MAX_STRING_LENGTH = 100 * 1024 * 1024;
        public virtual void Display(StringBuilder sb, int level)
        {
        }
    }
}
