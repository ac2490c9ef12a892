/*
 * Exercises the disc-writing path of the slide show wizard on the WinForms thread that Ui.Run
 * provides. Each test inserts or removes a disc through Disc, starts a Wizard on generated images
 * and moves between steps through the gallery window. It then checks the project, the page
 * controls reached by reflection, and the files written to the temporary project folder or the
 * disc folder. Modal prompts raised along the way are closed by Ui.Answering, and several tests
 * assert the count it returns. AlbumPictures reads the album manifest back to count the pictures
 * it references.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using IXVEVO.CUE.Gallery.Projects.SlideShow;
using Xunit;

namespace SlideShowTests
{
    public class DiscTests
    {
        /// <summary>
        /// The pictures the album manifest in the folder lists.
        /// </summary>
        private static int AlbumPictures(string folder)
        {
            // Counts only StillRef elements whose parent is Foreground, matching by local name so
            // the manifest's XML namespace does not matter. A StillRef anywhere else is not
            // counted, and a folder without Album.pvm makes Load throw.
            return XDocument.Load(Path.Combine(folder, "Album.pvm")).Descendants().Count(e => e.Name.LocalName == "StillRef" && e.Parent.Name.LocalName == "Foreground");
        }

        [Fact]
        public void DiscOptionsListsTheWriterItsMediumAndSpeedsAndFollowsTheMedium()
        {
            Ui.Run(delegate
            {
                // The disc is inserted before the wizard starts, so the options page already finds
                // a DVD+RW when it first lists the drive and offers that medium's speeds.
                Disc.Insert("DVD+RW");
                using (Wizard wizard = new Wizard("a.jpg", "b.jpg"))
                {
                    // GoToStep takes a step index, and 4 opens the disc options page whose private
                    // controls are read next.
                    wizard.Window.GoToStep(4);
                    DiscOptions options = wizard.Page<DiscOptions>("_DiscOptions");
                    Label media = Ui.Field<Label>(options, "_MediaTypelabel");
                    ComboBox speeds = Ui.Field<ComboBox>(options, "_WriteSpeedComboBox");
                    Assert.Equal("E: Folder Disc Writer", Ui.Field<ComboBox>(options, "_DriveComboBox").Text);
                    Assert.Equal("DVD+RW", media.Text);
                    // The speeds are expected in descending order, so index 1 below selects 8x.
                    Assert.Equal(new[] { "16x", "8x", "4x" }, speeds.Items.Cast<string>());
                    Assert.Equal("E:", wizard.Project.ActiveDrive);
                    speeds.SelectedIndex = 1;
                    wizard.Window.MoveStep(1);
                    // Leaving the step forward stores the speed, and the project receives the
                    // number 8 from "8x" rather than the list position 1.
                    Assert.Equal(8, wizard.Project.WriteSpeedIndex);
                    // Returning to the options page keeps it active, so the disc changes below
                    // reach its controls.
                    wizard.Window.MoveStep(-1);

                    // The removal is noticed asynchronously: WaitFor pumps messages until the
                    // label reads "No disc", and the speed list must then be empty.
                    Disc.Remove();
                    Assert.True(Ui.WaitFor(() => media.Text == "No disc"));
                    Assert.Empty(speeds.Items);
                    // After the removal, a CD-R must replace the medium label and preselect 48x
                    // without any selection by the test.
                    Disc.Insert("CD-R");
                    Assert.True(Ui.WaitFor(() => media.Text == "CD-R"));
                    Assert.Equal("48x", speeds.Text);
                    // Leaving the step again must store 48, so the project follows the medium now
                    // inserted instead of the earlier 8x choice.
                    wizard.Window.MoveStep(1);
                    Assert.Equal(48, wizard.Project.WriteSpeedIndex);
                }
            });
        }

        [Fact]
        public void ThePCSlideShowContentListsEveryImageAndShrinksWhenOneIsRemoved()
        {
            Ui.Run(delegate
            {
                Disc.Insert("CD-R");
                using (Wizard wizard = new Wizard("a.jpg", "tall.jpg", "c.tif"))
                {
                    // Captions are turned on before the summary step is reached, so the
                    // preferences file written on the way carries caption lines and the Captio=1
                    // entry checked below.
                    wizard.Project.ShowImageCaption = true;
                    // Prompts raised on the way to step 6 are answered No, and the content files
                    // are expected to exist once the step is reached.
                    Ui.Answering(DialogResult.No, delegate { wizard.Window.GoToStep(6); });
                    // Plain concatenation is used here and relies on GetTempPath ending in a
                    // directory separator.
                    string folder = Path.GetTempPath() + wizard.Project.TemporaryProjectName;
                    string[] lines = File.ReadAllLines(Path.Combine(folder, "SS_Prefs.txt"));
                    // Only the Image= lines are compared, in tray order. The TIFF appears with
                    // .jpg appended to its full name while the JPEGs keep theirs, and each caption
                    // is the file name without its extension, e.g. c.tif gives Caption=c.
                    Assert.Equal(new[] { "Image=Media\\a.jpg;Caption=a", "Image=Media\\tall.jpg;Caption=tall", "Image=Media\\c.tif.jpg;Caption=c" }, lines.Where(l => l.StartsWith("Image=")));
                    Assert.Contains("Captio=1", lines);
                    Assert.Equal(3, AlbumPictures(folder));
                    // FolderSize must equal the summed length of every file in all subfolders, and
                    // it must return 0 for a folder that does not exist.
                    double size = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length);
                    Assert.Equal(size, SlideShowProject.FolderSize(folder));
                    Assert.Equal(0, SlideShowProject.FolderSize(Path.Combine(folder, "none")));

                    string converted = Path.Combine(folder, "Media", "c.tif.jpg");
                    Assert.True(File.Exists(converted));
                    // Removing tray item 2, the TIFF, must delete its converted copy from Media
                    // and leave the other images' copies in place.
                    wizard.Window.Tray.RemoveItem(2);
                    Assert.False(File.Exists(converted));
                    Assert.True(File.Exists(Path.Combine(folder, "Media", "a.jpg")));
                    // Going back to step 4 and on to step 6 writes the content again, so the
                    // manifest lists two pictures and the summary's image label starts with "2 ".
                    Ui.Answering(DialogResult.No, delegate { wizard.Window.GoToStep(4); wizard.Window.GoToStep(6); });
                    Assert.Equal(2, AlbumPictures(folder));
                    Assert.StartsWith("2 ", Ui.Field<Label>(wizard.Page<Summary>("_Summary"), "_ImagesDataLabel").Text);
                }
            });
        }

        [Fact]
        public void TheAlbumRefusesFilesItCannotShowAndKeepsSameNamedPicturesApart()
        {
            Ui.Run(delegate
            {
                using (Wizard wizard = new Wizard("a.jpg", "b.jpg"))
                {
                    // The collection is built on its own, without the wizard's project, so only
                    // its own checks on adding and swapping are exercised.
                    MpvAssetCollection album = new MpvAssetCollection();
                    string a = Path.Combine(wizard.Folder, "a.jpg"), b = Path.Combine(wizard.Folder, "b.jpg");
                    Directory.CreateDirectory(Path.Combine(wizard.Folder, "other"));
                    // A second a.jpg in a subfolder gives two pictures with the same file name but
                    // different paths.
                    string otherA = wizard.MakeImage(Path.Combine("other", "a.jpg"));
                    string broken = Path.Combine(wizard.Folder, "broken.jpg"), clip = Path.Combine(wizard.Folder, "clip.avi");
                    File.WriteAllBytes(broken, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 });
                    File.WriteAllText(clip, "RIFF....AVI ");
                    album.AddAsset(a, false);
                    album.AddAsset(b, false);
                    // AddAsset reports refusal with -1 and Swap with 0. After the refused add and
                    // both refused swaps, the collection must still hold a then b by their
                    // original paths.
                    Assert.Equal(-1, album.AddAsset(clip, false));
                    Assert.Equal(0, album.Swap(b, broken));
                    Assert.Equal(0, album.Swap(b, clip));
                    Assert.Equal(new[] { a, b }, album.Cast<MpvAsset>().Select(asset => asset.OrigFilename));

                    album.AddAsset(otherA, false);
                    // With the same-named picture added, the manifest from GetMPV(3) must hold
                    // nine distinct LastURL values, so the two a.jpg files are not collapsed into
                    // shared entries.
                    XDocument manifest = XDocument.Load(album.GetMPV(3));
                    Assert.Equal(9, manifest.Descendants().Where(e => e.Name.LocalName == "LastURL").Select(e => e.Value).Distinct().Count());
                }
            });
        }

        [Fact]
        public async Task TheAlbumManifestIsWrittenForAMissingPictureAndATitleWithMarkupCharacters()
        {
            string folder = Path.Combine(Path.GetTempPath(), "SlideShowTests");
            Directory.CreateDirectory(folder);
            // gone.jpg is never created, so the writer must handle an asset whose picture file is
            // absent.
            MpvAsset missing = new MpvAsset(Path.Combine(folder, "gone.jpg"), folder, new System.CodeDom.Compiler.TempFileCollection());
            string file = Path.Combine(folder, "album.pvm");
            // The write runs on a pool thread and races a ten-second delay. WhenAny returning the
            // write task shows that CreateXmlFile finished in time instead of hanging.
            Task write = Task.Run(() => new MpvWriter().CreateXmlFile(file, "Tom & <Jerry>", new System.Collections.ArrayList { missing }, 1));
            Assert.Same(write, await Task.WhenAny(write, Task.Delay(10000)));
            // The title, with an ampersand and angle brackets, must come back unchanged after
            // parsing, which requires the writer to escape those characters.
            Assert.Equal("Tom & <Jerry>", XDocument.Load(file).Descendants().Single(e => e.Name.LocalName == "title").Value);
        }

        [Fact]
        public void StartBurnWritesThePCSlideShowToTheDisc()
        {
            Ui.Run(delegate
            {
                Disc.Insert("CD-RW");
                // A file left on the disc before burning must be gone afterwards, so the burn
                // replaces the disc's contents rather than adding to them.
                File.WriteAllText(Path.Combine(Disc.Folder, "old.txt"), "old");
                using (Wizard wizard = new Wizard("a.jpg", "b.jpg", "c.tif"))
                {
                    Ui.Answering(DialogResult.No, delegate { wizard.Window.GoToStep(6); });
                    string status = null;
                    // The handler captures the status text that BurnComplete passes, so the
                    // message can be checked after the click.
                    wizard.Project.BurnComplete += delegate (object sender, BurnCompleteEventArgs args) { status = args.BurnStatus; };
                    Button burn = Ui.Field<Button>(wizard.Page<Summary>("_Summary"), "_StartBurnButton");
                    // Answering Yes must close exactly two prompts. The checks that follow rely on
                    // the burn having finished by the time PerformClick returns.
                    Assert.Equal(2, Ui.Answering(DialogResult.Yes, delegate { burn.PerformClick(); }));
                    Assert.Equal("The slide show was written to the disc.", status);
                    Assert.True(burn.Enabled);
                    Assert.False(File.Exists(Path.Combine(Disc.Folder, "old.txt")));
                    // Media on the disc must hold exactly the three images, with the TIFF under
                    // its converted name.
                    Assert.Equal(new[] { "a.jpg", "b.jpg", "c.tif.jpg" }, Directory.GetFiles(Path.Combine(Disc.Folder, "Media")).Select(Path.GetFileName).OrderBy(n => n));
                    Assert.True(File.Exists(Path.Combine(Disc.Folder, "SS_Prefs.txt")));
                }
            });
        }

        [Fact]
        public void ABurnIsRefusedWithoutTwoImagesOrADisc()
        {
            Ui.Run(delegate
            {
                Disc.Insert("CD-R");
                using (Wizard wizard = new Wizard("a.jpg", "b.jpg"))
                {
                    Ui.Answering(DialogResult.No, delegate { wizard.Window.GoToStep(6); });
                    bool completed = false;
                    wizard.Project.BurnComplete += delegate { completed = true; };
                    Button burn = Ui.Field<Button>(wizard.Page<Summary>("_Summary"), "_StartBurnButton");
                    // With the disc removed, Burn must raise one prompt (answered OK), leave the
                    // button enabled and create no disc folder.
                    Disc.Remove();
                    Assert.Equal(1, Ui.Answering(DialogResult.OK, delegate { burn.PerformClick(); }));
                    Assert.True(burn.Enabled);
                    Assert.False(Directory.Exists(Disc.Folder));

                    Disc.Insert("CD-R");
                    // Reinserting a disc but dropping to one image must again give one prompt and
                    // leave the disc empty. BurnComplete must not have fired for either refusal.
                    wizard.Window.Tray.RemoveItem(1);
                    Assert.Equal(1, Ui.Answering(DialogResult.OK, delegate { burn.PerformClick(); }));
                    Assert.Empty(Directory.GetFileSystemEntries(Disc.Folder));
                    Assert.False(completed);
                }
            });
        }
    }
}
