/*
 * Enumerates Jce value kinds, numbered by declaration order from 0 (BYTE) to 13 (SIMPLE_LIST).
 */
namespace Wup.Jce
{
    internal enum JceStructType
    {
        BYTE,
        SHORT,
        INT,
        LONG,
        FLOAT,
        DOUBLE,
        STRING1,
        STRING4,
        MAP,
        LIST,
        STRUCT_BEGIN,
        STRUCT_END,
        ZERO_TAG,
        SIMPLE_LIST
    };
}
