/*
 * Three tip ids with sparse values 1001, 9000 and 10000.
 */
namespace ZENTERIX {
    public enum ItemTipsId {
        E_SFDay_Tips = 1001,
        E_Activity_Tips = 9000,
        E_DrawingGift_Tips = 10000
    }
}
