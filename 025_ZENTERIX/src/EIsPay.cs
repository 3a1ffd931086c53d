/*
 * Storage state of a payment: 0 not stored, 2 stored, skipping 1.
 */
namespace ZENTERIX
{
    public enum EIsPay
    {
        IP_UNUSED = 0, //未入库
        IP_ISSTORAGE = 2, //已入库
    }
}
