/*
 * Holds one source image for a slide show: its path, a generated ID, preview file paths in a temp
 * directory and the size values MpvWriter writes into the manifest. The constructor and the
 * OrigFilename setter follow the same order: make an ID from the clock ticks and a static counter
 * shared by all instances, derive the preview paths from that ID, then call CreateRenditions.
 * CreateRenditions reads the image size and sets RenditionsCreated, which MpvWriter polls before
 * it reads the sizes. After the parameterless constructor, set TempDir before OrigFilename so the
 * preview paths include the directory.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Imaging;//for the enum ImageFormat
using System.IO;
using System.Runtime.Serialization.Formatters;
using LEAD.Drawing;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Serialization;
using IXVEVO.CUE.LeadUtilities;

namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
    public class MpvAsset
    {
        /// <summary>
        /// Source image path; FilenameMatch compares against it, and assigning it through
        /// OrigFilename recomputes ID, paths and sizes.
        /// </summary>
        private string _OrigFilename=string.Empty;
        [XmlIgnore]
        private string _RestoreFilename=string.Empty;
        private int _OrigHeight=0;
        private int _OrigWidth=0;
        private string _AssetID=string.Empty;
        private bool _Deleted=false;
        [XmlIgnore]
        private string _ThumbFilename;
        [XmlIgnore]
        private string _ScreenFilename;
        [XmlIgnore]
        private int _ThumbHeight=0;
        [XmlIgnore]
        private int _ThumbWidth=0;
        [XmlIgnore]
        private int _ScreenHeight=0;
        [XmlIgnore]
        private int _ScreenWidth=0;
        [XmlIgnore]
        private bool _RenditionsCreated=false;
        /// <summary>
        /// One counter for all instances, so IDs made in the same tick still differ by their last
        /// part.
        /// </summary>
        [XmlIgnore]
        private static int _Counter=0;
        [XmlIgnore]
        private bool _SentToMPV=false;
        [XmlIgnore]
        private string _TempDir;
        [XmlIgnore]
        private TempFileCollection _TempFiles;

        /// <summary>
        /// Each asset owns its own codec object, used only by CreateRenditions to read size and
        /// orientation.
        /// </summary>
        private Codecs lcodecs = new Codecs();


        /// <summary>
        /// Leaves the ID, paths and sizes at their defaults until OrigFilename is assigned.
        /// </summary>
        public MpvAsset() 
        {
        }

        public MpvAsset(string filename, string tempDir, TempFileCollection tempFiles)
        {
            //setup asset counter and ID -- _Counter added to AssetID string so names are unique
            // all file references will be based on AssetID
            string tickstr = DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture); 

            // The current ticks plus the counter, for example "ID-<ticks>-0" and then
            // "ID-<ticks>-1". The counter keeps IDs apart within a run, the ticks across runs.
            _AssetID = "ID-" + tickstr + "-" + _Counter.ToString(CultureInfo.InvariantCulture);
            _Counter++;
            _TempDir = tempDir;
            _TempFiles = tempFiles;

            _OrigFilename = filename;

            // The ID and _TempDir must already be set here because both preview paths are built
            // from them.
            SetThumbScreenPathnames();

            
			CreateRenditions();
        }

        /// <summary>
        /// Create all renditions of asset for MPV application.
        /// </summary>
        public void CreateRenditions() 
        {

            // A missing file leaves the sizes at 0; RenditionsCreated is still set so MpvWriter
            // does not wait on this asset.
            if (!File.Exists(_OrigFilename))
            {
                // On an asset whose file is assigned again, the sizes from the earlier run are
                // kept rather than reset.
                _RenditionsCreated = true;
                return;
            }

            System.Drawing.Size infosize;
            ViewPerspective infovp;
            try
            {
                // Any exception from reading the file info drops into the catch block, which
                // measures a thumbnail instead.
                lcodecs.GetInfo(_OrigFilename, 0,Codecs.GetInfoFlagsConstants.VectorSupport);
                infosize = lcodecs.InfoSize;
                infovp = lcodecs.InfoViewPerspective;

                // For example a file stored as 4000x3000 with RotatedClockwise90 is recorded as
                // 3000 wide and 4000 tall, matching how it is viewed.
                if ((infovp == ViewPerspective.MirroredClockwise90) || (infovp == ViewPerspective.RotatedClockwise90))
                {
                    _OrigWidth = infosize.Height;
                    _OrigHeight = infosize.Width;    
                }
                else
                {
                    _OrigWidth = infosize.Width;
                    _OrigHeight = infosize.Height;
                }
            }
            catch (Exception exc)
            {
                // Only the width-to-height relation of this thumbnail matters below; on any result
                // other than Success both sizes become 0, which skips the mapping.
                using (LEAD.Drawing.Image img = GenerateThumbnail.GenerateThumbnailInForeground(_OrigFilename, 100, 100))
                {
                    if (GenerateThumbnail.ThumbnailResult == GenerateThumbnail.ThumbnailResultCode.Success)
                    {
                        _OrigWidth = img.Width;
                        _OrigHeight = img.Height;
                    }
                    else
                    {
                        _OrigWidth = 0;
                        _OrigHeight = 0;
                    }
                }

                Trace.WriteLine("GetInfo failed: " + exc.Message);
            }

            // if we know the size make it a 100x75 in the orientation figured out above
            if (_OrigWidth > 0 && _OrigHeight > 0)
            {
                // bitmap is wider than it is tall
                if (_OrigWidth > _OrigHeight)
                {
                    _OrigWidth = 100;
                    _OrigHeight = 75;
                }
                // it is taller than wide or square
                else
                {
                    _OrigWidth = 75;
                    _OrigHeight = 100;
                }
            }

            // The screen and thumbnail sizes written to the manifest are 1 for every readable
            // file.
            _ScreenHeight = 1;
            _ScreenWidth = 1;
            _ThumbHeight = 1;
            _ThumbWidth = 1;

            _RenditionsCreated = true;
        }

        /// <summary>
        /// Both paths come from the AssetID, so two sources with the same name in different
        /// folders map to different preview files.
        /// </summary>
        private void SetThumbScreenPathnames() 
        {
            string stem = _AssetID;

            // For TempDir "C:\tmp" and ID "ID-5-0" this gives "C:\tmp\ID-5-0-thumb.jpg"; with
            // TempDir unset the path starts with a backslash.
            _ThumbFilename = _TempDir + "\\" + stem + "-thumb" + ".jpg";
            _ScreenFilename = _TempDir + "\\" + stem + "-screen" + ".jpg";
        }



        /// <summary>
        /// Exact, case-sensitive string comparison with no path normalisation, so "a.jpg" and
        /// "A.JPG" do not match.
        /// </summary>
        public bool FilenameMatch(string filename) 
        {
            if (filename == _OrigFilename) return (true);
            return (false);
        }

        public string AssetID
        {
            // Changing the ID does not rebuild the preview paths; they follow it only on the next
            // OrigFilename assignment.
            get { return _AssetID;}
            set { _AssetID = value;}
        }

        [XmlIgnore]
        public bool SentToMPV 
        {
            get {return _SentToMPV;}
            set {_SentToMPV = value;}
        }

        [XmlIgnore]
        public string ThumbFilename
        {
            get { return _ThumbFilename;}
        }
        [XmlIgnore]
        public string ScreenFilename
        {
            get { return _ScreenFilename;}
        }
        public int OrigHeight
        {
            // CreateRenditions overwrites this with 100, 75 or 0, so a value set here lasts only
            // until the next run.
            get { return _OrigHeight;}
            set { _OrigHeight = value;}
        }
        public int OrigWidth
        {
            get { return _OrigWidth;}
            set { _OrigWidth = value;}
        }
        [XmlIgnore]
        public int ThumbWidth
        {
            get { return _ThumbWidth;}
        }
        [XmlIgnore]
        public int ThumbHeight
        {
            get { return _ThumbHeight;}
        }
        [XmlIgnore]
        public int ScreenWidth
        {
            get { return _ScreenWidth;}
        }
        [XmlIgnore]
        public int ScreenHeight
        {
            get { return _ScreenHeight;}
        }
        public bool Deleted
        {
            get { return _Deleted;}
            set { _Deleted = value; }
        }
		[XmlIgnore]
        public bool RenditionsCreated
        {
            get 
            {
                return (_RenditionsCreated);
            }
        }

        [XmlIgnore]
        public TempFileCollection TempFileCollection 
        {
            // Setter only; it takes effect at the next OrigFilename assignment.
            set {_TempFiles = value;}
        }

        [XmlIgnore]
        public string TempDir 
        {
            set {_TempDir = value;}
        }

        [XmlIgnore]
        public string RestoreFilename
        {
            get 
            {
                return _RestoreFilename;
            }
            set 
            {
                _RestoreFilename = value;
            }
        }

        public string OrigFilename
        {
            get 
            {
                return _OrigFilename;
            }
            set 
            {
                _OrigFilename = value;
                // An ID already present, from the constructor or the AssetID setter, is kept; only
                // an empty one gets a new ticks-and-counter ID.
                if (_AssetID.Length == 0) 
                {
                    string tickstr = DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture); 

                    _AssetID = "ID-" + tickstr + "-" + _Counter.ToString(CultureInfo.InvariantCulture);
                    _Counter++;
                }

                SetThumbScreenPathnames();

                // Runs on every assignment, even when the same path is assigned again.
                CreateRenditions();
            }
        }

        public void Restore() 
        {
            // Goes through the property, so the preview paths and sizes are computed for the
            // restored file.
            OrigFilename = _RestoreFilename;
        }
    }
}
