/*
 * Keeps an ordered list of slideshow image assets in which removal is usually soft, by setting
 * each asset's Deleted flag, and writes the live entries to numbered temporary .pvm files.
 * AddAsset, Find and Swap manage the list by filename. GetMPV refreshes the counters, picks a
 * fresh file name and then hands the undeleted assets to an MpvWriter. AddAssets instead appends
 * asset IDs to a caller's XML node. RemoveUnusedImages and SaveProjectCopyImageFiles trim the list
 * and relocate its images before a project is saved.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;
using System.IO;
using System.CodeDom.Compiler;
#pragma warning disable 1591
namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
   public class MpvAssetCollection : CollectionBase
   {
      [XmlIgnore]
      private string _FilenameMPV;    // This is the mpv file path & name from asset
      [XmlIgnore]
      private int _FileCounter = 0;
      [XmlIgnore]
      private TempFileCollection _TempFiles = new TempFileCollection();
      [XmlIgnore]
      private string _TempDir = "";
      MpvWriter _MpvWriter = new MpvWriter();
      [XmlIgnore]
      private int _SentAndNotDeletedCount = 0;
      [XmlIgnore]
      private int _UnSentAndNotDeletedCount = 0;
      public int AssetCount
      {
         get
         {
            // Only entries whose Deleted flag is clear are counted, so this can be less than
            // Count.
            int count = 0;
            int maxCount = List.Count;
            for (int pos = 0; pos < maxCount; ++pos)
            {
               if (! this[pos].Deleted)
               {
                  ++count;
               }
            }
            return count;
         }
      }
      public MpvAssetCollection()
      {
         // GetTempPath ends with a directory separator, so plain concatenation yields a SlideShow
         // subfolder of the temp directory.
         _TempDir = Path.GetTempPath() + "SlideShow";
         if (!Directory.Exists(_TempDir))
         {
            Directory.CreateDirectory(_TempDir);
         }
      }
      private string NewMpvFilename()
      {
         // The file being replaced is registered for later cleanup rather than deleted now, since
         // a caller may still hold the path GetMPV returned.
         if (_FilenameMPV != null)
         {
            _TempFiles.AddFile(_FilenameMPV, false);
         }
         _FilenameMPV = _TempDir + "\\" + "SlideShowMpvFile-" +
         _FileCounter.ToString(CultureInfo.InvariantCulture) +
         ".pvm";

         // Clears a file of the same name left over from an earlier run before the counter moves
         // on.
         if (File.Exists(_FilenameMPV))
         {
            File.Delete(_FilenameMPV);
         }
         ++_FileCounter;
         return _FilenameMPV;
      }
      /// <summary>
      /// returns the new ordering index of the list
      /// </summary>
      /// <param name="photoFrom"></param>
      /// <param name="photoTo"></param>
      /// <returns></returns>
      public int Swap(string photoFrom, string photoTo)
      {
         int newlistindex = 0;
         int FromFileIndex = Find(photoFrom);
         int ToFileIndex = Find(photoTo);
         // A missing filename is appended with forceNewAsset true, so it lands at the end of the
         // list; if AddAsset rejects it, the index stays -1 and the method returns 0.
         if (FromFileIndex < 0)
            //this is a new image, so lets go ahead and add it.
            FromFileIndex = AddAsset(photoFrom, true);
         if (ToFileIndex < 0)
            ToFileIndex = AddAsset(photoTo, true);
         if (ToFileIndex < 0 || FromFileIndex < 0)
         {
            return 0;
         }

         MpvAsset mpvAsset = this[FromFileIndex];
         this[FromFileIndex] = this[ToFileIndex];
         this[ToFileIndex] = mpvAsset;

         // Returns the larger of the two indices plus one, so swapping index 2 with index 5
         // returns 6 whichever way round they were passed.
         if (FromFileIndex > ToFileIndex)
            newlistindex = FromFileIndex + 1;
         else
            newlistindex = ToFileIndex + 1;
         return newlistindex;
      }
      public void DeleteAll()
      {
         int count = List.Count;
         for (int i = 0; i < count; ++i)
         {
            // Only flags entries; Count is unchanged and the assets stay in the list until
            // RemoveUnusedImages or Remove takes them out.
            this[i].Deleted = true;
         }
      }
      public string GetMPV(int minAssets)
      {
         // The order matters: MpvFileFromCollection writes to _FilenameMPV, which NewMpvFilename
         // has to set first.
         UpdateCounts();
         NewMpvFilename();
         MpvFileFromCollection(minAssets);
         return _FilenameMPV;
      }
      private void UpdateCounts()
      {
         int count = this.Count;
         _SentAndNotDeletedCount = 0;
         _UnSentAndNotDeletedCount = 0;
         for (int i = 0; i < count; ++i)
         {
            MpvAsset mpvAsset = this[i];
            if (mpvAsset.SentToMPV && !mpvAsset.Deleted)
               ++_SentAndNotDeletedCount;
            if (!mpvAsset.SentToMPV && !mpvAsset.Deleted)
               ++_UnSentAndNotDeletedCount;
         }
      }
      public void AddAssets(XmlNode node, XmlDocument doc, int minAssets)
      {
         int count = this.Count;
         if (count < 1)
         {
            return; // Nothing to do
         }

         // Cycles over the undeleted assets until minAssets IDs have been appended, repeating from
         // the start as needed; with three live assets A, B, C and minAssets 7, the node gets A,
         // B, C, A, B, C, A. A minAssets of zero or less appends nothing.
         int addedAssets = 0;
         while (addedAssets < minAssets)
         {
            for (int pos = 0; pos < count; ++pos)
            {
               if (addedAssets >= minAssets)
               {
                  break;  // quit adding
               }
               MpvAsset mpvAsset = this[pos];  // faster for big XML file (less indirecting).
               if (! mpvAsset.Deleted)
               {
                  string assetId = mpvAsset.AssetID;
                  XmlElement assetIdElement = doc.CreateElement("AssetID");
                  assetIdElement.InnerText = assetId;
                  node.AppendChild(assetIdElement);
                  ++addedAssets;
               }
               else
               {
                  // Reached on the last index after a whole pass that added nothing, meaning every
                  // entry is deleted; without this the while loop would never end.
                  if ((0 == addedAssets) && (pos == (count - 1)))
                  {
                     // The image list was completely empty. Exit
                     addedAssets = minAssets;  // Drop out the while() above with minimal changes.
                  }
               }

            }// for
         }// while
      }
      private bool MpvFileFromCollection(int addAssets)
      {
       
         try
         {
            
            // Deleted entries are filtered out here, so the writer sees only live assets, in list
            // order.
            int count = this.Count;
            ArrayList mpvList = new System.Collections.ArrayList();

            for (int i = 0; i < count; ++i)
            {
               MpvAsset mpvAsset = this[i];
               if (!mpvAsset.Deleted)  // Don't write the deleted entries
               {
                  mpvList.Add(mpvAsset);
               }
            }
            if (File.Exists(_FilenameMPV))
            {
               File.Delete(_FilenameMPV);
            }
            // addAssets is the minAssets value given to GetMPV and goes to the writer unchanged.
            _MpvWriter.CreateXmlFile(_FilenameMPV, "",mpvList,addAssets);

         }
         catch (Exception e)
         {
            throw e;
         }
         return true;
      }
      public MpvAsset this[int index]
      {
         get
         {
            return (MpvAsset)List[index];
         }
         set
         {
            List[index] = value;
         }
      }
      /// <summary>
      /// Add an asset directly.
      /// don't use this unless you want duplicates
      /// </summary>
      public int Add(MpvAsset value)
      {
         
         try
         {
            // CollectionBase routes this through OnValidate and OnInsert, so anything that is not
            // exactly an MpvAsset throws and ends up in the catch below.
            return List.Add(value);// call internal Add.
         }
         catch (Exception e)
         {
            // A failure is only traced, and the 0 returned is also a valid list index.
            Trace.WriteLine("Add: " + e.Message);
            return 0;

         }
      }
      /// <summary>
      /// this method is the SLIDESHOW version of AddAsset, it will check if its a valid 
      /// still image and then add it to the list.
      /// because this is the public access method in SLIDESHOW, it must explicitly expect
      /// to return an index, the default list.Add() responds with an index as well.
      /// </summary>
      /// <param name="filename"></param>
      /// <param name="forceNewAsset"></param>
      /// <returns></returns>
      public int AddAsset(string filename, bool forceNewAsset)
      {
         MpvAsset newadd;
         int retVal = -1;// -1 means the asset was not added.
         
         // Files that are not still images are refused, and -1 is returned.
         bool stillimage = IXVEVO.CUE.Gallery.Asset.AssetTypes.IsStillImage(filename);
         if (!stillimage)
         {
            return retVal;
         }
         //check to see if its there or not,
        if (!forceNewAsset)
         {
            // Without forcing, an existing match is reused; its Deleted flag is cleared so a
            // previously removed image reappears at its old position.
            int check = this.Find(filename);
            if (check > -1 )
            {
               //before just returning the found index
               //we also must check if the file was 'deleted'
               //as the file was previously removed.
               this[check].Deleted = false;
               return check;
            }
         }

         newadd = new MpvAsset(filename, _TempDir, _TempFiles);
         // Only assets with a positive original width and height are stored; otherwise -1 is
         // returned and nothing is added.
         if (newadd.OrigHeight > 0 && newadd.OrigWidth > 0)
         {
            retVal = Add(newadd);
         }
         return retVal;
      }
      public int IndexOf(MpvAsset value)
      {
         return List.IndexOf(value);
      }
      public void Insert(int index, MpvAsset value)
      {
         List.Insert(index, value);
      }
      public void Remove(MpvAsset value)
      {
         List.Remove(value);
      }
      public bool Contains(MpvAsset value)
      {
         return List.Contains(value);
      }
      /// <summary>
      /// Finds a file
      /// </summary>
      /// <param name="filename"></param>
      /// <returns>-1 if file is NOT found, index if found.</returns>
      public int Find(string filename)
      {
         int count = List.Count;
         bool found = false;
         int i = 0;
         for (; i < count; ++i)
         {

            // Returns the first index whose asset matches, checking deleted entries as well.
            if (this[i].FilenameMatch(filename))
            {
               found = true;
               break;
            }
         }
         if (!found)
         {
            i = -1;
         }
         return i;

      }
      public bool Contains(string filename)
      {
         int count = List.Count;
         bool found = false;

         for (int i = 0; i < count; ++i)
         {

            if (this[i].FilenameMatch(filename))
            {
               found = true;
               break;
            }
         }
         return found;
      }
      public void RestoreOrig()
      {
         int count = List.Count;
         //   Restores the original settings
         for (int i = 0; i < count; ++i)
         {
            this[i].Restore();
         }
      }
      public void SaveOrig()
      {
         int count = this.List.Count;
         for (int i = 0; i < count; ++i)
         {
            // Records each asset's current OrigFilename as the name to return to when RestoreOrig
            // calls Restore.
            this[i].RestoreFilename = this[i].OrigFilename;
         }
      }
      public void RemoveUnusedImages(int requiredImageCount)
      {
         int count = this.List.Count;
         int savedImageCount = 0;
         for (int i = 0; i < count; ++i)
         {
            // Keeps the first requiredImageCount undeleted entries and flags every later one; with
            // 2 required and [A, B(deleted), C, D], A and C are kept and D is flagged.
            if (savedImageCount < requiredImageCount)
            {
               if (!this[i].Deleted)
               {
                  ++savedImageCount;
               }
            }
            else
            {
               this[i].Deleted = true;
            }
         }

         // Now remove the Deleted images
         for (int i = count - 1; i >= 0; --i)
         {
            if (this[i].Deleted)
            {
               this.Remove(this[i]);
            }
         }

      }
      public void SaveProjectCopyImageFiles(string projectFile)
      {
         string projFolder = SlideShowProject.GetProjectFolder(projectFile);
         if (!Directory.Exists(projFolder))
         {
            Directory.CreateDirectory(projFolder);
         }
         int count = this.List.Count;
         for (int i = 0; i < count; ++i)
         {
            string origFile = this[i].OrigFilename;
            string newFile = System.IO.Path.Combine(projFolder, System.IO.Path.GetFileName(origFile));
            if (File.Exists(newFile))
            {
               System.IO.FileAttributes fileAttrs = System.IO.File.GetAttributes(newFile);
               System.IO.FileAttributes readOnly = fileAttrs & System.IO.FileAttributes.ReadOnly;
               // The ReadOnly bit is known to be set at this point, so XOR clears it; File.Copy
               // would fail to overwrite a read-only target.
               if (readOnly != 0) // Is the file Readonly?
               {
                  fileAttrs = fileAttrs ^ System.IO.FileAttributes.ReadOnly; // Turn off the ReadOnly flag
                  System.IO.File.SetAttributes(newFile, fileAttrs);
               }
            }
            // Skips the copy when the image already sits in the project folder, comparing paths
            // without regard to case, because copying a file onto itself would fail.
            if (string.Compare(origFile, newFile, true, CultureInfo.InvariantCulture) != 0)
            {
               File.Copy(origFile, newFile, true);
            }
            // From here on the asset refers to the copy in the project folder.
            this[i].OrigFilename = newFile; // reset the filename in the collection to the new file.
         }
      }
      protected override void OnInsert(int index, Object value)
      {
         // The exact type must match, so subclasses of MpvAsset are refused as well. Type.GetType
         // with a bare name searches only the calling assembly and the core library.
         if (value.GetType() != Type.GetType("IXVEVO.CUE.Gallery.Projects.SlideShow.MpvAsset"))
         {
            throw new ArgumentException("value must be of type MpvAsset.",
                 "value");
         }
      }
      protected override void OnRemove(int index, Object value)
      {
         if (value.GetType() != Type.GetType("IXVEVO.CUE.Gallery.Projects.SlideShow.MpvAsset"))
         {
            throw new ArgumentException("value must be of type MpvAsset.",
                 "value");
         }
      }
      protected override void OnSet(int index, Object oldValue, Object newValue)
      {
         // Checks the incoming value only; the value being replaced is not inspected.
         if (newValue.GetType() !=
            Type.GetType("IXVEVO.CUE.Gallery.Projects.SlideShow.MpvAsset"))
         {
            throw new ArgumentException("newValue must be of type MpvAsset.",
                 "newValue");
         }
      }
      protected override void OnValidate(Object value)
      {
         // CollectionBase calls this before inserting, setting or removing an item, so every way
         // into the list goes through this check.
         if (value.GetType() != Type.GetType("IXVEVO.CUE.Gallery.Projects.SlideShow.MpvAsset"))
         {
            throw new ArgumentException("value must be of type MpvAsset.");
         }
      }
   }// Class MpvAssetCollection
}
