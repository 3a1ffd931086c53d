/*
 * Numbering starts at 1, so a default value of 0 matches no member.
 */
using System.Windows.Threading;

namespace DaldeVio
{
    internal enum CopyDataType
    {
        OpenMini = 1,
        ZenterixAction = 2,
        UpdateNewVersion = 3
    }
}
