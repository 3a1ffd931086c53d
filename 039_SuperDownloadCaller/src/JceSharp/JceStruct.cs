/*
 * Base for types that write and read their own tagged fields through the streams.
 */
namespace JceSharp
{
    public abstract class JceStruct
    {
        public abstract void WriteTo(JceOutputStream output);

        public abstract void ReadFrom(JceInputStream input);
    }
}
