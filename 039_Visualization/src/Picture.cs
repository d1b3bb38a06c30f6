/*
 * Displays a user-chosen image file scaled to the element's size. Setting PictureLocation loads
 * the image, preferring a file of the same name in System\VisualizationData\ under the
 * application's startup folder. If that copy does not exist, the file is loaded from the given
 * path, copied there, and the location is rewritten to point at the copy. Save and Load persist
 * only this location, and Load goes through the setter so the image is reloaded.
 */
using System;
using System.Drawing;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace Visualization
{
    public class Picture : BaseVisualizationElement
    {
        private Image _Picture;
        private string _PictureLocation;

        public Picture() : base() { _PictureLocation = null; _Picture = null; }

        public override void ElementDrawings(Graphics g)
        {
            if (_Picture != null)
                g.DrawImage(_Picture, 0, 0, Size.Width, Size.Height);
        }
        public string PictureLocation
        {
            get { return _PictureLocation; }
            set
            {
                _PictureLocation = value;
                // Failures to create the folders are ignored; a later load or copy then fails and
                // is swallowed as well.
                if (!Directory.Exists(Application.StartupPath + "\\System\\")) try
                    {
                        Directory.CreateDirectory(Application.StartupPath + "\\System\\");
                    }
                    catch (Exception) { }

                if (!Directory.Exists(Application.StartupPath + "\\System\\VisualizationData\\")) try
                    {
                        Directory.CreateDirectory(Application.StartupPath + "\\System\\VisualizationData\\");
                    }
                    catch (Exception) { }

                try
                {
                    _Picture = Image.FromFile(Application.StartupPath + "\\System\\VisualizationData\\" + System.IO.Path.GetFileName(_PictureLocation));
                }
                catch (System.IO.FileNotFoundException)
                {
                    // Only a missing copy falls back to the original path; any other load error
                    // leaves _Picture as it was.
                    try
                    {
                        _Picture = Image.FromFile(_PictureLocation);
                        File.Copy(_PictureLocation, Application.StartupPath + "\\System\\VisualizationData\\" + System.IO.Path.GetFileName(_PictureLocation), true);
                        _PictureLocation = Application.StartupPath + "\\System\\VisualizationData\\" + System.IO.Path.GetFileName(_PictureLocation);
                    }
                    catch (Exception) { }
                }
                catch (Exception) { }
                // On success the element takes the image's pixel size, replacing any size restored
                // earlier by base.Load.
                if (_Picture != null)
                    Size = _Picture.Size;
            }
        }

        public override void Save(XmlDocument XmlDoc, XmlNode ElementNode)
        {
            base.Save(XmlDoc, ElementNode);
            XmlNode PicNode = ElementNode.AppendChild(XmlDoc.CreateElement("PictureLocation"));
            PicNode.InnerText = _PictureLocation;
        }

        public override void Load(XmlNode ElementNode)
        {
            base.Load(ElementNode);

            // A missing PictureLocation node throws here and is ignored, leaving the picture
            // unchanged.
            try
            {PictureLocation = ElementNode["PictureLocation"].InnerText;}
            catch (Exception) { }

        }
    }
}
