/*
 * Defines argument and result structs for three pipe calls. Two requests share one layout
 * (InstallerPath and FileMd5 at required tags 0 and 1, TimeOutSeconds at tag 2), and the uninstall
 * request carries PkgName and a timeout. Each result struct holds one required Success flag at tag
 * 0. Timeouts are optional on the wire: ReadFrom passes the property's current value as the
 * default, so a message without that tag keeps 720 or 120 seconds.
 */
using Wup.Jce;

namespace Zenterix.GameServerProxy.IPC
{
    internal class StartFixStoreEngineReq : JceStruct
    {
        /// <summary>
        /// Tag numbers must match the peer's reader, and InstallerPath and FileMd5 are written as
        /// required fields.
        /// </summary>
        public override void WriteTo(JceOutputStream output)
        {
            output.Write(InstallerPath, 0, true);
            output.Write(FileMd5, 1, true);
            output.Write(TimeOutSeconds, 2);
        }

        public override void ReadFrom(JceInputStream input)
        {
            InstallerPath = input.Read(InstallerPath, 0, true);
            FileMd5 = input.Read(FileMd5, 1, true);
            TimeOutSeconds = input.Read(TimeOutSeconds, 2, false);
        }
        
        public string InstallerPath { get; set; } = string.Empty;
        
        public string FileMd5 { get; set; } = string.Empty;

        public int TimeOutSeconds { get; set; } = 720;  // 12 minutes
    }

    /// <summary>
    /// Success is read as required at tag 0, so a reply without it does not decode.
    /// </summary>
    internal class StartFixStoreEngineRsp : JceStruct
    {
        public bool Success { get; set; }

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(Success, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            Success = input.Read(Success, 0, true);
        }
    }

    /// <summary>
    /// Uses the same tags and defaults as StartFixStoreEngineReq, so the two types encode
    /// identically.
    /// </summary>
    internal class StartInstallAppletEngineReq : JceStruct
    {
        public override void WriteTo(JceOutputStream output)
        {
            output.Write(InstallerPath, 0, true);
            output.Write(FileMd5, 1, true);
            output.Write(TimeOutSeconds, 2);
        }

        public override void ReadFrom(JceInputStream input)
        {
            InstallerPath = input.Read(InstallerPath, 0, true);
            FileMd5 = input.Read(FileMd5, 1, true);
            TimeOutSeconds = input.Read(TimeOutSeconds, 2, false);
        }
        
        public string InstallerPath { get; set; } = string.Empty;
        
        public string FileMd5 { get; set; } = string.Empty;

        public int TimeOutSeconds { get; set; } = 720;  // 12 minutes
    }

    internal class StartInstallAppletEngineRsp : JceStruct
    {
        public bool Success { get; set; }

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(Success, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            Success = input.Read(Success, 0, true);
        }
    }

    /// <summary>
    /// PkgName sits at required tag 0 and TimeOutSeconds at tag 1.
    /// </summary>
    internal class UninstallAppReq : JceStruct
    {
        public override void WriteTo(JceOutputStream output)
        {
            output.Write(PkgName, 0, true);
            output.Write(TimeOutSeconds, 1);
        }

        public override void ReadFrom(JceInputStream input)
        {
            PkgName = input.Read(PkgName, 0, true);
            TimeOutSeconds = input.Read(TimeOutSeconds, 1, false);
        }

        public string PkgName { get; set; } = "";

        /// <summary>
        /// This 120-second default is kept when tag 1 is missing from an incoming message.
        /// </summary>
        public int TimeOutSeconds { get; set; } = 120;
    }

    /// <summary>
    /// Mirrors the other result structs, with one required bool at tag 0.
    /// </summary>
    internal class UninstallAppRsp : JceStruct
    {
        public bool Success { get; set; }

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(Success, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            Success = input.Read(Success, 0, true);
        }
    }
}
