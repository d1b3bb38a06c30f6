/*
 * Defines the abstract base for drawable elements: it keeps location, size and bounding rectangle
 * in step, draws each element in its own local coordinates, and passes mouse input on only to
 * elements that implement VisualizationMouseEvents. Save and Load store the bounds plus extra data
 * chosen by runtime type checks against optional interfaces, so one element can write several
 * child nodes. Load restores pipe connections before the pump input and output lists, because
 * those lists hold only station IDs that are looked up among the element's already loaded docking
 * stations. Invalidate subscribers run only when FireInvalidateEvent is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace Visualization
{
   /// <summary>
   ///  Basis Klasse für Darstellungs-und Funktionselemente
   ///  zu laufender Zeit werden nur instanzen dieser Klassen verwendet
   ///  einzelne Interface Funktion können mittels If-Eigenschaft abgefragt werden
   ///  Alle Klassen die nicht direkt von dieser Klasse Ableiten können nicht zur DLL-Laufzeit
   ///  bzw. für die Grafische Darstellung verwendet werden
   /// </summary>
   /// <remarks>
   ///  Implementierte Unterklassen müssen immer von dieser Basis-Klasse abgeleitet werden
   ///  
   ///  Direkt Abgeleitete Klassen müssen : 
   ///  -ElementDrawings überschreiben um Darstellungsmethoden zu aktualisieren
   ///  -Size und Postition als Daten Member bereitstellen
   ///  
   ///  Optional überschreiben :
   ///  -UserInterfaceLoadings um zusätzliche Eingabefelder bereitzustellen, diese müssen als public deklariert 
   ///   sein damit diese ausgelesen werden können
   ///   
   ///  -DockablePipeStation : Wenn Pipe-Andockings Stellen verwendet werden sollen
   /// </remarks>
   public abstract class BaseVisualizationElement
   {
      public delegate void NeedToInvalidate();
      protected PointF _Location;
      protected SizeF _Size;
      protected RectangleF _Bounds;

      /// <summary>
      /// Backing delegate for OnNeedToInvalidate; the explicit accessors lock on the instance so
      /// that adding and removing handlers from several threads do not lose each other's changes.
      /// </summary>
      event NeedToInvalidate _NeedToInvalidate;
      public event NeedToInvalidate OnNeedToInvalidate
      {
         add
         {
            lock (this)
               _NeedToInvalidate += value;
         }
         remove
         {
            lock (this)
               _NeedToInvalidate -= value;
         }
      }

      /// <summary>
      /// Calls every subscribed handler synchronously on the caller's thread and does nothing when
      /// no handler is attached.
      /// </summary>
      public void FireInvalidateEvent()
      {
         if (_NeedToInvalidate != null) _NeedToInvalidate();
      }
      /// <summary>
      /// Setting Bounds also fills _Location and _Size, so a new element starts at the origin with
      /// a size of 100 by 100 until a subclass sets its own Size.
      /// </summary>
      public BaseVisualizationElement()
      {
         Bounds = new RectangleF(0f, 0f, 100f, 100f);
      }
      /// <summary>
      /// Shifts the origin to Location so ElementDrawings can draw relative to (0,0), then shifts
      /// it back so the elements drawn afterwards are not offset.
      /// </summary>
      public virtual void Draw(Graphics g)
      {
         g.TranslateTransform(Location.X, Location.Y);
         ElementDrawings(g);
         g.TranslateTransform(-Location.X, -Location.Y);
      }
      /// <summary>
      /// The mouse forwarders do nothing for elements without VisualizationMouseEvents; for the
      /// others the position is first made relative to the element.
      /// </summary>
      public void MouseDown(MouseEventArgs e)
      {
         if (this is VisualizationMouseEvents)
            (this as VisualizationMouseEvents).OnMouseDown(TransformPoint(e.Location), e.Button);
      }
      public void MouseUp(MouseEventArgs e)
      {
         if (this is VisualizationMouseEvents)
            (this as VisualizationMouseEvents).OnMouseUp(TransformPoint(e.Location), e.Button);
      }
      public void MouseMove(MouseEventArgs e)
      {
         if (this is VisualizationMouseEvents)
            (this as VisualizationMouseEvents).OnMouseMove(TransformPoint(e.Location), e.Button);
      }
      public void MouseEnter()
      {
         if (this is VisualizationMouseEvents)
            (this as VisualizationMouseEvents).OnMouseEnter();
      }
      public void MouseLeave()
      {
         if (this is VisualizationMouseEvents)
            (this as VisualizationMouseEvents).OnMouseLeave();
      }

      /// <summary>
      /// Converts a control position into element-local coordinates, e.g. location (10,20) and
      /// mouse (15,30) give (5,10).
      /// </summary>
      protected PointF TransformPoint(Point p)
      {
         return new PointF(p.X - _Location.X, p.Y - _Location.Y);
      }

      /// <summary>
      /// Position der Komponente 
      /// </summary>
      public PointF Location
      {
         get { return _Location; }
         // Changing Location or Size rebuilds _Bounds so the three values stay consistent.
         set
         {
            _Location = value;
            CalculateRect();
         }
      }

      /// <summary>
      /// Größe der Komponente
      /// </summary>
      public SizeF Size
      {
         get { return _Size; }
         set
         {
            _Size = value;
            CalculateRect();
         }
      }

      /// <summary>
      /// ganzes ziehbares Rechteck der Komponente 
      /// </summary>
      public RectangleF Bounds
      {
         get { return _Bounds; }
         // Writes all three fields directly instead of going through Location and Size, which
         // would rebuild the rectangle twice.
         set
         {
            _Bounds = value;
            _Location = value.Location;
            _Size = value.Size;
         }
      }
      protected void CalculateRect()
      {
         _Bounds = new RectangleF(_Location, _Size);
      }


      /// <summary>
      /// Zeichenmethode der Komponente 
      /// </summary>
      public abstract void ElementDrawings(Graphics g);
      /// <summary>
      /// User Interface für Konfiguration der Komponente
      /// </summary>
      public virtual void UserInterfaceLoadings(UserControl c)
      {
      }

      /// <summary>
      /// Always writes the Bounds node, then one block for each optional interface the runtime type
      /// implements; the element and attribute names here must match the ones Load reads. Numbers
      /// are written with the current culture's formatting, and Load parses them back with the
      /// current culture.
      /// </summary>
      public virtual void Save(XmlDocument XmlDoc, XmlNode ElementNode)
      {
         VisualizationControl.AddXmlRectangleElement(XmlDoc, ElementNode, Bounds, "Bounds");
         // Klasse speichert "Anzapfungs" IDs die anderen Visualisierungselementen zugewiesen werden müssen
         if (this is DockablePipeStation && (this as DockablePipeStation).PipeDockingStations != null)
         {
            // One PipeConnection node per docking station, holding its local position and the ID
            // that pump lists and other elements refer to.
            foreach (PipeDockingStation s in (this as DockablePipeStation).PipeDockingStations)
            {
               XmlElement Element = XmlDoc.CreateElement("PipeConnection");
               Element.Attributes.Append(XmlDoc.CreateAttribute("X")).InnerText = s.Location.X.ToString();
               Element.Attributes.Append(XmlDoc.CreateAttribute("Y")).InnerText = s.Location.Y.ToString();
               Element.Attributes.Append(XmlDoc.CreateAttribute("ID")).InnerText = s.ID.ToString();
               ElementNode.AppendChild(Element);
            }
         }
         // für solche Objekte die einer anderen Klasse ein Flag setzen sollen, welches visualisierungsobjekt bedient 
         // wird von dieser Klasse eine ID gelesen
         if (this is ValveData)
         {
            ElementNode.AppendChild(XmlDoc.CreateElement("ValveID")).InnerText = (this as ValveData).ValveID.ToString();
         }
         if (this is LevelMeterBottle)
         {
            ElementNode.AppendChild(XmlDoc.CreateElement("BottleID")).InnerText = (this as LevelMeterBottle).BottleID.ToString();
         }
         // über  Rotateable  Objekte können rotiert werden
         if (this is Rotateable)
         {
            // The interface property is spelled Ratation but is stored under the Rotation tag.
            ElementNode.AppendChild(XmlDoc.CreateElement("Rotation")).InnerText = (this as Rotateable).Ratation.ToString();
         }
         // für Pumpenwerte die man in Rohre schreibt ( bespielsweise ganzzahlige Milliliter in einem Flowmeter )
         if (this is PumpValueDataHandler)
         {
            // PumpID is stored under the tag PipeID, and Load reads it back from that tag.
            ElementNode.AppendChild(XmlDoc.CreateElement("PipeID")).InnerText = (this as PumpValueDataHandler).PumpID.ToString();
         }
         // für Pumpenbestimmung auf Visualizationsseite
         // dadurch werden auch Auspmp und Zumpraten wiederhergestellt
         if (this is PumpValueHandler)
         {
            if ((this as PumpValueHandler).PumpInputStations != null)
            {
               // Joins the station IDs with semicolons and no trailing separator, e.g. stations
               // with IDs 3 and 7 give "3;7".
               string s = "";
               for (int i = 0; i < (this as PumpValueHandler).PumpInputStations.Count; i++)
               {
                  s += (this as PumpValueHandler).PumpInputStations[i].ID.ToString();
                  if (i < (this as PumpValueHandler).PumpInputStations.Count - 1)
                     s += ";";
               }
               ElementNode.AppendChild(XmlDoc.CreateElement("PumpInput")).Attributes.Append(XmlDoc.CreateAttribute("IDs")).InnerText = s;
            }
            if ((this as PumpValueHandler).PumpOutputStations != null)
            {
               string s = "";
               for (int i = 0; i < (this as PumpValueHandler).PumpOutputStations.Count; i++)
               {
                  s += (this as PumpValueHandler).PumpOutputStations[i].ID.ToString();
                  if (i < (this as PumpValueHandler).PumpOutputStations.Count - 1)
                     s += ";";
               }
               ElementNode.AppendChild(XmlDoc.CreateElement("PumpOutput")).Attributes.Append(XmlDoc.CreateAttribute("IDs")).InnerText = s;
            }
         }
         // Farb-Overlay für Bildchen die die Farbe ändern sollen (Solvent-Flasche)
         if (this is ColorOverlay)
         {
            XmlElement e = XmlDoc.CreateElement("ColorOverlay");
            e.Attributes.Append(XmlDoc.CreateAttribute("R")).InnerText = (this as ColorOverlay).R.ToString();
            e.Attributes.Append(XmlDoc.CreateAttribute("G")).InnerText = (this as ColorOverlay).G.ToString();
            e.Attributes.Append(XmlDoc.CreateAttribute("B")).InnerText = (this as ColorOverlay).B.ToString();
            ElementNode.AppendChild(e);
         }
         // ID für Event auf dem Anzeigefeld
         if (this is SingelEventBoxData)
         {
            // EventID is stored under the tag EventNp, and Load reads it back from that tag.
            ElementNode.AppendChild(XmlDoc.CreateElement("EventNp")).InnerText = (this as SingelEventBoxData).EventID.ToString();
         }
         // Skalierungen (für im Visualisierungselement dargestellte Werte)
         if (this is Scalable)
         {
            ElementNode.AppendChild(XmlDoc.CreateElement("Scaling")).InnerText = (this as Scalable).Scaling.ToString();
         }
      }
      /// <summary>
      /// Each block sits in its own try with an empty catch, so a missing node or an unparsable
      /// value leaves that property at its current value while the remaining blocks still load.
      /// </summary>
      public virtual void Load(XmlNode ElementNode)
      {
         try
         {
            Bounds = VisualizationControl.LoadXmlRectangleElement(ElementNode.SelectSingleNode("Bounds"));
         }
         catch (Exception ) { }

         if (this is DockablePipeStation)
         {
            XmlNodeList l = ElementNode.SelectNodes("PipeConnection");
            // The docking station array is replaced only when at least one PipeConnection exists;
            // otherwise the stations set by the constructor are kept.
            if (l != null && l.Count > 0)
            {
               (this as DockablePipeStation).PipeDockingStations = new PipeDockingStation[l.Count];
               for (int i = 0; i < l.Count; i++)
               {
                  // If reading the point fails, the array slot stays null; if only the ID fails,
                  // the station keeps its default ID.
                  try
                  {
                     (this as DockablePipeStation).PipeDockingStations[i] = new PipeDockingStation(VisualizationControl.LoadXmlPoint(l[i]), (this as DockablePipeStation));
                     (this as DockablePipeStation).PipeDockingStations[i].ID = Int32.Parse(l[i].Attributes["ID"].InnerText);
                  }
                  catch (Exception) { }
               }
            }
         }


         if (this is ValveData)
         {
            try
            {
               (this as ValveData).ValveID = Int32.Parse(ElementNode["ValveID"].InnerText);
            }
            catch
            {
            }
         }
         if (this is LevelMeterBottle)
         {
            try
            {
               (this as LevelMeterBottle).BottleID = Int32.Parse(ElementNode["BottleID"].InnerText);
            }
            catch
            {
            }
         }
         if (this is Rotateable)
         {
            try
            {
               (this as Rotateable).Ratation = Int32.Parse(ElementNode["Rotation"].InnerText);
            }
            catch { }
         }
         if (this is PumpValueDataHandler)
         {
            try
            {
               (this as PumpValueDataHandler).PumpID = Int32.Parse(ElementNode["PipeID"].InnerText);
            }
            catch { }
         }
         // Must come after the PipeConnection block, since GetStationFromID searches the stations
         // loaded there.
         if (this is PumpValueHandler)
         {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(";");
            try
            {
               // The new list is assigned before the IDs are parsed, so a bad ID stops the loop
               // and keeps the stations added up to that point.
               string[] ids=regex.Split(ElementNode["PumpInput"].Attributes["IDs"].InnerText);
               (this as PumpValueHandler).PumpInputStations = new List<PipeDockingStation>();
               foreach (string ID in ids)
               {
                  // IDs that match no docking station of this element are skipped instead of
                  // adding null.
                  PipeDockingStation s = GetStationFromID(Int32.Parse(ID));
                  if (s != null)
                     (this as PumpValueHandler).PumpInputStations.Add(s);
               }
            }
            catch { }
            try
            {
               string[] ids = regex.Split(ElementNode["PumpOutput"].Attributes["IDs"].InnerText);
               (this as PumpValueHandler).PumpOutputStations = new List<PipeDockingStation>();
               foreach (string ID in ids)
               {
                   PipeDockingStation s = GetStationFromID(Int32.Parse(ID));
                  if (s != null)
                     (this as PumpValueHandler).PumpOutputStations.Add(s);
               }
            }
            catch { }
         }

         if (this is ColorOverlay)
         {
            try
            {
               (this as ColorOverlay).R = float.Parse(ElementNode["ColorOverlay"].Attributes["R"].InnerText);
               (this as ColorOverlay).G = float.Parse(ElementNode["ColorOverlay"].Attributes["G"].InnerText);
               (this as ColorOverlay).B = float.Parse(ElementNode["ColorOverlay"].Attributes["B"].InnerText);
            }
            catch (Exception) { }
         }  
         if (this is SingelEventBoxData)
         {
            try
            {
               (this as SingelEventBoxData).EventID = Int32.Parse(ElementNode["EventNp"].InnerText);
            }
            catch { }
         }
         if (this is Scalable)
         {
            try
            {
               (this as Scalable).Scaling = float.Parse(ElementNode["Scaling"].InnerText);
            }
            catch { }
         }

      }
      /// <summary>
      /// Returns the first docking station with the given ID, or null when none matches or the
      /// element has no docking stations interface.
      /// </summary>
      private PipeDockingStation GetStationFromID(int nID)
      {
         if (this is DockablePipeStation)
         {
            foreach (PipeDockingStation s in (this as DockablePipeStation).PipeDockingStations)
            {
               if (s.ID == nID)
                  return s;
            }
         }
         return null;
      }
   }
}
