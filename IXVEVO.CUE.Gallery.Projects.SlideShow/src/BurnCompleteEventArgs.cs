/*
 * Two event-argument classes report burning: one carries a completion status string, the other a
 * numeric progress value paired with a stage label.
 */
using System;

namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
    public class BurnCompleteEventArgs : EventArgs
    {
        public BurnCompleteEventArgs()
        {
                
        }

        /// <summary>
        /// Stays null unless a caller assigns it, since the constructor sets nothing.
        /// </summary>
        public string BurnStatus;
    }

    public class BurnProgressEventArgs : EventArgs
    {
        public double ProgressValue = 0;
        public string ProgressStage = "";
        public BurnProgressEventArgs(double progress, string stage)
        {
            ProgressValue = progress;
            ProgressStage = stage;
        }

    }
}
