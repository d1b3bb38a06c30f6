using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Visualization
{
   /// <summary>
   /// Visualisierung einer Solvent Flasche
   /// </summary>
   public class SolventBottle : BaseVisualizationElement, DockablePipeStation
   {

      PipeDockingStation[] _Stations;

      /// <summary>
      /// initialisiert Darstellung und Anzapfung der Flasche
      /// die Bilder werden zentral am Start des Programmes geladen
      /// </summary>
      public SolventBottle()
      {
         // The element takes its size from the shared bottle image, which has to be loaded before
         // any SolventBottle is created.
         Size = new SizeF(ItemPictures.Solvent.Size.Width, ItemPictures.Solvent.Size.Height);
         _Stations = new PipeDockingStation[1];
         // The bottle has a single docking point, given in element-local coordinates.
         _Stations[0] = new PipeDockingStation(new PointF(21f, 49f), this);
      }

      /// <summary>
      /// Anzapfungen der Flasche
      /// eine Anzapfung, nicht veränderbar
      /// </summary>
      public PipeDockingStation[] PipeDockingStations
      {
         get { return _Stations; }
         set { _Stations = value; }
      }

      /// <summary>
      /// ...nicht unterstützt
      /// </summary>
      public List<PipeDockingStation> GetOutputStations(PipeDockingStation InputStation)
      {
         // Returning null means no flow passes through the bottle, and starting or stopping inner
         // flow has no effect.
         return null;
      }

      public void StartInnerFlowOn(PipeDockingStation InputStation)
      {
      }
      public void StopInnterFlowOn(PipeDockingStation InputStation)
      {
      }

      public override void ElementDrawings(Graphics g)
      {
         g.DrawImage(ItemPictures.Solvent, new RectangleF(0, 0, _Size.Width, _Size.Height));
      }
 
    
   };
   /// <summary>
   ///  Visualisierung der Produkt-Flasche
   /// </summary>
   public class ProductBottle : BaseVisualizationElement, DockablePipeStation, LevelMeterBottle, VisualizationMouseEvents
   {

      int _PercentFill;
      int _nBottleID;
      bool _bMouseHover;
      bool _bIsWorking;

      PipeDockingStation[] _Stations;

      // Darstellungselemente der Produktflasche
      Font _PercentDisplayFont;
      ColorMatrix _ColorOverlay;
      Bitmap _Element;
      Bitmap _ElementStore;
      /// <summary>
      /// Erzeugung der Flasche
      /// Bitmaps, Stationierungen, Standartwerte
      /// </summary>
      public ProductBottle()
      {
         // Size has to be set first, because both bitmaps below are created with its dimensions.
         Size = new SizeF(ItemPictures.ProductVial.Width, ItemPictures.ProductVial.Height);
         _Element = new Bitmap((int)Size.Width, (int)Size.Height);
         _ElementStore = new Bitmap((int)Size.Width, (int)Size.Height);
         _Stations = new PipeDockingStation[1];
         // The single docking point lies near the top of the vial, in element-local coordinates.
         _Stations[0] = new PipeDockingStation(new PointF(20f, 10f), this);
         _PercentFill = 100;
         _bMouseHover = false;
         _PercentDisplayFont = new Font("Arial", 10f, FontStyle.Bold);
         _ColorOverlay = new ColorMatrix();
         _bIsWorking=false;
         // The bottle is rendered at 100 % right away, so the first paint already has a complete
         // image.
         DrawBottle(100);

      }
      /// <summary>
      /// Stationierungen der Produktflasche
      /// </summary>
      public PipeDockingStation[] PipeDockingStations
      {
         get { return _Stations; }
         set { _Stations = value; }
      }
      /// <summary>
      /// ...nicht unterstützt
      /// </summary>
      /// <param name="InputStation"></param>
      /// <returns></returns>
      public List<PipeDockingStation> GetOutputStations(PipeDockingStation InputStation)
      {
         return null;
      }
      public void StartInnerFlowOn(PipeDockingStation InputStation)
      {
      }
      public void StopInnterFlowOn(PipeDockingStation InputStation)
      {
      }
      /// <summary>
      /// Zeichenmethoden zuweisen, 
      /// zu visualisierende Bitmaps auswählen
      /// Füllstand in Prozent anzeigen, solange der Mauszeiger über der Flasche ist
      /// </summary>
      public override void ElementDrawings(Graphics g)
      {

         // While DrawBottle is rebuilding _Element, the last complete copy in _ElementStore is
         // drawn instead, so a half-drawn bottle is never shown. Otherwise the current image is
         // painted and copied into the store.
         if (!_bIsWorking)
         {
            g.DrawImageUnscaled(_Element, 0, 0);
            Graphics tmp = Graphics.FromImage(_ElementStore);
            tmp.Clear(Color.Transparent);
            tmp.DrawImageUnscaled(_Element, 0, 0);
            tmp.Dispose();
         }
         else
            g.DrawImageUnscaled(_ElementStore,0,0);

         System.Drawing.Drawing2D.Matrix m;
         System.Drawing.Text.TextRenderingHint h = g.TextRenderingHint;
         if (_bMouseHover)
         {
            
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            m = g.Transform;
            // Moving to 12,50 and then rotating by 270 degrees draws the percentage upwards along
            // the vial. The saved matrix and text rendering hint are restored afterwards, so later
            // drawing is not affected.
            g.TranslateTransform(12f, 50f);
            g.RotateTransform(270);
            g.DrawString(_PercentFill.ToString() + "%", _PercentDisplayFont, Brushes.Black, 0f, 0f);
            g.Transform = m;
         }
         g.TextRenderingHint = h;

       

      }
      /// <summary>
      ///  regelt Füllstandsabhängige Darstellung der Flasche
      /// </summary>
      /// <param name="nFillState"></param>
      private void DrawBottle(int nFillState)
      {
         // This guard stops re-entry. A call that arrives while drawing is in progress returns
         // without redrawing, and the new fill level only appears after the next FillLevel set.
         if ( _bIsWorking) return;
          _bIsWorking=true;
         float m_m;
         int nTop;


         Bitmap tmpMap = _Element;
         Graphics g = Graphics.FromImage(tmpMap);
         g.Clear(Color.Transparent);
         g.InterpolationMode = InterpolationMode.NearestNeighbor;
         g.PixelOffsetMode = PixelOffsetMode.HighQuality;


         Region r = g.Clip;
         g.DrawImage(ItemPictures.ProductVial, new Rectangle(0, 0, ItemPictures.ProductVial.Width, ItemPictures.ProductVial.Height));
         g.Clip = r;
         // füllstands Elemente sollen nicht links bzw recht über das 
         // Flaschen-Glas überstehen
         if (nFillState > 0)
         {

            m_m = -28f / 99f;
            // berechnet je Prozent y - Position der Grundlinie des Füllstandes 
            nTop = (int)(m_m * nFillState + (16 -  m_m * 100));
            // The fill is built from three pieces. The top piece sits at nTop, the bottom piece
            // sits 3 px above the bitmap's lower edge, and the middle piece is stretched to fill
            // the gap between them.
            Rectangle r1 = new Rectangle(5, nTop ,ItemPictures.ProductVialFill1.Width, ItemPictures.ProductVialFill1.Height);
            Rectangle r3 = new Rectangle(5, tmpMap.Height -ItemPictures.ProductVial1Fill3.Height - 3, ItemPictures.ProductVial1Fill3.Width, ItemPictures.ProductVial1Fill3.Height);
            Rectangle r2 = new Rectangle(5, r1.Bottom, ItemPictures.ProductVialFill2.Width, r3.Top - r1.Bottom);
            // The pieces are drawn bottom-up, so the top piece is drawn last and overlaps the
            // stretched middle.
            g.DrawImage(ItemPictures.ProductVial1Fill3, r3);
            g.DrawImage(ItemPictures.ProductVialFill2, r2);
            g.DrawImage(ItemPictures.ProductVialFill1, r1);
         }
         _bIsWorking=false;
      }
      public static ColorMatrix CreateSepiaMatrix()
      {
         ColorMatrix sepiaMatrix = new ColorMatrix(new float[][]
         {
             new float[] {  0.393f, 0.349f, 0.272f, 0.0f, 0.0f },
             new float[] { 0.769f, 0.686f, 0.534f, 0.0f, 0.0f },
             new float[] {  0.189f, 0.168f, 0.131f, 0.0f, 0.0f },
             new float[] { 0.0f, 0.0f, 0.0f, 1.0f, 0.0f },
             new float[] { 0.0f, 0.0f, 0.0f, 0.0f, 1.0f }
         });
         return sepiaMatrix;
      }

      #region LevelMeterBottle Members

      /// <summary>
      /// Für Flaschen die das LevelMeterBottle Interface implementieren
      /// gibt es eine ID über die man die Flasche dann einzelnen Ventilen zuweisen kann
      /// </summary>
      public int BottleID
      {
         get { return _nBottleID; }
         set { _nBottleID = value;  }
      }

      /// <summary>
      /// die einzige Zustandsvariable der Flasche
      /// bestimmt die Darstellung
      /// </summary>
      public int FillLevel
      {
         get { return _PercentFill; }
         // The value is not range-checked, and every set redraws the bottle at once.
         set {  _PercentFill = value; DrawBottle(_PercentFill); }
      }
      /// <summary>
      /// erlaubt es die ID der Flasche und den Füllstand zu setzen
      /// bestimmt den so definierten Füllstand
      /// </summary>
      public void SetValue(int BottleID, int FillLevel)
      {
         // A value addressed to another BottleID is ignored, so the same call can be sent to every
         // bottle.
         if (this.BottleID == BottleID)
            this.FillLevel = FillLevel;
      }
      #endregion
    

      #region VisualizationMouseEvents Members

      /// <summary>
      /// einmalig implementiert
      /// </summary>
      public void OnMouseDown(PointF Location, System.Windows.Forms.MouseButtons Button)
      {
      }

      /// <summary>
      /// einmalig implementiert
      /// </summary>
      public void OnMouseUp(PointF Location, System.Windows.Forms.MouseButtons Button)
      {
      }

      /// <summary>
      /// einmalig implementiert
      /// </summary>
      public void OnMouseMove(PointF Location, System.Windows.Forms.MouseButtons Button)
      {
      }
      /// <summary>
      /// schaltet die Prozentanzeige der Flasche ein
      /// </summary>
      public void OnMouseEnter()
      {
         // This only sets the flag. The percentage appears at the next repaint of the element.
         _bMouseHover = true;
      }
      /// <summary>
      /// schaltet die Prozentanzeige der Flasche aus
      /// </summary>
      public void OnMouseLeave()
      {
         _bMouseHover = false; 
      }

      #endregion
   }
}
