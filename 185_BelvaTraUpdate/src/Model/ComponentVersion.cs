/*
 * A version name together with the time it was recorded, serialized with tag 0 for the name and
 * tag 1 for the timestamp as ticks. IsDefault compares the name to "default" ordinally, so case
 * matters. IsValid only requires a non-empty name. NewVersion stamps the current local time, while
 * From leaves the timestamp at zero.
 */
using System;
using Wup.Jce;

namespace BelvaTra.Update.Model
{
    class ComponentVersion : JceStruct
    {
        
        /// <summary>
        /// Every UpdateRecord uses this same instance as its initial CurrentVersion.
        /// </summary>
        public static readonly ComponentVersion Default = new ComponentVersion
        {
            Version = "default"
            ,UpdateTimestamp = new DateTime(0)
        };

        public string Version { get; set; }
        public DateTime UpdateTimestamp { get; set; }
        
        public bool IsValid => !string.IsNullOrEmpty(Version);

        public bool IsDefault => string.CompareOrdinal(Version,"default") == 0;

        public static ComponentVersion NewVersion(string newVersion)
        {
            return new ComponentVersion()
            {
                Version = newVersion,
                UpdateTimestamp = DateTime.Now
            };
        }

        public static ComponentVersion From(string newVersion)
        {
            return new ComponentVersion()
            {
                Version = newVersion
            };
        }
        
        public override void WriteTo(JceOutputStream _os)
        {
            try
            {
                _os.Write(Version, 0,false);
                var ticks = UpdateTimestamp.Ticks;
                _os.Write(ticks, 1);
            }
            catch
            {
                // ignored
            }
        }

        public override void ReadFrom(JceInputStream _is)
        {
            try
            {
                Version = _is.Read(Version, 0, false);
                var ticks = 0L;
                ticks = _is.Read(ticks, 1, false);
                UpdateTimestamp = new DateTime(ticks);
            }
            catch
            {
                // ignored
            }
        }
    }
}
