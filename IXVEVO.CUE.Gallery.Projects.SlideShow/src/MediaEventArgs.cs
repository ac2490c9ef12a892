/*
 * Event arguments that pair a drive string with the kind of media event reported for that drive.
 */
using System;
using IXVEVO.CUE.Gallery.BurnWrapper;

namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
    public class MediaEventArgs : EventArgs
    {
        public string Drive;
        public MediaEventKinds MediaKinds;

        public MediaEventArgs(string drive, MediaEventKinds mediaKind)
        {
            Drive = drive;
            MediaKinds = mediaKind;
        }
    }
}
