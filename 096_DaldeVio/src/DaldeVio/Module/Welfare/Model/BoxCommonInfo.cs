/*
 * Holds countdown and resource data for a box. The minute and second strings raise change
 * notifications, while the CountDownTime field, ResourceType and MpExtend do not, so bindings
 * won't see their changes.
 */
using System;
using System.Collections.Generic;
using BelvaTra.UI;

namespace DaldeVio.Module.Welfare.Model;

public class BoxCommonInfo : ViewModelBase
{
    public TimeSpan CountDownTime;
    private string _countDownMinute = "";
    private string _countDownSecond = "";

    public string CountDownMinute
    {
        get => _countDownMinute;
        set => SetProperty(ref _countDownMinute, value);
    }

    public string CountDownSecond
    {
        get => _countDownSecond;
        set => SetProperty(ref _countDownSecond, value);
    }

    public int ResourceType { get; set; }

    public Dictionary<string, string> MpExtend { get; set; }
}
