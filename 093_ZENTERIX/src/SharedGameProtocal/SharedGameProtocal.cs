/*
 * Declares the Jce request and response bodies for diagnosis files, app lifecycle events, app
 * install and uninstall, engine install, upgrade and uninstall, graphics DLL loading and start
 * arguments. Each class writes its properties under ascending tags starting at 0 and reads the
 * same tags back. Most readers mark every tag as required, so a missing field makes the stream
 * fail instead of falling back; GetAppLifecycleEventRsp and RunningAppLifecycleEventInfo read
 * their single tag as optional. Default timeouts differ by request: 720 for app and engine
 * install, 600 for upgrade, 120 for app uninstall and 30 for engine uninstall.
 */
using System;
using System.Collections.Generic;

namespace SharedGameProtocal
{
    /// <summary>
    /// Has no fields: WriteTo emits nothing and ReadFrom consumes nothing, so the request travels
    /// as an empty Jce struct.
    /// </summary>
    public class GenerateDiagnosisFileReq : Wup.Jce.JceStruct
    {
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
        }
    }

    public class GenerateDiagnosisFileRsp : Wup.Jce.JceStruct
    {
        public int HResult { get; set; }
        public string DiagnosisFilePath { get; set; } = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(HResult, 0);
            _os.Write(DiagnosisFilePath, 1, true);

        }

        /// <summary>
        /// Both tags are required on read, so a reply without HResult or DiagnosisFilePath fails to
        /// decode instead of keeping the defaults.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            HResult = _is.Read(HResult, 0, true);
            DiagnosisFilePath = _is.Read(DiagnosisFilePath, 1, true);
        }
    }

    public class GetAppLifecycleEventReq : Wup.Jce.JceStruct
    {
        public string PackageName { get; set; } = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(PackageName, 0, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            PackageName = _is.Read(PackageName, 0, true);
        }
    }
    public class GetAppLifecycleEventRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Info has no initializer, so it is null on a new instance until it is set.
        /// </summary>
        public AppLifecycleEventInfo Info { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(Info, 0);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            Info = _is.Read(Info, 0, false);
        }
    }

    public class InstallAppReq : Wup.Jce.JceStruct
    {
        public string PackageName { get; set; } = "";
        /// <summary>
        /// InstallJsonInfo defaults to "{}", an empty JSON object, so a request that never sets it
        /// still sends valid JSON text.
        /// </summary>
        public string InstallJsonInfo { get; set; } = "{}";
        public string sApkDonwloadPath { get; set; } = "";
        public string sApkInstallPath { get; set; } = "";
        public string sApkMd5 { get; set; } = "";
        public int iTimeOutSecondes { get; set; } = 720;
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(PackageName, 0, true);
            _os.Write(InstallJsonInfo, 1, true);
            _os.Write(sApkDonwloadPath, 2, true);
            _os.Write(sApkInstallPath, 3, true);
            _os.Write(sApkMd5, 4, true);
            _os.Write(iTimeOutSecondes, 5);
        }

        /// <summary>
        /// All six tags are required on read, so every field, including the timeout at tag 5, must
        /// be present in the payload.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            PackageName = _is.Read(PackageName, 0, true);
            InstallJsonInfo = _is.Read(InstallJsonInfo, 1, true);
            sApkDonwloadPath = _is.Read(sApkDonwloadPath, 2, true);
            sApkInstallPath = _is.Read(sApkInstallPath, 3, true);
            sApkMd5 = _is.Read(sApkMd5, 4, true);
            iTimeOutSecondes = _is.Read(iTimeOutSecondes, 5, true);
        }
    }

    public class InstallLocalEngineReq : Wup.Jce.JceStruct
    {
        public uint ChannelId { get; set; } = 0;

        public string Version { get; set; } = "";

        /// <summary>
        /// The path and name arrays travel as separate tags 2 and 3, so any pairing between their
        /// entries depends only on index position.
        /// </summary>
        public string[] ComponentsPaths { get; set; } = Array.Empty<string>();

        public string[] ComponentsNames { get; set; } = Array.Empty<string>();

        /// <summary>
        /// ComponentCount is sent as its own tag 4. ReadFrom does not compare it with the lengths
        /// of the two arrays, so the sender must keep all three consistent.
        /// </summary>
        public uint ComponentCount { get; set; } = 0;

        public int iTimeOutSecondes { get; set; } = 720;

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(ChannelId, 0);
            _os.Write(Version, 1, true);
            _os.Write(ComponentsPaths, 2);
            _os.Write(ComponentsNames, 3);
            _os.Write(ComponentCount, 4);
            _os.Write(iTimeOutSecondes, 5);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            ChannelId = _is.Read(ChannelId, 0, true);
            Version = _is.Read(Version, 1, true);
            ComponentsPaths = _is.Read(ComponentsPaths, 2, true);
            ComponentsNames = _is.Read(ComponentsNames, 3, true);
            ComponentCount = _is.Read(ComponentCount, 4, true);
            iTimeOutSecondes = _is.Read(iTimeOutSecondes, 5, true);
        }
    }

    public class LoadZenterixGraphicsReq : Wup.Jce.JceStruct
    {
        public string DllFilePath { get; set; } = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {

            _os.Write(DllFilePath, 0, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            DllFilePath = _is.Read(DllFilePath, 0, true);
        }
    }

    public class LoadZenterixGraphicsRsp : Wup.Jce.JceStruct
    {
        public int HResult { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(HResult, 0);
        }

        /// <summary>
        /// HResult is required on read, so a reply without tag 0 fails to decode rather than
        /// reading 0.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            HResult = _is.Read(HResult, 0, true);
        }
    }

    /// <summary>
    /// The class is declared without an access modifier, so it is internal and visible only inside
    /// this assembly.
    /// </summary>
    class RunningAppLifecycleEventInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// vInfo has no initializer, so a new instance holds null until the list is set or read.
        /// </summary>
        public List<AppLifecycleEventInfo> vInfo { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(vInfo, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            vInfo = _is.Read(vInfo, 0, false);
        }
    }

    public class StartArgs : Wup.Jce.JceStruct
    {
        public string LogDir { get; set; } = "";

        /// <summary>
        /// Defaults to "zenterix" so the service can tell where the start request came from.
        /// </summary>
        public string Source { get; set; } = "zenterix";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
           _os.Write(LogDir, 0, true);
           _os.Write(Source, 1, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
           // Both tags are required on read, so a payload without Source fails to decode instead
           // of falling back to the default.
           LogDir = _is.Read(LogDir,0,true);
           Source = _is.Read(Source, 1, true);
        }    
    }

    public class UninstallAppReq : Wup.Jce.JceStruct
    {
        public string PackageName { get; set; } = "";
        /// <summary>
        /// The default uninstall timeout of 120 is written at tag 1 and is required on read, like
        /// the package name.
        /// </summary>
        public int iTimeOutSecondes { get; set; } = 120;

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(PackageName, 0, true);
            _os.Write(iTimeOutSecondes, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            PackageName = _is.Read(PackageName, 0, true);
            iTimeOutSecondes = _is.Read(iTimeOutSecondes, 1, true);
        }
    }

    public class UninstallEngineReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// The only field is a timeout that defaults to 30, at tag 0; the request carries no
        /// package or engine identifier.
        /// </summary>
        public int iTimeOutSecondes { get; set; } = 30;

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iTimeOutSecondes, 0);    
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iTimeOutSecondes = _is.Read(iTimeOutSecondes, 0, true);
        }
    }

    /// <summary>
    /// Uses the same tag layout as InstallLocalEngineReq, tags 0 to 5, so both are built the same
    /// way; only the default timeout differs, 600 instead of 720.
    /// </summary>
    public class UpgradeLocalEngineReq : Wup.Jce.JceStruct
    {
        public uint ChannelId { get; set; } = 0;

        public string Version { get; set; } = "";

        public string[] ComponentsPaths { get; set; } = Array.Empty<string>();

        public string[] ComponentsNames { get; set; } = Array.Empty<string>();

        public uint ComponentCount { get; set; } = 0;

        public int iTimeOutSecondes { get; set; } = 600;

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(ChannelId, 0);
            _os.Write(Version, 1, true);
            _os.Write(ComponentsPaths, 2);
            _os.Write(ComponentsNames, 3);
            _os.Write(ComponentCount, 4);
            _os.Write(iTimeOutSecondes, 5);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            ChannelId = _is.Read(ChannelId, 0, true);
            Version = _is.Read(Version, 1, true);
            ComponentsPaths = _is.Read(ComponentsPaths, 2, true);
            ComponentsNames = _is.Read(ComponentsNames, 3, true);
            ComponentCount = _is.Read(ComponentCount, 4, true);
            iTimeOutSecondes = _is.Read(iTimeOutSecondes, 5, true);
        }
    }

}
