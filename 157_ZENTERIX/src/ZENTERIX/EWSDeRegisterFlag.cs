/*
 * Bit flags where UID 1, CHANNEL 2 and GROUP 4 OR together into ALL, which is 7.
 */
namespace ZENTERIX {
    public enum EWSDeRegisterFlag {
        EWSDeRegisterFlag_ALL = 7,
        EWSDeRegisterFlag_UID = 1,
        EWSDeRegisterFlag_CHANNEL = 2,
        EWSDeRegisterFlag_GROUP = 4
    }
}
