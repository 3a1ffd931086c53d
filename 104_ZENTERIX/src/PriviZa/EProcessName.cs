/*
 * Process identifiers, with None as 0 and two named processes.
 */
namespace PriviZa
{
    public enum EProcessName {
        None = 0,
        DaldeVio = 1,
        SolteRen = 2,
    };
}
