/*
 * Jce event that carries the volume before and after a change. Both tags are read as required.
 */
using Zenterix.CloudGame.CustomTaf;
using Wup.Jce;

namespace Zenterix.CloudGame.CustomTaf
{
    public class AudioVolumeChangedEvent : JceStruct
    {
        public double OldValue { get; set; }
        public double NewValue { get; set; }
        
        public override void ReadFrom(JceInputStream _is)
        {
            // Tag 0 is the old value and tag 1 the new one. WriteTo uses the same tags.
            this.OldValue = _is.Read(this.OldValue, 0, true);
            this.NewValue = _is.Read(this.NewValue, 1, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.OldValue, 0);
            _os.Write(this.NewValue, 1);
        }
    }
}
