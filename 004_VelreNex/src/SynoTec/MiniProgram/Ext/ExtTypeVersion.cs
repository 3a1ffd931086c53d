/*
 * Extension version kinds, with UnknownVersion at zero as the default.
 */
namespace SynoTec.MiniProgram.Ext
{
    internal enum ExtTypeVersion
    {
        UnknownVersion = 0,
        DevelopVersion = 1,
        BlueGreenVersion = 2,
        FormalVersion = 3	
    }
}
