/*
 * Holds the list of daily guest-history records, written and read as a single Jce field at tag 1.
 * Instance creates the object on first access and returns that same object afterwards.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace DaldeVio.Module.History.Model;

/// <summary>
/// 本地的访客记录
/// </summary>
public class HistorySetting : JceStruct
{
    private static readonly Lazy<HistorySetting> Lazy = new(() => new HistorySetting());

    public static HistorySetting Instance { get { return Lazy.Value; } }

    public List<DayRecord> GuestHistory { get; set; } = [];

    public override void ReadFrom(JceInputStream _is)
    {
        GuestHistory = _is.Read<List<DayRecord>>(GuestHistory, 1, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(GuestHistory, 1);
    }
}
