/*
 * Supplies the shared test harness. Ui queues each test body onto one background STA thread,
 * rethrows its failure on the test thread, closes modal dialogs on a timer, waits on conditions
 * while pumping messages and reads private fields by reflection. Disc models a disc as a folder
 * under the directory named by SLIDESHOW_DISC_DRIVE, with a disc.type file naming the medium.
 * Wizard makes images in a fresh temporary folder, starts GalleryMainWindow on them and exposes
 * its component, project and pages. Parallel test runs are turned off for the assembly, since all
 * tests share the one thread and the drive folder.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery;
using IXVEVO.CUE.Gallery.Projects.SlideShow;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SlideShowTests
{
    /// <summary>
    /// Runs every test body on one WinForms thread, as the gallery runs the plug-in.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// The single UI thread consumes this unbounded queue, running the actions one after
        /// another in the order they were added.
        /// </summary>
        private static readonly BlockingCollection<Action> _Work = new BlockingCollection<Action>();

        static Ui()
        {
            // The static constructor runs on first use of Ui. Disc.Folder reads this variable, so
            // Disc works only after Ui has been touched.
            Environment.SetEnvironmentVariable("SLIDESHOW_DISC_DRIVE", Path.Combine(Path.GetTempPath(), "SlideShowTestsDrive"));
            Thread thread = new Thread(delegate () { foreach (Action action in _Work.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            // The thread must be STA for WinForms controls and dialogs, and it is a background
            // thread so it does not keep the test process alive.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action action)
        {
            // The exception is captured on the UI thread and rethrown here with its original stack
            // trace, so the real failing assertion is reported. WaitOne blocks the test thread
            // until the action ends, whether or not it threw.
            ExceptionDispatchInfo error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            _Work.Add(delegate
            {
                try { action(); }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                finally { done.Set(); }
            });
            done.WaitOne();
            if (error != null) error.Throw();
        }

        /// <summary>
        /// Runs the action while every modal dialog it opens is closed with the answer; returns
        /// how many were closed.
        /// </summary>
        public static int Answering(DialogResult answer, Action action)
        {
            return Answering(answer, delegate (Form form) { }, action);
        }

        /// <summary>
        /// The same, letting the test work on each dialog before it is answered.
        /// </summary>
        public static int Answering(DialogResult answer, Action<Form> onDialog, Action action)
        {
            int answered = 0;
            // A WinForms timer ticks on the thread running the action, so it fires only while the
            // action pumps messages, as a modal dialog loop does.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    // ToList takes a snapshot of the open forms, because setting DialogResult
                    // closes a form and changes the collection.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        onDialog(form);
                        form.DialogResult = answer;
                        answered++;
                    }
                };
                timer.Start();
                action();
            }
            // The count covers every modal form closed on any tick; for example, a single prompt
            // answered once gives 1. Disposing the timer stops it once the action returns.
            return answered;
        }

        public static bool WaitFor(Func<bool> condition)
        {
            // The condition is checked at most 100 times, 50 ms apart (about five seconds), with
            // messages pumped in between so UI events can run. It is evaluated once more for the
            // result, so a change during the last sleep still counts.
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return condition();
        }

        public static T Field<T>(object target, string name)
        {
            // Only instance non-public fields on the runtime type are searched. An unknown name
            // makes GetField return null, which surfaces as a NullReferenceException.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }
    }

    /// <summary>
    /// The disc writer's stand-in drive with a blank disc of the given type, or none.
    /// </summary>
    public static class Disc
    {
        public static string Folder
        {
            // Insert creates this content folder and Remove deletes it; it sits inside the drive
            // folder.
            get { return Path.Combine(Environment.GetEnvironmentVariable("SLIDESHOW_DISC_DRIVE"), "disc"); }
        }

        public static void Insert(string type)
        {
            // Removing first gives the new disc empty content. disc.type lives in the drive
            // folder, outside the content folder, so Remove leaves it in place.
            Remove();
            string drive = Path.GetDirectoryName(Folder);
            Directory.CreateDirectory(drive);
            File.WriteAllText(Path.Combine(drive, "disc.type"), type);
            Directory.CreateDirectory(Folder);
        }

        public static void Remove()
        {
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// The gallery stand-in started on images made for the test, as the README's start does.
    /// </summary>
    public class Wizard : IDisposable
    {
        /// <summary>
        /// A fresh GUID gives each Wizard its own folder under SlideShowTests, so images made by
        /// different tests never share a path.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "SlideShowTests", Guid.NewGuid().ToString("N"));
        public GalleryMainWindow Window;

        public Wizard(params string[] images) : this(null, images, false) { }

        /// <summary>
        /// The gallery started on a saved project, as --open does.
        /// </summary>
        public static Wizard Open(string projectFile)
        {
            return new Wizard(projectFile, new string[0], true);
        }

        private Wizard(string projectFile, string[] images, bool open)
        {
            Directory.CreateDirectory(Folder);
            // The images are made first and their full paths become the arguments. With a project
            // file, the --open pair is placed in front of them.
            string[] args = images.Select(MakeImage).ToArray();
            if (projectFile != null) args = new[] { "--open", projectFile }.Concat(args).ToArray();
            Window = new GalleryMainWindow(args);
            // Showing the window makes it live on the UI thread before the test drives its steps.
            Window.Show();
        }

        /// <summary>
        /// An image file of the name's format, landscape unless the name starts with "tall".
        /// </summary>
        public string MakeImage(string name)
        {
            string path = Path.Combine(Folder, name);
            // Names starting with "tall" give 60 by 80 pixels and others 80 by 60. Anything other
            // than .png or .tif, such as song.mp3 in the tests, is saved as JPEG.
            bool tall = name.StartsWith("tall");
            using (Bitmap bitmap = new Bitmap(tall ? 60 : 80, tall ? 80 : 60))
            {
                using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.SteelBlue);
                string ext = Path.GetExtension(name).ToLowerInvariant();
                bitmap.Save(path, ext == ".png" ? ImageFormat.Png : ext == ".tif" ? ImageFormat.Tiff : ImageFormat.Jpeg);
            }
            return path;
        }

        public SlideShowComponentImplementation Component
        {
            get { return (SlideShowComponentImplementation)Window.Component; }
        }

        public SlideShowProject Project
        {
            // The project is read from the component's private field on every access.
            get { return Ui.Field<SlideShowProject>(Component, "_SlideShowPrj"); }
        }

        public T Page<T>(string field)
        {
            return Ui.Field<T>(Component, field);
        }

        public void Dispose()
        {
            // Closing may ask whether to save; answering No lets the window close before it is
            // disposed.
            Ui.Answering(DialogResult.No, delegate { Window.Close(); });
            Window.Dispose();
        }
    }
}
