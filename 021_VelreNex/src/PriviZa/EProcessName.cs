/*
 * Maps DaldeVio and SolteRen to 1 and 2; None is 0.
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
