/*
 * Runs batch-script text passed in as a string and turns the script's exit code into a result
 * enum. CheckPcGame and StartPcGame follow the same path. They write the text to a uniquely named
 * temporary .bat file, run it through a hidden cmd.exe and wait. Then they map the exit code and
 * delete the file in finally, unless a debug marker file exists. CheckPcGame bounds the wait with
 * a timeout, while StartPcGame waits until the script ends. AesDecrypt stands apart: it decodes
 * Base64 AES-CBC text into a string with the class's fixed key and IV.
 */
using Zenterix.GameServerProxy;
using BelvaTra;
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Zenterix.GameService.GameService.Helpers;

internal static class BatScriptHelper
{
    //AES加密Key，必须与生成脚本的AES密钥一致
    private const string Key = "YOUR_AES_KEY_16B";
    /// <summary>
    /// AesDecrypt turns both strings into bytes through UTF-8. AES accepts only a 16, 24 or 32 byte
    /// key and a 16-byte IV, so giving either a different byte length makes the assignments there
    /// throw.
    /// </summary>
    private const string Iv = "YOUR_AES_IV_16BY";

    /// <summary>
    /// Installed and NotInstalled equal the exit codes the check script must return. UnKnown and
    /// TimeOut are negative and mark outcomes decided in this class.
    /// </summary>
    public enum CheckPcGameResult
    {
        UnKnown = -1,
        TimeOut = -2,
        Installed = 2000,
        NotInstalled = 2001,
    }

    /// <summary>
    /// Success, NotInstalled and StartFailed equal the exit codes the launch script must return;
    /// every other code, and any exception, maps to UnKnown.
    /// </summary>
    public enum StartPcGameResult
    {
        UnKnown = -1,
        Success = 1000,
        NotInstalled = 1001,
        StartFailed = 1002,
    }

