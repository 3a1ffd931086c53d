/*
 * Charade game states, from offline through rounds running and stopping.
 */
namespace ZENTERIX
{
    public enum ECharaderStatus
    {
        E_CHARADE_LOGOUT = 0, //下播
        E_CHARADE_PART_RUNNING = 1, //回合进行中
        E_CHARADE_PART_STOP = 2, //本局猜中
        E_CHARADE_ROUND_STOP = 3 //本回合停止猜词
    }
}
