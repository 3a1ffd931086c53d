/*
 * Reads and edits Windows shortcut files through a shell link object, using it as IPersistFile to
 * load and save and as IShellLinkW to get and set fields. The static helpers each make a fresh
 * link object and finish in one call: load the file if needed, change it, save it. The instance
 * path keeps one link object and its file path in fields: Load sets both, the properties read or
 * change only that in-memory object, and Save writes it back to the path given to Load.
 */
using System.IO;
using System.Text;

namespace BelvaTra.Tools
{
    public class ShellLinkHelper
    {
        private ShellLink _shellLink;

        private string _shortcutPath;

        private const uint STGM_READ = 0x0;

        private const uint STGM_WRTITE = 0x1;

        private const uint STGM_READWRTITE = 0x2;

        /// <summary>
        /// Capacity in characters of the buffers used by the instance getters; longer values come
        /// back cut to fit.
        /// </summary>
        private const int BufferCount = 2048;

        /// <summary>
        /// An existing file is loaded first, so fields left empty in shortcutInfo keep their stored
        /// values; a new file starts from the link's defaults. ShowCmd is set on every call because
        /// it is a plain int, and Save overwrites the file at shortcutPath.
        /// </summary>
        public static void CreateShortCut(string shortcutPath, ShortcutInfo shortcutInfo)
        {
            var link = new ShellLink();

            if (File.Exists(shortcutPath))
            {
                ((IPersistFile) link).Load(shortcutPath, STGM_READWRTITE);
            }

            // Null or empty values are skipped, so a field cannot be cleared through this method.
            if (!string.IsNullOrEmpty(shortcutInfo.TargetPath))
            {
                ((IShellLinkW) link).SetPath(shortcutInfo.TargetPath);
            }

            if (!string.IsNullOrEmpty(shortcutInfo.IconLocation))
            {
                ((IShellLinkW) link).SetIconLocation(shortcutInfo.IconLocation, 0);
            }

            if (!string.IsNullOrEmpty(shortcutInfo.Arguments))
            {
                ((IShellLinkW) link).SetArguments(shortcutInfo.Arguments);
            }

            if (!string.IsNullOrEmpty(shortcutInfo.WorkingDirectory))
            {
                ((IShellLinkW) link).SetWorkingDirectory(shortcutInfo.WorkingDirectory);
            }

            if (!string.IsNullOrEmpty(shortcutInfo.Description))
            {
                ((IShellLinkW) link).SetDescription(shortcutInfo.Description);
            }


            // The cast unwraps the nullable value, so a stored 0 still goes through to SetHotkey.
            if (shortcutInfo.ShortCutKey != null)
            {
                ((IShellLinkW) link).SetHotkey((short) shortcutInfo.ShortCutKey);
            }


            ((IShellLinkW) link).SetShowCmd(shortcutInfo.ShowCmd);

            ((IPersistFile) link).Save(shortcutPath, true);
        }


        public static string GetShortcutArguments(string shortcutPath)
        {
            var shellLink = new ShellLink();
            ((IPersistFile) shellLink).Load(shortcutPath, STGM_READ);

            // Arguments longer than the 1024-character buffer come back cut short.
            var sb = new StringBuilder(1024);
            ((IShellLinkW) shellLink).GetArguments(sb, 1024);
            return sb.ToString();
        }

        /// <summary>
        /// Unlike CreateShortCut, this does not check that the file exists before loading it. The
        /// icon index is always set to 0.
        /// </summary>
        public static void SetShortcutIcon(string shortcutPath, string iconPath)
        {
            var shellLink = new ShellLink();
            ((IPersistFile) shellLink).Load(shortcutPath, STGM_READWRTITE);
            ((IShellLinkW) shellLink).SetIconLocation(iconPath, 0);
            ((IPersistFile) shellLink).Save(shortcutPath, true);
        }


        /// <summary>
        /// Must succeed before Save or any property is used; every member dereferences _shellLink.
        /// </summary>
        public bool Load(string shorcutPath)
        {
            try
            {
                // The new object and path are stored before the file load, so a failed load still
                // leaves both fields replaced with an object that has no file content.
                _shellLink = new ShellLink();
                _shortcutPath = shorcutPath;
                ((IPersistFile) _shellLink).Load(shorcutPath, STGM_READWRTITE);
                return true;
            }
            catch
            {
                // Any exception is swallowed; only the false return tells the caller that the load
                // failed.
                return false;
            }
        }

        /// <summary>
        /// Writes to the path remembered by Load, not to any path that may be set later.
        /// </summary>
        public void Save()
        {
            ((IPersistFile) _shellLink).Save(_shortcutPath, true);
        }

        public string TargetPath
        {
            get
            {
                var sb = new StringBuilder(BufferCount);
                // The find data filled by GetPath is not used; only the path string is returned.
                Win32FindData wfd;
                ((IShellLinkW) _shellLink).GetPath(sb, BufferCount, out wfd, SlgpFlags.RawPath);
                return sb.ToString();
            }
            // Takes effect on disk only after Save.
            set => ((IShellLinkW) _shellLink).SetPath(value);
        }

        public string IconLocation
        {
            get
            {
                var sb = new StringBuilder(BufferCount);
                // The icon index read here is discarded, and the setter always writes index 0, so
                // a nonzero index is reset whenever this property is assigned.
                int lpIconIndex;
                ((IShellLinkW) _shellLink).GetIconLocation(sb, BufferCount, out lpIconIndex);
                return sb.ToString();
            }
            set => ((IShellLinkW) _shellLink).SetIconLocation(value, 0);
        }

        public string Arguments
        {
            get
            {
                var sb = new StringBuilder(BufferCount);
                ((IShellLinkW) _shellLink).GetArguments(sb, BufferCount);
                return sb.ToString();
            }
            set => ((IShellLinkW) _shellLink).SetArguments(value);
        }

        public string WorkingDirectory
        {
            get
            {
                var sb = new StringBuilder(BufferCount);
                ((IShellLinkW) _shellLink).GetWorkingDirectory(sb, BufferCount);
                return sb.ToString();
            }
            set => ((IShellLinkW) _shellLink).SetWorkingDirectory(value);
        }

        public string Description
        {
            get
            {
                var sb = new StringBuilder(BufferCount);
                ((IShellLinkW) _shellLink).GetDescription(sb, BufferCount);
                return sb.ToString();
            }
            set => ((IShellLinkW) _shellLink).SetDescription(value);
        }

        public short ShortcutKey
        {
            get
            {
                // Packed hotkey value: low byte is the virtual key, high byte the modifier flags.
                short result;
                ((IShellLinkW) _shellLink).GetHotkey(out result);
                return result;
            }
            set => ((IShellLinkW) _shellLink).SetHotkey(value);
        }

        /// <summary>
        /// Holds the same values as the SW_ constants in ShortcutInfo, for example 3 to open
        /// maximized.
        /// </summary>
        public int ShowCmd
        {
            get
            {
                int result;
                ((IShellLinkW) _shellLink).GetShowCmd(out result);
                return result;
            }
            set => ((IShellLinkW) _shellLink).SetShowCmd(value);
        }
    }
}
