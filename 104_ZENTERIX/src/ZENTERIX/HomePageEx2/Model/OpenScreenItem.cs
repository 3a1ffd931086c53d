/*
 * Describes one open-screen item (its media URLs, local cache paths, display timing and serving
 * window) and serializes it with Jce. WriteTo and ReadFrom use the same 17 tags, 0 to 16, one for
 * each property in declaration order. A field that is added, removed or renumbered must therefore
 * change both methods together and stay compatible with data already written under the old tags.
 */
using Wup.Jce;

namespace Zenterix.HomePageEx2.Model
{
    public class OpenScreenItem : JceStruct
    {
        /// <summary>
        /// -1 is the id an item keeps when none has been set or read.
        /// </summary>
        public long lId { get; set; } = -1;
        public string sActivateName { get; set; } = "";
        public string sOpenScreenVideoUrl { get; set; } = "";
        public string sOpenScreenImageUrl { get; set; } = "";
        public string sOpenScreenJumpUrl { get; set; } = "";

        public string sVideoCachePath { get; set; } = "";//视频本地缓存path
        public string sImageCachePath { get; set; } = "";//图片本地缓存path

        public int iDisplayTime { get; set; }
        public int iTimeInterval  { get; set; }
        public int iDisplayFrequency  { get; set; }

        public long lStartTime { get; set; }
        public long lEndTime { get; set; }

        public int iPlayCount { get; set; }

        public long lSevStartTime { get; set; } = 0;
        public long lSevEndTime { get; set; } = 0;

        public string sFirstFrameCover { get; set; } = "";//首帧封面URL
        public string sFirstFrameCoverPath { get; set; } = "";//首帧封面本地PATH
        /// <summary>
        /// Every property is written, including the local cache paths, so a serialized item carries
        /// the paths of files cached on this machine.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lId, 0);
            _os.Write(sActivateName, 1, true);
            _os.Write(sOpenScreenVideoUrl, 2, true);
            _os.Write(sOpenScreenImageUrl, 3, true);
            _os.Write(sOpenScreenJumpUrl, 4, true);
            _os.Write(sVideoCachePath, 5, true);
            _os.Write(sImageCachePath, 6, true);
            _os.Write(iDisplayTime, 7);
            _os.Write(iTimeInterval, 8);
            _os.Write(iDisplayFrequency, 9);
            _os.Write(lStartTime, 10);
            _os.Write(lEndTime, 11);
            _os.Write(iPlayCount, 12);
            _os.Write(lSevStartTime, 13);
            _os.Write(lSevEndTime, 14);
            _os.Write(sFirstFrameCover, 15, true);
            _os.Write(sFirstFrameCoverPath, 16, true);
        }

        /// <summary>
        /// Each Read receives the current value and false, so no tag is required; the property
        /// initializers are the starting values passed in.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lId = _is.Read(lId, 0, false);
            sActivateName = _is.Read(sActivateName, 1, false);
            sOpenScreenVideoUrl = _is.Read(sOpenScreenVideoUrl, 2, false);
            sOpenScreenImageUrl = _is.Read(sOpenScreenImageUrl, 3, false);
            sOpenScreenJumpUrl = _is.Read(sOpenScreenJumpUrl, 4, false);
            sVideoCachePath = _is.Read(sVideoCachePath, 5, false);
            sImageCachePath = _is.Read(sImageCachePath, 6, false);
            iDisplayTime = _is.Read(iDisplayTime, 7, false);
            iTimeInterval = _is.Read(iTimeInterval, 8, false);
            iDisplayFrequency = _is.Read(iDisplayFrequency, 9, false);
            lStartTime = _is.Read(lStartTime, 10, false);
            lEndTime = _is.Read(lEndTime, 11, false);
            iPlayCount = _is.Read(iPlayCount, 12, false);
            lSevStartTime = _is.Read(lSevStartTime, 13, false);
            lSevEndTime = _is.Read(lSevEndTime, 14, false);
            sFirstFrameCover = _is.Read(sFirstFrameCover, 15, false);
            sFirstFrameCoverPath = _is.Read(sFirstFrameCoverPath, 16, false);
        }
    }
}
