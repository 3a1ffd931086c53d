/*
 * End reasons 0 to 7, with E_PLAYING at 0, so an unset value reads as E_PLAYING.
 */
namespace ZENTERIX {
    public enum EndGameType {
        E_PLAYING = 0,
        E_BYPRESENTER = 1,
        E_ENDSESSION = 2,
        E_ENDTIME = 3,
        E_NOJACKPOT = 4,
        E_TIMEOUT = 5,
        E_OTHER = 6,
        E_ChangeFirstMic = 7
    }
}
