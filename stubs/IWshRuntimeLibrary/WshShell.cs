// Stand-in for Windows Script Host's shortcut objects (IWshRuntimeLibrary, a part of Windows): the members ShortCutManager uses, keeping a shortcut's fields in a plain text file at its path.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string FullName { get; }
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string Description { get; set; }
        string WorkingDirectory { get; set; }
        int WindowStyle { get; set; }
        void Save();
    }

    public class WshShell
    {
        /// <summary>
        /// Opens the shortcut at the path, or a new one when no file is there.
        /// </summary>
        public object CreateShortcut(string PathLink)
        {
            var shortcut = new WshShortcut { FullName = Path.GetFullPath(PathLink) };
            if (File.Exists(PathLink))
            {
                string[] lines = File.ReadAllLines(PathLink);
                shortcut.TargetPath = lines[0];
                shortcut.Arguments = lines[1];
                shortcut.Description = lines[2];
                shortcut.WorkingDirectory = lines[3];
                shortcut.WindowStyle = int.Parse(lines[4]);
            }
            return shortcut;
        }
    }

    public class WshShellClass : WshShell
    {
    }

    internal class WshShortcut : IWshShortcut
    {
        public string FullName { get; set; }
        public string TargetPath { get; set; } = "";
        public string Arguments { get; set; } = "";
        public string Description { get; set; } = "";
        public string WorkingDirectory { get; set; } = "";
        public int WindowStyle { get; set; } = 1;

        public void Save()
        {
            File.WriteAllLines(FullName, new[] { TargetPath, Arguments, Description, WorkingDirectory, WindowStyle.ToString() });
        }
    }
}
