/*
 * Stores one day of local history as a Jce struct: a date string at tag 0 and that day's
 * LocalHistoryItem list at tag 1. ReadFrom and WriteTo must use the same tags, and each read
 * passes the current value as its default.
 */
using System.Collections.ObjectModel;
using Wup.Jce;

namespace DaldeVio.Module.History.Model;

/// <summary>
/// 每天的历史记录
/// </summary>
public class DayRecord : JceStruct
{
    /// <summary>
    /// 日期
    /// </summary>
    public string sDate { get; set; } = null!;
    /// <summary>
    /// 当天记录
    /// </summary>
    public ObservableCollection<LocalHistoryItem> vRecords { get; set; } = [];

    public override void ReadFrom(JceInputStream _is)
    {
        sDate = _is.Read(sDate, 0, false);
        vRecords = _is.Read<ObservableCollection<LocalHistoryItem>>(vRecords, 1, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(sDate, 0);
        _os.Write(vRecords, 1);
    }
}
