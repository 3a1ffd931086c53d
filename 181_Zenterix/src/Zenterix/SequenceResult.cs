/*
 * Sequence lookup results: 0 is ok, then not exist, check fail and format error.
 */
namespace ZENTERIX
{
    public enum SequenceResult
    {
        SequenceResult_Ok=0,
        SequenceResult_NotExist = 1,
        SequenceResult_CheckFail = 2,
        SequenceResult_FormatError =3
    }
}
