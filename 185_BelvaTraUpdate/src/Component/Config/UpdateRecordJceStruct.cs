/*
 * Serializes an UpdateRecord with three tags: 0 for the current version, 1 for the history list
 * and 2 for the last update time, stored as DateTime ticks. ReadFrom fills the existing record in
 * place using the same tags. Errors in either direction are swallowed, so a read or write that
 * fails part way keeps whatever it had already done.
 */
using System;
using System.Collections.Generic;
using BelvaTra.Update.Model;
using Wup.Jce;

namespace BelvaTra.Update.Component.Config
{
    class UpdateRecordJceStruct : JceStruct
    {
        public UpdateRecord UpdateRecord { get; set; } = new UpdateRecord();
        public override void WriteTo(JceOutputStream _os)
        {
            if (UpdateRecord != null)
            {
                try
                {
                    _os.Write(UpdateRecord.CurrentVersion, 0);
                    _os.Write((object)UpdateRecord.HistoryVersions, 1);
                    
                    var ticks = UpdateRecord.LastUpdateTime.Ticks;
                    _os.Write(ticks,2);
                }
                catch
                {
                    // ignored
                }
            }
        }

        public override void ReadFrom(JceInputStream _is)
        {
            try
            {
                // Tag 0 is read as required; the current value is passed in alongside the tag.
                UpdateRecord.CurrentVersion = (ComponentVersion)_is.Read(UpdateRecord.CurrentVersion, 0, true);
                UpdateRecord.HistoryVersions = (List<ComponentVersion>)_is.Read(UpdateRecord.HistoryVersions, 1, false);
                
                var timeTicks = 0L;
                timeTicks = _is.Read(timeTicks, 2, false);
                // Ticks round-trip exactly, and a missing tag leaves 0, which gives the same zero
                // time as the record's default.
                UpdateRecord.LastUpdateTime = new DateTime(timeTicks);
            }
            catch
            {
                // ignored
            }
        }
    }
}
