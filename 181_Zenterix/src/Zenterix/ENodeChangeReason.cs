/*
 * Node change reasons: network failure is 0 and network block is 1.
 */
namespace ZENTERIX {
    public enum ENodeChangeReason
    {
        ECR_NET_FAILED = 0,
        ECR_NET_BLOCK = 1
    }
}
