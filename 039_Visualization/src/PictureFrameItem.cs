/*
 * Shows an image stretched over the item's bounds and keeps a copy of it in the application's
 * System\VisualizationData folder. Setting PictureLocation first looks for a file of the same name
 * in that folder. If none is found, it loads the given path, copies the file there and points
 * PictureLocation at the copy. OnUserAddedMe picks a file through a dialog, and Save and Load
 * write and read the location as a Picture element, so a loaded item goes through the same setter.
 */
using System.Drawing;
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace Visualization
{
    /// <summary>
    /// a basic elemente holding a picture with it's size and facilitations
    /// </summary>
    public class PictureFrameItem
        : BaseFrameItem
    {
        #region VARIABLES

        private Image _Picture;

        private string _PictureLocation;

        #endregion
        #region CONSTRUKTION

        public PictureFrameItem()
        {
            _PictureLocation = null;
        }

        #endregion
        #region FUNKTIONS

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            // No picture is drawn until a load through PictureLocation has succeeded.
            if (_Picture != null)
            {
                g.DrawImage(_Picture, Bounds);
            }
        }

        #endregion
        #region PROPERTIES

        /// <summary>
        /// the picture location for this instance.
        /// On setting it will be saved to the VisualizationData directory.
        /// </summary>
        public string PictureLocation
        {
            get { return _PictureLocation; }
            set
            {
                _PictureLocation = value;
                // Folder creation errors are swallowed; a missing folder then shows up only as a
                // failed copy below, which is also caught.
                if (!Directory.Exists(Application.StartupPath + "\\System\\"))
                {
                    try
                    {
                        Directory.CreateDirectory(Application.StartupPath + "\\System\\");
                    }
                    catch (Exception)
                    {
                    }
                }
                if (!Directory.Exists(Application.StartupPath + "\\System\\VisualizationData\\"))
                {
                    try
                    {
                        Directory.CreateDirectory(Application.StartupPath + "\\System\\VisualizationData\\");
                    }
                    catch (Exception)
                    {
                    }
                }

                try
                {
                    // Only the file name is used for this lookup, so an earlier copy with the same
                    // name is loaded and the value that was set is kept unchanged.
                    _Picture = Image.FromFile(Application.StartupPath + "\\System\\VisualizationData\\" + Path.GetFileName(_PictureLocation));
                }
                catch (FileNotFoundException)
                {
                    try
                    {
                        // Runs only when no copy exists yet; the copy overwrites any file of that
                        // name, and the location is switched to the copy only after both the load
                        // and the copy succeed.
                        _Picture = Image.FromFile(_PictureLocation);
                        File.Copy(_PictureLocation, Application.StartupPath + "\\System\\VisualizationData\\" + Path.GetFileName(_PictureLocation), true);
                        _PictureLocation = Application.StartupPath + "\\System\\VisualizationData\\" + Path.GetFileName(_PictureLocation);
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public Image Picture
        {
            get { return _Picture; }
        }

        #endregion
        #region functions

        /// <summary>
        /// Sets the size of this instance to the original image size
        /// </summary>
        public void SetOriginalSize()
        {
            if (_Picture != null)
            {
                // Keeps the top-left corner and takes the image's pixel size, so the bounds match
                // the image.
                this.Bounds = new RectangleF(Bounds.Location, _Picture.Size);
            }
        }

        public override void OnUserAddedMe()
        {
            try
            {
                OpenFileDialog fd = new OpenFileDialog();
                base.OnUserAddedMe();
                fd.Filter = "Bitmaps(*.bmp)|*.bmp";
                fd.Filter += "|JPEG (Joint Photographic Export Group) (*.jpg;*.jpeg;*.jpe)|*.jpg;*.jpeg;*.jpe";
                fd.Filter += "|PNG (Portable Network Graphic) (*.png)|*.png";
                fd.Filter += "|GIF (Grafic Interchange Format) (*.gif)|*.gif";
                fd.Filter += "|TIFF (Tag Image File Format) (*.tif)|*.tif";
                fd.Filter += "|WMF (Windows Meta File) (*.wmf)|*.wmf";
                fd.Filter += "|ICON (Windows Icon) (*.ico)|*.ico";
                fd.Filter += "|All Image Files | *.bmp;*.jpg;*.jpeg;*.jpe;*.png;*.gif;*.tif;*.wmf;*.ico;";
                // Only a confirmed choice sets the picture and resizes the item; cancelling leaves
                // the picture as it was, and any exception in this method is swallowed.
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    PictureLocation = fd.FileName;
                    SetOriginalSize();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// save this item to an xml node structure
        /// </summary>
        public override void Save(XmlDocument XmlDoc, XmlNode ElementNode)
        {
            base.Save(XmlDoc, ElementNode);
            // The element is written only when a location is set; Load leaves the picture
            // untouched when it is absent.
            if (_PictureLocation != null)
            {
                ElementNode.AppendChild(XmlDoc.CreateElement("Picture")).InnerText = _PictureLocation;
            }
        }

        /// <summary>
        /// Loads an instance from an xml XmlNode structure
        /// </summary>
        public override void Load(XmlNode ElementNode)
        {
            base.Load(ElementNode);
            try
            {
                // A missing Picture element throws here and is caught, leaving the picture
                // unchanged; a present one reruns the folder lookup and copy in the setter.
                PictureLocation = ElementNode["Picture"].InnerText;
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
