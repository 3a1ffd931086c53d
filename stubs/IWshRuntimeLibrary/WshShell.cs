// Stand-in for the COM interop assembly of the Windows Script Host object model
// (IWshRuntimeLibrary), which the build cannot import off Windows. It drives the same
// WScript.Shell COM object by late binding, with the members the callers use.
using System;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        int WindowStyle { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        string Arguments { get; set; }
        void Save();
    }

    public interface IWshShell3
    {
        object CreateShortcut(string pathLink);
    }

    public interface WshShell : IWshShell3
    {
    }

    public class WshShellClass : WshShell
    {
        private readonly dynamic _shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell", true));

        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(_shell.CreateShortcut(pathLink));
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private readonly dynamic _link;

        public WshShortcut(dynamic link)
        {
            _link = link;
        }

        public string TargetPath { get => _link.TargetPath; set => _link.TargetPath = value; }
        public string WorkingDirectory { get => _link.WorkingDirectory; set => _link.WorkingDirectory = value; }
        public int WindowStyle { get => _link.WindowStyle; set => _link.WindowStyle = value; }
        public string Description { get => _link.Description; set => _link.Description = value; }
        public string IconLocation { get => _link.IconLocation; set => _link.IconLocation = value; }
        public string Arguments { get => _link.Arguments; set => _link.Arguments = value; }

        public void Save()
        {
            _link.Save();
        }
    }
}
