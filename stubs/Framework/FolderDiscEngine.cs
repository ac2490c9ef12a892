// Stand-in for the burning engine behind ASWRAPPERLib.ASWrapComponent (a COM server that Mono
// cannot create). It drives the one simulated writer of FolderDisc: its drive, medium and
// speeds, blank check and erase, a size estimate and a burn of the files a preferences file lists.
using System;
using System.Collections.Generic;
using System.IO;
using ASWRAPPERLib;

namespace IXVEVO.CUE.Gallery.BurnWrapper
{
    public class FolderDiscEngine : ASWrapComponent
    {
        /// <summary>
        /// The media type codes the engine reports, in the order the plug-in maps them.
        /// </summary>
        private static readonly string[] _MediaTypes = { "UNKNOWN", "CD-ROM", "CD-R", "CD-RW", "CD-RAM", "DVD-ROM", "DVD-R", "DVD-RW", "DVD+R", "DVD+RW", "DVD-RAM" };
        private const int Ok = 0;
        private const int Failed = 1;
        private double _Progress;
        private string _Task = string.Empty;
        private bool _Cancel;

        public event _IASWrapComponentEvents_ReportProgressEventHandler ReportProgress;

        public void Init(out int lRet)
        {
            FolderDisc.Watch();
            lRet = Ok;
        }

        public void GetDeviceCount(out int lDevCount, out int lRet)
        {
            lDevCount = 1;
            lRet = Ok;
        }

        public void GetDriveName(ref int lDevNumber, ref string bstrDevName, out int lDevType, out int lIsWriter, out int lRet)
        {
            bstrDevName = FolderDisc.DriveName;
            lDevType = lDevNumber;
            lIsWriter = 1;
            lRet = lDevNumber == 0 ? Ok : Failed;
        }

        public void GetSpeedCount(int lDevSel, out int lSpeedCount, out int lRet)
        {
            lSpeedCount = FolderDisc.Speeds.Length;
            lRet = Ok;
        }

        public void GetSpeedValues(int lDevSel, int lSpeedCounter, ref string bstrSpeedValue, out int lRet)
        {
            string[] speeds = FolderDisc.Speeds;
            lRet = lSpeedCounter < speeds.Length ? Ok : Failed;
            if (lRet == Ok)
            {
                bstrSpeedValue = speeds[lSpeedCounter];
            }
        }

        public void CheckVCDSupport(ref int lDevNumber, out int lWriteDevice, out int lRet)
        {
            lWriteDevice = 0;
            lRet = Ok;
        }

        public void CheckDVDSupport(ref int lDevNumber, out int lWriteDevice, out int lRet)
        {
            lWriteDevice = 0;
            lRet = Ok;
        }

        public void GetDeviceState(ref int lDevNumber, out int lDevState, out int lRet)
        {
            lDevState = 0;
            lRet = Ok;
        }

        /// <summary>
        /// 1 while a medium is in the drive, 0 when it is empty.
        /// </summary>
        public void GetMediaState(ref int lDevNumber, out int lMediaState, out int lRet)
        {
            lMediaState = FolderDisc.MediaPresent ? 1 : 0;
            lRet = Ok;
        }

        public void GetMediaType(ref int lDevNumber, out int lMediaType, out int lRet)
        {
            lMediaType = FolderDisc.MediaPresent ? Math.Max(0, Array.IndexOf(_MediaTypes, FolderDisc.MediaTypeName)) : 0;
            lRet = Ok;
        }

        public void GetMediaCapacity(int lDevSel, out double lCapacity, out int lRet)
        {
            lCapacity = FolderDisc.Capacity;
            lRet = Ok;
        }

        /// <summary>
        /// Ok when the disc is blank.
        /// </summary>
        public void IsBlank(ref int lDevNumber, out int lRet)
        {
            lRet = FolderDisc.IsBlank ? Ok : Failed;
        }

        /// <summary>
        /// Ok when the disc can be erased.
        /// </summary>
        public void CheckMediaErase(ref int lDevNumber, out int lRet)
        {
            lRet = FolderDisc.MediaPresent && FolderDisc.Rewritable ? Ok : Failed;
        }

        public void EraseMedia(ref int lDevNumber, out int lRet)
        {
            FolderDisc.Erase();
            lRet = Ok;
        }

        public void CreateProject(ref int lProjectType, ref int lProjectFormat, out int lRet)
        {
            lRet = Ok;
        }

        public void CloseProject(out int lRet)
        {
            lRet = Ok;
        }

        /// <summary>
        /// The megabytes, rounded up, of the files the preferences file lists.
        /// </summary>
        public void EstimateSize(ref string bstrPrefFilename, out int lSize, out int lRet)
        {
            long bytes = 0;
            foreach (string file in ListedFiles(bstrPrefFilename))
            {
                bytes += new FileInfo(file).Length;
            }
            lSize = (int)Math.Ceiling(bytes / 1048576.0);
            lRet = Ok;
        }

        /// <summary>
        /// Writes the listed files to the disc, reporting progress after each one.
        /// </summary>
        public void BurnToDevice(ref int lDevNumber, ref string bstrPrefFilename, ref int lWriteSpeed, out int lRet)
        {
            List<string> files = ListedFiles(bstrPrefFilename);
            _Cancel = false;
            for (int i = 0; i < files.Count && !_Cancel; i++)
            {
                FolderDisc.WriteFile(files[i], Path.Combine("Slides", Path.GetFileName(files[i])));
                Report(100.0 * (i + 1) / files.Count, Path.GetFileName(files[i]));
            }
            lRet = _Cancel ? Failed : Ok;
        }

        public void CancelBurning(ref int lDevNumber, out int lRet)
        {
            _Cancel = true;
            lRet = Ok;
        }

        void IASWrapComponent.ReportProgress(out double nProgress, out string bstrTask, out int lRet)
        {
            nProgress = _Progress;
            bstrTask = _Task;
            lRet = Ok;
        }

        public void GetAudioLength(string strAudioPath, out int audioDuration, out int lRet)
        {
            audioDuration = 0;
            lRet = Failed;
        }

        public void Quit(out int lRet)
        {
            lRet = Ok;
        }

        private void Report(double progress, string task)
        {
            _Progress = progress;
            _Task = task;
            if (ReportProgress != null)
            {
                ReportProgress(ref progress, ref task);
            }
        }

        /// <summary>
        /// The existing files named by the Image= and Music= lines, each up to any ;Caption=.
        /// </summary>
        private static List<string> ListedFiles(string prefFile)
        {
            List<string> files = new List<string>();
            foreach (string line in File.ReadAllLines(prefFile))
            {
                if (line.StartsWith("Image=") || line.StartsWith("Music="))
                {
                    string file = line.Substring(6);
                    int caption = file.IndexOf(";Caption=");
                    if (caption > 0)
                    {
                        file = file.Substring(0, caption);
                    }
                    if (File.Exists(file))
                    {
                        files.Add(file);
                    }
                }
            }
            return files;
        }
    }
}
