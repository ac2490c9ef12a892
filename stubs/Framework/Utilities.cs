// Stand-in for the gallery's utility libraries: skin colours and art, debug tracing, the wait
// cursor, desktop size, program folders, the recycle bin and isolated-storage preferences.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace IXVEVO.CUE.Skinning.OneVoiceSkin
{
    public static class Skin
    {
        public static void GetApplicationColors(out Color backColor, out Color foreColor)
        {
            backColor = Color.White;
            foreColor = Color.Black;
        }

        /// <summary>
        /// The product's art is not here: every id gives a blank placeholder.
        /// </summary>
        public static Bitmap GetBitmapByID(string id)
        {
            return new Bitmap(16, 16);
        }

        public static Icon GetIconByID(string id)
        {
            return null;
        }
    }
}

namespace IXVEVO.CUE.Utilities.Diagnostics
{
    public class HPDebug
    {
        private static HPDebug _Instance = new HPDebug();

        public static HPDebug GetInstance()
        {
            return _Instance;
        }

        public void Enter()
        {
            StackFrame frame = new StackFrame(1);
            Trace.WriteLine("Enter " + frame.GetMethod().Name);
        }

        public void Format(string format, params object[] args)
        {
            Trace.WriteLine(string.Format(format, args));
        }
    }

    /// <summary>
    /// Turns tracing on for a component when the named option file exists in the program folder.
    /// </summary>
    public class TraceOptionSwitch
    {
        private string _FileName;

        public TraceOptionSwitch(string fileName, string displayName, string description)
        {
            _FileName = fileName;
        }

        public void LoadTraceListeners()
        {
            Trace.Listeners.Remove(_FileName);
            if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _FileName)))
            {
                Trace.Listeners.Add(new ConsoleTraceListener { Name = _FileName });
            }
        }
    }
}

namespace IXVEVO.CUE.Utilities.WindowsForms
{
    public class WaitCursor : IDisposable
    {
        private Cursor _Previous = Cursor.Current;

        public WaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = _Previous;
        }
    }
}

namespace IXVEVO.CUE.Utilities.Drawing
{
    public static class DrawingUtil
    {
        public static Size GetDesktopSize()
        {
            return Screen.PrimaryScreen.Bounds.Size;
        }
    }
}

namespace IXVEVO.CUE.Utilities.InteropServices.ContextManager
{
    public enum MacroStrings
    {
        ProgramDir
    }

    public class ContextManager
    {
        public string GetPath(MacroStrings macro)
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        }
    }
}

namespace IXVEVO.CUE.Utilities.Shell
{
    /// <summary>
    /// The recycle bin is a folder on this machine; what is deleted is moved there.
    /// </summary>
    public static class ShellFileOperations
    {
        public static string RecycleBinFolder
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RecycleBin");
            }
        }

        public static void DeleteFolderToRecycleBin(string path, bool confirm)
        {
            Directory.Move(path, RecycleTarget(path));
        }

        public static void DeleteFileToRecycleBin(string path, bool confirm)
        {
            File.Move(path, RecycleTarget(path));
        }

        private static string RecycleTarget(string path)
        {
            Directory.CreateDirectory(RecycleBinFolder);
            string target = Path.Combine(RecycleBinFolder, Path.GetFileName(path));
            for (int i = 1; File.Exists(target) || Directory.Exists(target); i++)
            {
                target = Path.Combine(RecycleBinFolder, Path.GetFileName(path) + "." + i);
            }
            return target;
        }
    }
}

namespace IXVEVO.CUE.Utilities.Data
{
    /// <summary>
    /// Preferences kept as binary files in the user's isolated storage.
    /// </summary>
    [Serializable]
    public abstract class PreferenceData
    {
        public abstract void Serialize();

        protected abstract bool Validate();

        public static PreferenceData CreateFromIsoStorageBinary(string fileName, Type type)
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
            using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(fileName, FileMode.Open, FileAccess.Read, store))
            {
                PreferenceData data = (PreferenceData)new BinaryFormatter().Deserialize(stream);
                if (!type.IsInstanceOfType(data) || !data.Validate())
                {
                    throw new InvalidDataException(fileName + " does not hold valid " + type.Name);
                }
                return data;
            }
        }

        public static void SerializeToIsoStorageBinary(string fileName, Type type, object data)
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
            using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(fileName, FileMode.Create, FileAccess.Write, store))
            {
                new BinaryFormatter().Serialize(stream, data);
            }
        }
    }
}
