/*
 * Represents one entry of a drawn menu tree: either a folder entry with a closed or open folder
 * icon, or another entry with its own image. Each entry is followed by text and can show a
 * highlight when selected. Draw paints the node and then every sub-node recursively, as long as
 * this node is visible; the expanded state only picks the folder icon, and sub-nodes hide through
 * their own Visible flag. Setting Location places the node and creates new font and brushes,
 * replacing any Font or FontBrush assigned before it. Bounds widens to fit the measured text on
 * each Draw, so a hit test against it reflects the last paint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace JalmeLin
{
   internal class VisualElementMenuNode
    {
       #region Field

       /// <summary>
       /// Caller-defined payload passed to the constructor; the node itself never reads it.
       /// </summary>
       public object Tag;

       private PointF _Location;
       private SizeF _Size;
       private RectangleF _Bounds;

       private string _Text;
       private Image _Image;

       private DisplayStyle _Style;

       private Font _Font;
       private Brush _FontBrush;
       private StringFormat _StringFormat;

       /// <summary>
       /// Fill for the selection highlight. It stays null until Location is set, so a selected node
       /// shows no highlight before that.
       /// </summary>
       private Brush _SelectionBrush;

       private List<VisualElementMenuNode> _SubNodes;

       /// <summary>
       /// Only chooses between the closed and the open folder icon; it does not stop sub-nodes from
       /// drawing.
       /// </summary>
       private bool _bIsExpanded;
       private bool _bIsVisible;

       private bool _bIsSelected;
       #endregion

       #region CTOR
       /// <summary>
       /// Font and brushes stay null until Location is set, so a node whose location was never set
       /// draws no text. Draw then treats the text width as zero.
       /// </summary>
       public VisualElementMenuNode(string Text, Image i, SizeF Size, DisplayStyle Style, object Tag)
       {
           this.Tag = Tag;
           _Style = Style;

           _Text = Text;
           _Image = i;
           _Size = Size;

           _StringFormat = new StringFormat();
           _StringFormat.Alignment = StringAlignment.Near;
           _StringFormat.LineAlignment = StringAlignment.Center;

           _SelectionBrush = null;

           CalcBounds();
         
           CreateSubNodeData();

           _bIsVisible = true;
       }
       #endregion

       #region Methods
       private void CreateSubNodeData()
       {
           _SubNodes = new List<VisualElementMenuNode>();
           _bIsExpanded = false;

       }
       public void Draw(Graphics g)
       {
           // These settings remain on the caller's Graphics after Draw returns.
           g.SmoothingMode = SmoothingMode.HighQuality;
           g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

           if (_bIsVisible)
           {
               SizeF LenghtOfText = _Font != null ? g.MeasureString(_Text, _Font) : SizeF.Empty;

               // The width becomes the icon square plus the text width plus 2 px, so height 24 and
               // text 60 px wide give width 86. Position and height are kept.
               _Bounds = new RectangleF(_Bounds.X, _Bounds.Y, _Bounds.Height + LenghtOfText.Width + 2, _Bounds.Height);

               // The highlight starts 10 px left of the bounds and is 15 px wider, with 10 px
               // corners.
               if (_bIsSelected)
                   DrawRoundedRectangle(g, Bounds.X - 10, Bounds.Y, Bounds.Width + 15, Bounds.Height, 10, _SelectionBrush, null);


               if (_Style == DisplayStyle.Folder)
               {

                   // The folder icon is a square with side Size.Height at Location, and the text
                   // starts 24 px to its right.
                   if (!_bIsExpanded)
                       g.DrawImage(Properties.Resources.Folder_Closed, new RectangleF(_Location, new SizeF(_Size.Height, _Size.Height)));
                   else
                       g.DrawImage(Properties.Resources.Folder_Open, new RectangleF(_Location, new SizeF(_Size.Height, _Size.Height)));


                   if (_Text != null && _Font != null && _FontBrush != null)
                       g.DrawString(_Text, _Font, _FontBrush,new RectangleF( new PointF(_Location.X + 24, _Location.Y), new SizeF(_Size.Width - 24, _Size.Height)), _StringFormat);
               }
               else
               {
                   // Other entries draw a 24×24 image 3 px in from the left and centred vertically
                   // (Y + Height/2 − 12), with the text starting at X + 30.
                   if (_Image != null)
                       g.DrawImage(_Image, new RectangleF(_Location.X + 3, _Location.Y + _Size.Height / 2 - 12, 24, 24));


                   if (_Text != null && _Font != null && _FontBrush != null)
                       g.DrawString(_Text, _Font, _FontBrush, new RectangleF(new PointF(_Location.X + 30, _Location.Y), new SizeF(_Size.Width - 30, _Size.Height)), _StringFormat);
               }



               // SubNodes is read here without a null check, so it must hold a list; each sub-node
               // draws at its own Location.
               for (int n = 0; n < _SubNodes.Count; n++)
                   _SubNodes[n].Draw(g);
           }
       }

       /// <summary>
       /// Creates new objects on every call, so each Location assignment replaces the font and
       /// brushes. Both styles get an 8-point font with white text, and the highlight is white at
       /// alpha 150.
       /// </summary>
       private void CreatePaintData()
       {
           _SelectionBrush = new SolidBrush(Color.FromArgb(150, Color.White));

           if (_Style == DisplayStyle.Folder)
           {
               _Font = new Font("Microsoft Sans Serif", 8);
               _FontBrush = new SolidBrush(Color.White);
           }

           else
           {
               _Font = new Font("Microsoft Sans Serif", 8);
               _FontBrush = new SolidBrush(Color.White);
           }
       }

       /// <summary>
       /// Resets Bounds to Location and Size, dropping the text width that Draw added until the
       /// next Draw.
       /// </summary>
       private void CalcBounds()
       {
           _Bounds = new RectangleF(_Location, _Size);
       }
       #endregion

       #region Properties

       /// <summary>
       /// Besides moving the node, setting this is what makes its text and highlight drawable.
       /// </summary>
       public PointF Location
       {
           get { return _Location; }
           set 
           { 
               _Location = value;
               CalcBounds();
               CreatePaintData();
           }
       }

       /// <summary>
       /// Changing the size keeps the current font and brushes.
       /// </summary>
       public SizeF Size
       {
           get { return _Size; }
           set 
           { 
               _Size = value;
               CalcBounds();
           }
       }

       public RectangleF Bounds
       {
           get { return _Bounds; }
       }
       
       public string Text
       {
           get { return _Text; }
           set { _Text = value; }
       }

       public Font Font
       {
           get { return _Font; }
           set { _Font = value; }
       }

       public Brush FontBrush
       {
           get { return _FontBrush; }
           set { _FontBrush = value; }
       }

       public List<VisualElementMenuNode> SubNodes
       {
           get { return _SubNodes; }
           set { _SubNodes = value; }
       }

       public bool IsExpanded
       {
           get { return _bIsExpanded; }
           set { _bIsExpanded = value; }
       }

       /// <summary>
       /// A hidden node draws neither itself nor any of its sub-nodes.
       /// </summary>
       public bool Visible
       {
           get { return _bIsVisible; }
           set { _bIsVisible = value; }
       }

       public bool IsSelected
       {
           get { return _bIsSelected; }
           set { _bIsSelected = value; }
       }

       #endregion

       #region Static Methods
       /// <summary>
       /// Same rounded-path routine as in ItemDragger: four edges and quarter arcs, filled and then
       /// outlined. A null brush or pen skips that step, and exceptions are caught and discarded.
       /// </summary>
       public static void DrawRoundedRectangle(Graphics g, float x, float y, float width, float height, float cornerRadius, Brush fillBrush, Pen linePen)
       {
           try
           {
               GraphicsPath b1 = new GraphicsPath();

               b1.AddLine(x + cornerRadius, y, x + width - cornerRadius, y);
               b1.AddArc(x + width - cornerRadius, y, cornerRadius, cornerRadius, 270, 90);
               b1.AddLine(x + width, y + cornerRadius, x + width, y + height - cornerRadius);
               b1.AddArc(x + width - cornerRadius, y + height - cornerRadius, cornerRadius, cornerRadius, 0, 90);
               b1.AddLine(x + width - cornerRadius, y + height, x + cornerRadius, y + height);
               b1.AddArc(x, y + height - cornerRadius, cornerRadius, cornerRadius, 90, 90);
               b1.AddLine(x, y + height - cornerRadius, x, y + cornerRadius);
               b1.AddArc(x, y, cornerRadius, cornerRadius, 180, 90);
               b1.CloseFigure();

               if (fillBrush != null)
                   g.FillPath(fillBrush, b1);
               if (linePen != null)
                   g.DrawPath(linePen, b1);
           }
           catch (Exception)
           {
           }
       }
       #endregion

    }
}
