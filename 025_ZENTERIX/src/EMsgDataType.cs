/*
 * Message data kinds; only the common type, 0, is defined.
 */
namespace ZENTERIX
{
    public enum EMsgDataType
    {
        EMSGDATATYPE_COMM = 0,
    }
}
