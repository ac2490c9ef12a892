// Stand-in for the imaging toolkit the plug-in uses to read an image's size and orientation,
// done here through System.Drawing.
using System;
using System.Drawing;
using System.IO;
using System.Linq;

namespace LEAD.Drawing
{
    public enum ViewPerspective
    {
        TopLeft = 1,
        TopRight = 2,
        BottomRight = 3,
        BottomLeft = 4,
        MirroredClockwise90 = 5,
        RotatedClockwise90 = 6,
        MirroredCounterClockwise90 = 7,
        RotatedCounterClockwise90 = 8
    }

    public class Codecs
    {
        public enum GetInfoFlagsConstants
        {
            None = 0,
            VectorSupport = 1
        }

        private const int ExifOrientation = 0x0112;

        public Size InfoSize { get; private set; }
        public ViewPerspective InfoViewPerspective { get; private set; }

        /// <summary>
        /// Reads the size of the image stored in the file and the orientation its EXIF data gives.
        /// </summary>
        public void GetInfo(string fileName, int pageNumber, GetInfoFlagsConstants flags)
        {
            using (FileStream stream = File.OpenRead(fileName))
            using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream, false, false))
            {
                InfoSize = image.Size;
                InfoViewPerspective = ViewPerspective.TopLeft;
                if (image.PropertyIdList.Contains(ExifOrientation))
                {
                    int orientation = image.GetPropertyItem(ExifOrientation).Value[0];
                    if (orientation >= 1 && orientation <= 8)
                    {
                        InfoViewPerspective = (ViewPerspective)orientation;
                    }
                }
            }
        }
    }

    public class Image : IDisposable
    {
        private Bitmap _Bitmap;

        public Image(Bitmap bitmap)
        {
            _Bitmap = bitmap;
        }

        public int Width
        {
            get { return _Bitmap.Width; }
        }

        public int Height
        {
            get { return _Bitmap.Height; }
        }

        public void Dispose()
        {
            _Bitmap.Dispose();
        }
    }
}

namespace IXVEVO.CUE.LeadUtilities
{
    public static class GenerateThumbnail
    {
        public enum ThumbnailResultCode
        {
            Success,
            Failed
        }

        public static ThumbnailResultCode ThumbnailResult { get; private set; }

        /// <summary>
        /// The image scaled to fit width x height with its proportions kept; a file that can't be
        /// read gives a 1 x 1 image and a Failed result.
        /// </summary>
        public static LEAD.Drawing.Image GenerateThumbnailInForeground(string fileName, int width, int height)
        {
            try
            {
                using (System.Drawing.Image image = System.Drawing.Image.FromFile(fileName))
                {
                    double scale = Math.Min((double)width / image.Width, (double)height / image.Height);
                    Bitmap thumbnail = new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
                    ThumbnailResult = ThumbnailResultCode.Success;
                    return new LEAD.Drawing.Image(thumbnail);
                }
            }
            catch (Exception)
            {
                ThumbnailResult = ThumbnailResultCode.Failed;
                return new LEAD.Drawing.Image(new Bitmap(1, 1));
            }
        }
    }
}
