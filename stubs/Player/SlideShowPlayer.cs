// Stand-in for the slide show player of the product's maker: reads the preferences file it is
// given (SS_Prefs.txt of a PC slide show, or the Video CD / DVD preferences file) and shows its
// title slide and images, one every Delay seconds; a click or a key moves on, Escape closes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SlideShowPlayer
{
    public class PlayerForm : Form
    {
        private List<string> _Slides = new List<string>();
        private List<string> _Captions = new List<string>();
        private string[] _TitleLines = null;
        private int _Current = -1;
        private PictureBox _Picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        private Label _Caption = new Label { Dock = DockStyle.Bottom, Height = 40, TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White };
        private Timer _Timer = new Timer();

        public PlayerForm(string prefsFile)
        {
            Text = "Slide Show - " + prefsFile;
            BackColor = Color.Black;
            ClientSize = new Size(800, 600);
            KeyPreview = true;
            Controls.Add(_Picture);
            Controls.Add(_Caption);
            Read(prefsFile);
            _Timer.Tick += delegate { Next(); };
            _Picture.Click += delegate { Next(); };
            KeyDown += delegate(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Escape) Close(); else Next(); };
            Next();
            _Timer.Start();
        }

        public int SlideCount
        {
            get { return _Slides.Count + (_TitleLines != null ? 1 : 0); }
        }

        private void Read(string prefsFile)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(prefsFile));
            bool captions = false, title = false;
            string line1 = string.Empty, line2 = string.Empty;
            _Timer.Interval = 5000;
            foreach (string line in File.ReadAllLines(prefsFile))
            {
                int equals = line.IndexOf('=');
                if (equals < 0)
                {
                    continue;
                }
                string key = line.Substring(0, equals), value = line.Substring(equals + 1);
                switch (key)
                {
                    case "Delay":
                        _Timer.Interval = Math.Max(1, int.Parse(value)) * 1000;
                        break;
                    case "Captio":
                        captions = value == "1";
                        break;
                    case "Title":
                        title = value == "1";
                        break;
                    case "Line1":
                        line1 = value.Split(';')[0];
                        break;
                    case "Line2":
                        line2 = value.Split(';')[0];
                        break;
                    case "Backgr":
                        BackColor = Color.FromName(value);
                        break;
                    case "Image":
                        string[] parts = value.Split(new string[] { ";Caption=" }, StringSplitOptions.None);
                        string path = parts[0].Replace('\\', Path.DirectorySeparatorChar);
                        _Slides.Add(Path.IsPathRooted(path) ? path : Path.Combine(folder, path));
                        _Captions.Add(parts.Length > 1 ? parts[1] : string.Empty);
                        break;
                }
            }
            if (!captions)
            {
                _Captions = new List<string>(new string[_Slides.Count]);
            }
            if (title)
            {
                _TitleLines = new string[] { line1, line2 };
            }
        }

        private void Next()
        {
            _Current++;
            int slide = _Current - (_TitleLines != null ? 1 : 0);
            if (_Current >= SlideCount)
            {
                Close();
                return;
            }
            if (_Picture.Image != null)
            {
                _Picture.Image.Dispose();
                _Picture.Image = null;
            }
            if (slide < 0)
            {
                _Caption.Text = _TitleLines[0] + Environment.NewLine + _TitleLines[1];
                return;
            }
            _Picture.Image = Image.FromFile(_Slides[slide]);
            _Caption.Text = _Captions[slide];
        }

        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length < 1 || !File.Exists(args[0]))
            {
                MessageBox.Show("Usage: SlideShowPlayer <preferences file>", "Slide Show");
                return;
            }
            Application.Run(new PlayerForm(args[0]));
        }
    }
}