    /// <summary>
    /// Returns Installed or NotInstalled only when the script exits with exactly 2000 or 2001, and
    /// TimeOut when it outlives timeoutMilliseconds. Otherwise it returns UnKnown with a reason in
    /// sErrorMsg, which stays empty on the two success codes. A timeout of -1 waits without limit,
    /// as Process.WaitForExit treats it.
    /// </summary>
    public static CheckPcGameResult CheckPcGame(string batContent, int timeoutMilliseconds, out string sErrorMsg)
    {
        sErrorMsg = "";
        if (string.IsNullOrEmpty(batContent))
        {
            LogHelper.LogError("[CheckPcGame] Error: batContent is null");
            sErrorMsg = "加密脚本内容为空";
            return CheckPcGameResult.UnKnown;
        }

        // GetTempFileName creates an empty .tmp file with a unique name. Renaming it to .bat keeps
        // that uniqueness and gives cmd.exe an extension it runs as a batch file. A failed Move,
        // such as when a .bat of that name already exists, lands in the catch as UnKnown.
        string tempPath = Path.GetTempFileName();
        string scriptPath = Path.ChangeExtension(tempPath, ".bat");
        try
        {
            File.Move(tempPath, scriptPath);
            // Each LF becomes CRLF, the line ending batch files use.
            string realContent = batContent.Replace("\n", "\r\n");
            LogHelper.LogInfo($"[CheckPcGame] Path: {scriptPath}, ContentLength={realContent.Length}");
            File.WriteAllText(scriptPath, realContent);

            // /c makes cmd.exe exit once the script ends, so the script's exit code becomes the
            // process exit code read below. The quotes keep a temp path containing spaces in one
            // argument.
            ProcessStartInfo psi = new ProcessStartInfo("cmd.exe", "/c \"" + scriptPath + "\"")
            {
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };
            Process p = Process.Start(psi);
            if (!p.WaitForExit(timeoutMilliseconds))
            {
                // Kill ends only cmd.exe; processes the script has already started keep running.
                // The finally block still deletes the script.
                p.Kill();
                LogHelper.LogError($"[CheckPcGame] Error: Process timeout after {timeoutMilliseconds} ms");
                sErrorMsg = "脚本运行超时";
                return CheckPcGameResult.TimeOut;
            }

            int retCode = p.ExitCode; //2000已安装，2001未安装
            LogHelper.LogInfo($"[CheckPcGame] ExitCode: {retCode}");
            if (retCode == (int)CheckPcGameResult.Installed)
            {
                return CheckPcGameResult.Installed;
            }
            else if (retCode == (int)CheckPcGameResult.NotInstalled)
            {
                return CheckPcGameResult.NotInstalled;
            }
            else
            {
                sErrorMsg = $"未知脚本返回码:{retCode}";
                return CheckPcGameResult.UnKnown;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError("[CheckPcGame] Error: " + ex.Message);
            sErrorMsg = "未知异常: " + ex.Message;
            return CheckPcGameResult.UnKnown;
        }
        finally
        {
            // A marker file in the root of C: keeps the script on disk for inspection; this
            // finally also runs after every early return above.
            if (!File.Exists("C:\\DoNotDeleteGameScript.Debug"))
            {
                FileHelper.TryDeleteFile(scriptPath);
            }
        }
    }

    /// <summary>
    /// Works like CheckPcGame but with no timeout, so the calling thread blocks until the script
    /// exits. Exit codes 1000, 1001 and 1002 map to the matching values.
    /// </summary>
    public static StartPcGameResult StartPcGame(string batContent)
    {
        if (string.IsNullOrEmpty(batContent))
        {
            LogHelper.LogError("[StartPcGame] Error: batContent is null");
            return StartPcGameResult.UnKnown;
        }

        string tempPath = Path.GetTempFileName();
        string scriptPath = Path.ChangeExtension(tempPath, ".bat");
        try
        {
            //1.将脚本内容写入临时文件
            File.Move(tempPath, scriptPath);
            string realContent = batContent.Replace("\n", "\r\n");
            LogHelper.LogInfo($"[StartPcGame] Path: {scriptPath}， ContentLength={realContent.Length}");
            File.WriteAllText(scriptPath, realContent);

            //2.启动脚本
            ProcessStartInfo psi = new ProcessStartInfo("cmd.exe", "/c \"" + scriptPath + "\"")
            {
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };
            Process p = Process.Start(psi);
            p.WaitForExit();

            int retCode = p.ExitCode;
            LogHelper.LogInfo($"[StartPcGame] ExitCode: {retCode}");
            if (retCode == (int)StartPcGameResult.Success)
            {
                return StartPcGameResult.Success;
            }
            else if (retCode == (int)StartPcGameResult.NotInstalled)
            {
                return StartPcGameResult.NotInstalled;
            }
            else if (retCode == (int)StartPcGameResult.StartFailed)
            {
                return StartPcGameResult.StartFailed;
            }
            else
            {
                LogHelper.LogError($"[StartPcGame] Error: {retCode}");
                return StartPcGameResult.UnKnown;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError("[StartPcGame] Path: " + scriptPath + ",  Error msg: " + ex.Message);
            return StartPcGameResult.UnKnown;
        }
        finally
        {
            // Here the script is also kept when the service runs in its dev environment.
            if (!FXService.Instance.bDevEnv && !File.Exists("C:\\DoNotDeleteGameScript.Debug"))
            {
                FileHelper.TryDeleteFile(scriptPath);
            }
        }
    }

    /// <summary>
    /// Decodes the Base64 input, decrypts it with AES-CBC and PKCS7 padding, and reads the
    /// plaintext through a StreamReader as UTF-8. Bad Base64 throws FormatException, and a wrong
    /// key or damaged data throws CryptographicException. Neither is caught here, so the caller
    /// must handle them.
    /// </summary>
    public static string AesDecrypt(string cipherText)
    {
        using (Aes aesAlg = Aes.Create())
        {
            aesAlg.Key = Encoding.UTF8.GetBytes(Key);
            aesAlg.IV = Encoding.UTF8.GetBytes(Iv); // 初始化向量为16位
            aesAlg.Mode = CipherMode.CBC;
            aesAlg.Padding = PaddingMode.PKCS7;

            ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

            using (MemoryStream msDecrypt = new MemoryStream(Convert.FromBase64String(cipherText)))
            {
                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                {
                    using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                    {
                        return srDecrypt.ReadToEnd();
                    }
                }
            }
        }
    }
}
