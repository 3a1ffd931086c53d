/*
 * Defines the messages exchanged over the pipe as JCE structs, where each field is written and
 * read under a numeric tag. RequestCommand and ResponseCommand form the envelope, and their Data
 * holds a nested serialized request or reply. The remaining types are those payloads plus the
 * startup parameters. WriteTo and ReadFrom must use the same tag for each field. The required flag
 * in ReadFrom decides whether a missing tag fails decoding or leaves the value passed in.
 */
using JceSharp;

namespace SuperDownload.IPC;

class RequestCommand : JceStruct
{
    public string MethodName { get; set; } = "";

    public byte[]? Data { get; set; }

    public override void WriteTo(JceOutputStream output)
    {
        output.Write(MethodName, 0);
        output.Write(Data, 1);
    }

    public override void ReadFrom(JceInputStream input)
    {
        // Tag 0 is required, so a request without a method name fails decoding and DispatchRequest
        // answers with the error. Data is optional at this level but rejected later when absent.
        MethodName = input.Read(MethodName, 0, true)!;
        Data = input.Read(Data, 1, false);
    }

}

class ResponseCommand : JceStruct
{
    /// <summary>
    /// Null when the call succeeded. Otherwise it holds the exception message or the
    /// unsupported-method text.
    /// </summary>
    public string? ErrorMessage { get; set; }

    public byte[]? Data { get; set; }

    public override void WriteTo(JceOutputStream output)
    {
        output.Write(ErrorMessage, 0);
        output.Write(Data, 1);
    }

    public override void ReadFrom(JceInputStream input)
    {
        ErrorMessage = input.Read(ErrorMessage, 0, false);
        Data = input.Read(Data, 1, false);
    }
}

class SayHelloReq : JceStruct
{
    public byte[] RandomKey { get; set; } = Array.Empty<byte>();

    public override void WriteTo(JceOutputStream output)
    {
        output.Write(RandomKey, 0);
    }

    public override void ReadFrom(JceInputStream input)
    {
        // Required; the server reverses this array and sends it back in SayHelloRsp.
        RandomKey = input.Read(RandomKey, 0, true)!;
    }
}

class SayHelloRsp : JceStruct
{
    public byte[] ReverseKey { get; set; } = Array.Empty<byte>();

    public override void WriteTo(JceOutputStream output)
    {
        output.Write(ReverseKey, 0);
    }

    public override void ReadFrom(JceInputStream input)
    {
        ReverseKey = input.Read(ReverseKey, 0, true)!;
    }
}

class StartDownloadReq : JceStruct
{
    public string? Url { get; set; }

    public string? SavePath { get; set; }

    /// <summary>
    /// The default of 1800 seconds (30 × 60) applies only to objects built in code. ReadFrom marks
    /// tag 2 required, so a decoded request always carries its own value.
    /// </summary>
    public long MaxRunSeconds { get; set; } = 30 * 60; // 30分钟

    /// <summary>
    /// Stays -1 when the optional tag 3 is missing on read.
    /// </summary>
    public int LimitRuleId { get; set; } = -1;

    public string? InfoTage { get; set; } // 客户端信息标签

    public override void WriteTo(JceOutputStream output)
    {
        output.Write(Url, 0);
        output.Write(SavePath, 1);
        output.Write(MaxRunSeconds, 2);
        output.Write(LimitRuleId, 3);
        output.Write(InfoTage, 4);
    }

    public override void ReadFrom(JceInputStream input)
    {
        Url = input.Read(Url, 0, true);
        SavePath = input.Read(Url, 1, true);
        MaxRunSeconds = input.Read(MaxRunSeconds, 2, true);
        LimitRuleId = input.Read(LimitRuleId, 3, false);
        InfoTage = input.Read(InfoTage, 4, false);
    }

}

class StartDownloadRsp : JceStruct
{
    public int TaskId { get; set; }

    public override void WriteTo(JceOutputStream output)
    {
        output.Write(TaskId, 0);
    }

    public override void ReadFrom(JceInputStream input)
    {
        TaskId = input.Read(TaskId, 0, true);
    }
}

class StartParams : JceStruct
{
    public string LogPath { get; set; } = "";

    // 设备唯一ID
    public string Guid { get; set; } = "";

    // 是否为开发版本
    public bool IsDev { get; set; } = false;

    /// <summary>
    /// These two defaults remain when tags 2 and 3 are absent on read.
    /// </summary>
    public string MutexName { get; set; } = "SuperDownload-26f17a16-fb3d-48ca-8b2a-e023014dd915";

    public string PipeName { get; set; } = "SuperDownload-Pipe-487e6a36-075e-40ae-9df8-357fbad8334f";

    public long Uid { get; set; } = 0;

    public string Token { get; set; } = "";

    public int TokenType { get; set; } = 0;

    public string ZenterixUa { get; set; } = "";

    public string DeviceInfo { get; set; } = "";

    public string QiMeiId { get; set; } = "";

    public override void WriteTo(JceOutputStream output)
    {
        output.Write(IsDev, 0);
        output.Write(LogPath, 1);
        output.Write(MutexName, 2);
        output.Write(PipeName, 3);
        output.Write(Uid, 4);
        output.Write(Guid, 5);
        output.Write(Token, 6);
        output.Write(TokenType, 7);
        output.Write(ZenterixUa, 8);
        output.Write(DeviceInfo, 9);
        output.Write(QiMeiId, 10);
    }

    public override void ReadFrom(JceInputStream input)
    {
        // Every tag except 2 and 3 is required. Missing mutex or pipe names fall back to the
        // defaults, while any other missing field fails decoding.
        IsDev = input.Read(IsDev, 0, true);
        LogPath = input.Read(LogPath, 1, true)!;
        MutexName = input.Read(MutexName, 2, false)!;
        PipeName = input.Read(PipeName, 3, false)!;
        Uid = input.Read(Uid, 4, true);
        Guid = input.Read(Guid, 5, true)!;
        Token = input.Read(Token, 6, true)!;
        TokenType = input.Read(TokenType, 7, true);
        ZenterixUa = input.Read(ZenterixUa, 8, true)!;
        DeviceInfo = input.Read(DeviceInfo, 9, true)!;
        QiMeiId = input.Read(QiMeiId, 10, true)!;
    }

}
