/*
 * Item use kinds numbered 0 to 12 without gaps, COMM at 0 being the default; ACT11 carries value
 * 11, matching its suffix.
 */
namespace ZENTERIX {
    public enum ItemUseType {
        ITEMUSE_TYPE_COMM = 0,
        ITEMUSE_TYPE_GIFTBOX = 1,
        ITEMUSE_TYPE_LOTTERY = 2,
        ITEMUSE_TYPE_GIFTINVENT = 3,
        ITEMUSE_TYPE_GIFTREDBOOK = 4,
        ITEMUSE_TYPE_FACEGIFTBOX = 5,
        ITEMUSE_TYPE_PICTURE = 6,
        ITEMUSE_TYPE_LOTTERYDECO = 7,
        ITEMUSE_TYPE_REVENUEACT = 8,
        ITEMUSE_TYPE_EMOJI = 9,
        ITEMUSE_TYPE_BONUS_TASK = 10,
        ITEMUSE_TYPE_ACT11 = 11,
        ITEMUSE_TYPE_ACEPK = 12
    }
}
