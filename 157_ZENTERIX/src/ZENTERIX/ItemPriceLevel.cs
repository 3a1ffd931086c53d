/*
 * Price levels LV0 to LV3 carry values 0 to 3 matching their suffixes.
 */
namespace ZENTERIX {
    public enum ItemPriceLevel {
        ItemPriceLevel_LV0 = 0,
        ItemPriceLevel_LV1 = 1,
        ItemPriceLevel_LV2 = 2,
        ItemPriceLevel_LV3 = 3
    }
}
