// Stand-in for the MediaPortal TV Server's configuration program (SetupTv) and MediaPortal's Common.Utils
// (MediaPortal.Configuration), written from the calls EPG Cleaner makes; not a copy of the real product.
using System.IO;
using System.Windows.Forms;
using TvDatabase;

namespace SetupTv
{
    /// <summary>A section of the configuration program: the host calls OnSectionActivated when it is shown and
    /// OnSectionDeActivated when it is left; the section overrides them to load and save its settings.</summary>
    public abstract class SectionSettings : UserControl
    {
        public abstract void OnSectionActivated();

        public abstract void OnSectionDeActivated();
    }
}

namespace MediaPortal.Configuration
{
    public static class Config
    {
        public enum Dir
        {
            Log
        }

        /// <summary>The server's folder of that kind: the log folder is "log" beside the database file (created when asked for).</summary>
        public static string GetFolder(Dir dir)
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(XmlDatabase.FilePath), "log")).FullName;
        }
    }
}
