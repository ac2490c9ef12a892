/*
 * Builds an XML manifest for a set of MpvAsset objects and saves it to a file. CreateXmlFile
 * starts a fresh XmlDocument, registers the namespace prefixes, builds a skeleton of Manifest,
 * Album and AssetList, then caches the Album's Foreground and the AssetList elements. Each chosen
 * asset then adds one StillRef to the album and three Still entries (original, screen and
 * thumbnail) that the helpers hang under those cached elements. All helpers share _Doc, _NameMgr
 * and the cached elements, so they only work while CreateXmlFile is running.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;//for the enum ImageFormat
using System.Xml;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Threading;
using System.Globalization;

namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
    public class MpvWriter
    {
        /// <summary>
        /// Selects which file path and which width and height pair AddAsset writes.
        /// </summary>
        public enum RenditionType {Orig, Thumb, Screen};

        private const string strUrlFile="http://ns.osta.org/manifest/1.0/";
        private const string strUrlMpvp ="http://ns.osta.org/mpv/presentation/1.0/";
        private const string strUrlMpv ="http://ns.osta.org/mpv/1.0/";
        private const string strUrlNmf="http://ns.osta.org/nmf/1.0/";
        private const string strUrlDc="http://purl.org/dc/elements/1.1/";

        /// <summary>
        /// XPath using the prefixes from _NameMgr; it matches the skeleton built by AddMpvCoreXml.
        /// </summary>
        private const string xpathAlbum ="file:Manifest/mpvp:Album/mpvp:Foreground";
        private const string xpathAssets="file:Manifest/mpv:AssetList";
        /// <summary>
        /// Namespace for the med prefix used by MediaProperties, height and width.
        /// </summary>
        private const string media = "http://www.vendor.example/schemas/di/memdisc/2.0/nmf/media/";

        private System.Xml.XmlDocument _Doc;
        private System.Xml.XmlElement _XmlElementAssetList;
        private System.Xml.XmlElement _XmlElementAlbumList; 
        /// <summary>
        /// The assets added by the current call, in document order; the same list object is cleared
        /// and returned by each call, so a list from an earlier call is emptied by the next one.
        /// </summary>
        private ArrayList _AssetList = new ArrayList();

        private System.Xml.XmlNamespaceManager _NameMgr;


        public MpvWriter() 
        {
        }

        public ArrayList CreateXmlFile(string fileName, string title, ArrayList assets, int addAssets)
        {

            // Cleared here because _AssetList is the one list object returned by every call.
            _AssetList.Clear();
            _Doc = new System.Xml.XmlDocument();
            PopulateNameTable();
            AddMpvCoreXml(title);
            _XmlElementAlbumList = (XmlElement)_Doc.SelectSingleNode(xpathAlbum, _NameMgr);
            // These lookups must come after AddMpvCoreXml, since they find the elements it just
            // created.
            _XmlElementAssetList = (XmlElement)_Doc.SelectSingleNode(xpathAssets, _NameMgr);

            int max = assets.Count;
            int j=0;
            MpvAsset orig;
            // j counts added assets and stops the loop at addAssets. With five unsent assets and
            // addAssets 3, the first three are added; with addAssets 0 only the skeleton is
            // written.
            for (int i=0;i<max && j < addAssets; i++) 
            {
                orig = (MpvAsset)assets[i];

                // Already-sent assets are skipped except the one at index 0, which is added again
                // on every call and counts toward the cap. For A (sent), B (sent), C (new) and
                // addAssets 2, A and C are added.
                if (orig.SentToMPV) 
                {
                    if (i == 0) 
                    {
                        // Busy-waits until CreateRenditions has finished, which sets the flag on
                        // every path.
                        while (!orig.RenditionsCreated) 
                        {
                            // Sleep(0) gives up the rest of the time slice so another thread can
                            // finish CreateRenditions; if the flag never becomes true, this call
                            // never returns.
                            Thread.Sleep(0);
                        }
                        AddFileWithThumbnail(orig);
                        orig.SentToMPV = true;
                        j++;
                    }
                    continue;
                }
                
                while (!orig.RenditionsCreated) 
                {
                    Thread.Sleep(0);
                }
                AddFileWithThumbnail(orig);
                orig.SentToMPV = true;
                j++;
            }


            // A null encoding makes the writer use UTF-8, and an existing file at fileName is
            // replaced.
            XmlTextWriter writer = new XmlTextWriter(fileName,null);
            using (writer)
            {
                _Doc.Save(writer);
                writer.Flush();
                writer.Close();
            }


            return _AssetList;
        }

        /// <summary>
        /// For ID "ID-5-0" the entries get IDs "ID-5-0_screen" and "ID-5-0_thumb". The album refers
        /// to the original's ID, and the original's Still gets Rendition children that point to the
        /// other two. The Still entries appear in the order screen, thumb, original.
        /// </summary>
        private void AddFileWithThumbnail(MpvAsset orig)
        {
            string origid = orig.AssetID;
            string screenid = origid +"_screen";
            string thumbid = origid + "_thumb";

            _AssetList.Add(orig);
            AddToAlbum(origid);
            AddAsset(orig, screenid, RenditionType.Screen);
            AddAsset(orig, thumbid, RenditionType.Thumb);
            
            XmlElement assetElement = AddAsset(orig,origid,RenditionType.Orig);

            AddRendition(assetElement, "screen", screenid);
            AddRendition(assetElement, "thumbnail", thumbid);
        }

        /// <summary>
        /// Both attributes go in the mpv namespace, and refId must equal the id of a Still in the
        /// AssetList.
        /// </summary>
        private void AddRendition(XmlElement parent, string type, string refId)
        {
            XmlElement renditionElement = AddElement(parent, "mpv:Rendition");
            renditionElement.SetAttribute("renditionUsage", strUrlMpv, type);
            XmlElement stillRefElement = AddElement(renditionElement, "mpv:StillRef");
            stillRefElement.SetAttribute("idRef", strUrlMpv, refId);
        }

        private void AddToAlbum(string refId) 
        {
            XmlElement stillElement = AddElement(_XmlElementAlbumList, "mpv:StillRef");
            stillElement.SetAttribute("idRef", strUrlMpv, refId);
        }

        /// <summary>
        /// Each call appends one Still with the chosen rendition's path as LastURL and its height
        /// and width under MediaProperties.
        /// </summary>
        private XmlElement AddAsset(MpvAsset asset, string refId, RenditionType type)
        {
            string filename;
            switch (type)
            {
                case RenditionType.Orig:
                    filename = asset.OrigFilename;
                    break;
                case RenditionType.Thumb:
                    filename = asset.ThumbFilename;
                    break;
                case RenditionType.Screen:
                    filename = asset.ScreenFilename;
                    break;
                default:
                    filename = asset.OrigFilename;
                    break;
            }
            


            XmlElement stillElement = AddElement(_XmlElementAssetList, "mpv:Still");
            stillElement.SetAttribute("id", strUrlMpv, refId);

            XmlNode urlElement = AddElement(stillElement, "mpv:LastURL");
            // InnerText escapes characters such as & in the path.
            urlElement.InnerText = filename;

            XmlNode nmfElement = AddElement(stillElement, "nmf:Metadata");
            XmlNode medProps = AddElement(nmfElement, "med:MediaProperties");

            switch (type)
            {
                case RenditionType.Orig:
                    // InnerXml is safe here only because an integer formatted with the invariant
                    // culture is digits and an optional minus sign.
                    AddElement(medProps, "med:height").InnerXml = asset.OrigHeight.ToString(CultureInfo.InvariantCulture);
                    AddElement(medProps, "med:width").InnerXml = asset.OrigWidth.ToString(CultureInfo.InvariantCulture);
                    break;
                case RenditionType.Thumb:
                    AddElement(medProps, "med:height").InnerXml = asset.ThumbHeight.ToString(CultureInfo.InvariantCulture);
                    AddElement(medProps, "med:width").InnerXml = asset.ThumbWidth.ToString(CultureInfo.InvariantCulture);
                    break;
                case RenditionType.Screen:
                    AddElement(medProps, "med:height").InnerXml = asset.ScreenHeight.ToString(CultureInfo.InvariantCulture);
                    AddElement(medProps, "med:width").InnerXml = asset.ScreenWidth.ToString(CultureInfo.InvariantCulture);
                    break;
            }
            return (stillElement);
        }


        private void PopulateNameTable() 
        {
            // The prefixes registered here must match nameSpaceUri so that the XPath constants
            // resolve.
            _NameMgr = new System.Xml.XmlNamespaceManager(_Doc.NameTable);
            _NameMgr.AddNamespace("file", nameSpaceUri("file"));
            _NameMgr.AddNamespace("mpv", nameSpaceUri("mpv"));
            _NameMgr.AddNamespace("mpvp", nameSpaceUri("mpvp"));
            _NameMgr.AddNamespace("nmf", nameSpaceUri("nmf"));
            _NameMgr.AddNamespace("dc", nameSpaceUri("dc"));
            _NameMgr.AddNamespace("med", nameSpaceUri("med"));
        }

        private void AddMpvCoreXml(string title) 
        {
            // file:Manifest
            XmlNode fileElement = AddElement(_Doc, "file:Manifest");
            XmlNode nmfElement = AddElement(fileElement, "nmf:Metadata");
            XmlNode propsElement = AddElement(nmfElement, "file:ManifestProperties");
            XmlNode bagElement = AddElement(propsElement, "file:ProfileBag");
            // The Manifest's children end up as Metadata, Album and AssetList in that order, with
            // Foreground added as the Album's last child.
            AddElement(bagElement, "file:Profile").InnerXml = strUrlMpv;
            AddElement(bagElement, "file:Profile").InnerXml = strUrlMpvp;


            // add empty album tags
            nmfElement = AddElement(fileElement, "mpvp:Album");
            propsElement = AddElement(nmfElement, "nmf:Metadata");
            bagElement = AddElement(propsElement, "dc:Properties");
            // InnerText escapes markup characters in the title.
            AddElement(bagElement, "dc:title").InnerText = title;
            AddElement(fileElement, "mpv:AssetList");
            AddElement(nmfElement, "mpvp:Foreground");
        }

        private XmlElement AddElement(XmlNode parent, string elementName) 
        {
            // Splits "mpv:Still" into "mpv" and "Still". A name without a colon makes IndexOf
            // return -1 and Substring throw.
            string prefix = elementName.Substring(0,elementName.IndexOf(":"));
            string name = elementName.Substring(elementName.IndexOf(":")+1);
            XmlElement element = _Doc.CreateElement(prefix,name,nameSpaceUri(prefix));
            parent.AppendChild(element);
            return (element);
        }

        private string nameSpaceUri(string nameSpace) 
        {
            // Covers the six prefixes used in this class; any other prefix gives an empty string.
            if (nameSpace=="mpv") return (strUrlMpv);
            if (nameSpace=="mpvp") return (strUrlMpvp);
            if (nameSpace=="file") return (strUrlFile);
            if (nameSpace=="dc") return (strUrlDc);
            if (nameSpace=="nmf") return (strUrlNmf);
            if (nameSpace=="med") return (media);
            return ("");
        }
    }
}
