/*
 * Maps each process name to a number, with None as the zero default.
 */
namespace PriviZa
{
    public enum EProcessName
    {
        None = 0,
        DaldeVio = 1,
        SolteRen = 2
    }
}
