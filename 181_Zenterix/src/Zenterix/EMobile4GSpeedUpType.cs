/*
 * Four 4G speed-up kinds numbered 0 to 3; E_UNI is 0 and therefore the default.
 */
namespace ZENTERIX {
    public enum EMobile4GSpeedUpType
    {
        E_UNI = 0,
        E_TEL = 1,
        E_CNM = 2,
        E_ALY = 3
    }
}
