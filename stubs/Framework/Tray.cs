// Stand-in for the gallery's image tray and asset types: the tray holds the files the user picked
// and raises its events; a still image is recognised from the file's own header.
using System;
using System.Collections;
using System.IO;

namespace IXVEVO.CUE.Gallery.Asset
{
    public class MediaAsset
    {
        public MediaAsset(string pathName)
        {
            PathName = pathName;
        }

        public string PathName { get; private set; }
    }

    public class AssetList : CollectionBase
    {
        public int Add(MediaAsset asset)
        {
            return List.Add(asset);
        }

        public MediaAsset this[int index]
        {
            get { return (MediaAsset)List[index]; }
        }
    }

    public static class AssetTypes
    {
        private static readonly byte[][] _StillImageHeaders =
        {
            new byte[] { 0xFF, 0xD8, 0xFF },             // JPEG
            new byte[] { 0x89, 0x50, 0x4E, 0x47 },       // PNG
            new byte[] { 0x47, 0x49, 0x46, 0x38 },       // GIF
            new byte[] { 0x42, 0x4D },                   // BMP
            new byte[] { 0x49, 0x49, 0x2A, 0x00 },       // TIFF, little endian
            new byte[] { 0x4D, 0x4D, 0x00, 0x2A }        // TIFF, big endian
        };

        public static bool IsStillImage(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }
            byte[] head = new byte[4];
            int read;
            using (FileStream stream = File.OpenRead(fileName))
            {
                read = stream.Read(head, 0, head.Length);
            }
            foreach (byte[] header in _StillImageHeaders)
            {
                bool match = read >= header.Length;
                for (int i = 0; match && i < header.Length; i++)
                {
                    match = head[i] == header[i];
                }
                if (match)
                {
                    return true;
                }
            }
            return false;
        }
    }
}

namespace IXVEVO.CUE.Gallery.Framework.Tray
{
    using IXVEVO.CUE.Gallery.Asset;

    public class ItemTray
    {
        public class TrayEventArgs : EventArgs
        {
            public TrayEventArgs(MediaAsset asset, bool dragDropped)
            {
                Asset = asset;
                DragDropped = dragDropped;
            }

            public MediaAsset Asset { get; private set; }
            public bool DragDropped { get; private set; }
        }

        public delegate void TrayItemHandler(object sender, TrayEventArgs e);

        public event TrayItemHandler ItemAdded;
        public event TrayItemHandler ItemRemoved;
        public event EventHandler AllItemsRemoved;

        private AssetList _Items = new AssetList();

        public int Count
        {
            get { return _Items.Count; }
        }

        /// <summary>
        /// The tray's items, or null when it is empty.
        /// </summary>
        public AssetList AllItems()
        {
            if (_Items.Count == 0)
            {
                return null;
            }
            AssetList items = new AssetList();
            foreach (MediaAsset asset in _Items)
            {
                items.Add(asset);
            }
            return items;
        }

        /// <summary>
        /// Adds a file unless the tray holds it already.
        /// </summary>
        public void AddItem(string pathName, bool dragDropped)
        {
            foreach (MediaAsset item in _Items)
            {
                if (string.Compare(item.PathName, pathName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return;
                }
            }
            MediaAsset asset = new MediaAsset(pathName);
            _Items.Add(asset);
            if (ItemAdded != null)
            {
                ItemAdded(this, new TrayEventArgs(asset, dragDropped));
            }
        }

        public void RemoveItem(int index)
        {
            MediaAsset asset = _Items[index];
            _Items.RemoveAt(index);
            if (ItemRemoved != null)
            {
                ItemRemoved(this, new TrayEventArgs(asset, false));
            }
        }

        public void ClearTray()
        {
            _Items.Clear();
            if (AllItemsRemoved != null)
            {
                AllItemsRemoved(this, EventArgs.Empty);
            }
        }
    }
}
