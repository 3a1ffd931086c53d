/*
 * Five statuses, 1 to 5, from Waitting to Delete; 0 is unnamed.
 */
namespace ZENTERIX {
    public enum LuckMoenyStats {
        LuckMoenyStat_Waitting = 1,
        LuckMoenyStat_Normal = 2,
        LuckMoneyStat_Finish = 3,
        LuckMoneyStat_TimeOut = 4,
        LuckMoneyStat_Delete = 5
    }
}
