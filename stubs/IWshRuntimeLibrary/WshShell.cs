// Stand-in for the Windows shell's scripting object (WScript.Shell of the "Windows Script Host Object Model"), which
// can't be created under Mono: it creates a shortcut for a path; the shortcut keeps its target, arguments and working
// folder, and Save() writes them to that path as plain "Name=Value" lines under a "[Shortcut]" line.
using System.IO;

namespace IWshRuntimeLibrary
{
    /// <summary>Shell object (WScript.Shell).</summary>
    public class WshShell
    {
        /// <summary>A shortcut to be saved at the given path.</summary>
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    /// <summary>Shortcut (IWshShortcut).</summary>
    public class WshShortcut
    {
        /// <summary>Path of the shortcut file.</summary>
        private readonly string _path;

        internal WshShortcut(string path)
        {
            _path = path;
        }

        public string TargetPath { get; set; }

        public string Arguments { get; set; }

        public string WorkingDirectory { get; set; }

        /// <summary>Writes the shortcut to its path; the folder must exist.</summary>
        public void Save()
        {
            File.WriteAllLines(_path, new[]
            {
                "[Shortcut]",
                "TargetPath=" + TargetPath,
                "Arguments=" + Arguments,
                "WorkingDirectory=" + WorkingDirectory,
            });
        }
    }
}
