/*
 * Internal entry types with explicit values 1 to 4; no member is 0.
 */
namespace VelreNex.SolvoVo
{

    internal enum EPCEntryType
    {
        EPC_EntryType_PropMall = 1,
        EPC_EntryType_MiniGameCenter = 2,
        EPC_EntryType_WebPageGameCenter = 3,
        EPC_EntryType_H5 = 4
    }
}
