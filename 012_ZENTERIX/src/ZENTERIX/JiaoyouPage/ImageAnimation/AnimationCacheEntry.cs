/*
 * Immutable pairing of an object key-frame collection with the duration it plays for. Both are set
 * once in the constructor and are read-only afterwards.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace Zenterix.JiaoyouPage.ImageAnimation
{
    internal class AnimationCacheEntry
    {
        public AnimationCacheEntry(ObjectKeyFrameCollection keyFrames, Duration duration)
        {
            KeyFrames = keyFrames;
            Duration = duration;
        }

        public ObjectKeyFrameCollection KeyFrames { get; }

        public Duration Duration { get; }
    }
}
