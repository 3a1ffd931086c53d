/*
 * Carries one gift's scene parameters; both Unity services fill it from a UnityGiftNotice and
 * serialize it to JSON as the payload of event 57.
 */
using System;
using System.Collections.Generic;

namespace SynoTec.Gift.Effect.UnityGift
{
    public class UnitySceneResource
    {
        public int arResourceId;
        public int spectrum2DResourceId;
        public int type;
        public string userid;
        public Int64 pid;
        public Dictionary<string, string> configs;
    }
}
