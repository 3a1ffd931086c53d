/*
 * Declares a Unity gift-effect service: start, finish and error callbacks, start and stop control,
 * play and run-state queries, playing a UnityGiftNotice, and Unity path and version lookup.
 */
using VelreNex.Applet;
using System;

namespace SynoTec.Gift.Effect.UnityGift
{
    interface UnityServiceInterface
    {
        void AddFinishEvent(Action<object> act);

        void AddStartEvent(Action<object> act);

        void AddErrorEvent(Action<string> act);

        void StartService();

        void StopService();

        bool CanRunUnity();

        void RefreshUnityInfo();

        IntPtr GetParentHandle();

        bool IsPlaying();

        bool IsRuning();

        void SuspendPlay(bool Force = false);

        void PlayGift(UnityGiftNotice notice);

        String UnityPath();

        String UnityVersion();
    }
}
