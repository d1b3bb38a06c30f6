using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Xml;

namespace Visualization
{
    /// <summary>
	/// The base Frame does not design anything... but standardize some Frame functions
	/// </summary>
	/// <example> Because of that State classes are based on the BaseFrame and StateItem it provides an extra BaseClass
	/// for all regular kind of State objects.</example>
    public abstract class BaseFrameItem
    {
		#region Base Frame Member
		/// <summary>
		/// Is storing the position and the size on the VisualizationSurface
		/// </summary>
	
		protected RectangleF  _Bounds;
		/// <summary>
		/// Save and Load call into the DrawCondition without a null check.
		/// </summary>
		DrawCondition _Condition;
	
		public BaseFrameItem()
		{
			// The item is a 100 x 100 frame at the origin until Bounds is set or loaded.
			_Bounds = new RectangleF(0, 0, 100, 100);
			_Condition = new DrawCondition();
		}
		
		/// <summary>
		/// This function have to be override to allow the Object to draw itself
		/// </summary>
		public virtual void Draw(Graphics g)
		{
		}
		
		/// <summary>
		/// Store the DrawCondiiton that check of the Item can draw
		/// </summary>
		public DrawCondition DrawCondition
		{
			get
			{
				return _Condition;
			}
			set
			{
				_Condition = value;
			}
		}
		
		/// <summary>
		/// Get/Set the Bounds of the Item
		/// </summary>
        public RectangleF Bounds
		{
			get
			{
				return _Bounds;
			}
			set
			{
				_Bounds = value;
				// Every assignment, including the one in Load, notifies subclasses through
				// OnBoundsChanged.
				OnBoundsChanged();
			}
		}
		
		/// <summary>
		/// Make visible that Control will called when the User Add the Item to the List
		/// </summary>
		public virtual void OnUserAddedMe()
		{
		}
		
		/// <summary>
		/// Make visible that Control will called when the User make a change to the Frame
		/// </summary>
		public virtual void OnBoundsChanged()
		{
		}
		
		/// <summary>
		/// Save the Frame as XML to an stream
		/// </summary>
		/// <param name="XmlDoc">The Main XML Document</param>
		/// <param name="ElementNode">The actual XMLNode for All Frames</param>
		public virtual void Save(XmlDocument XmlDoc, XmlNode ElementNode)
		{
			// Save the Size and the Position of the Object
			VisualizationControl.AddXmlRectangleElement(XmlDoc, ElementNode, this.Bounds,"Bounds");
			
			// Save the DrawCondition
			DrawCondition.Save(XmlDoc, ElementNode);
			
			// Save the Fill of the Frame, if the Frame uses Border Properties
			if (this is IVisualizationFrameBorderProperties)
			{
				// Save the Background of the Object
				try
				{
					// A failing brush only skips this entry. For a null brush the empty element is
					// already appended before the failure; LoadBrush then finds no FillTyp and the
					// brush loads as null.
					SaveBrush(XmlDoc, ElementNode, "Background", (this as IVisualizationFrameBorderProperties).Background, (this as IVisualizationFrameBorderProperties).BackgroundRotation);
				}
				catch
				{
				}
				
				// Save the Border-Fill
				try
				{
					SavePen(XmlDoc, ElementNode, "Border", (this as IVisualizationFrameBorderProperties).BorderPen, (this as IVisualizationFrameBorderProperties).BorderRotatation);
				}
				catch
				{
				}
			}
			
			// FontFill and Outline are optional, but TextFont is not: SaveFont reads its Name, so
			// TextFont must be non-null here.
			if (this is IVisualizationFrameTextProperties)
			{
				// Save Font Fill
				if((this as IVisualizationFrameTextProperties).FontFill != null)
				    	SaveBrush(XmlDoc, ElementNode, "FontFill", (this as IVisualizationFrameTextProperties).FontFill, (this as IVisualizationFrameTextProperties).FontFillRotation);
				
                // Save the Outline of the Font
				if ((this as IVisualizationFrameTextProperties).OutlinePen != null)
				{
					SavePen(XmlDoc, ElementNode, "Outline", (this as IVisualizationFrameTextProperties).OutlinePen, (this as IVisualizationFrameTextProperties).OutlinePenFillRotation);
				}
			    // Save the Font
				SaveFont(XmlDoc, ElementNode, "TextFont", (this as IVisualizationFrameTextProperties).TextFont);
			}
			
			// Save the DockOption, if the Item uses DockOption
			if (this is IVisualizationDockableValue)
			{												
				    // The dock value is stored as the enum's integer value, and Load casts it
				    // back.
				    ElementNode.AppendChild(XmlDoc.CreateElement("DockValue")).InnerText = ((int)(this as IVisualizationDockableValue).DockValue).ToString();
			}
			
			// Save the String value if the item uses editable Text
			if (this  is IVisualizationEditableTextPropertie)
			{
				ElementNode.AppendChild(XmlDoc.CreateElement("Text")).InnerText = (this  as IVisualizationEditableTextPropertie).Text;
			}
		}
		
		/// <summary>
		/// Load the Frame from an XmlDoc
		/// </summary>
		/// <param name="ElementNode">The Frame element as id::Frame</param>
		public virtual void Load(XmlNode ElementNode)
		{
			Brush loadedBrush = null;
			Pen loadedPen = null;
			Font loadedFonst = null;
			// One Rotation variable serves every entry. LoadBrush only overwrites it for gradient
			// fills, so a non-gradient entry keeps the value read before it.
			float Rotation = 0;
			
			// Load the Bounds Element
			try
			{
				// Bounds must be loaded before any brush, because a gradient brush is built on
				// _Bounds. A missing or unreadable Bounds keeps the current bounds.
				Bounds= VisualizationControl.LoadXmlRectangleElement(ElementNode.SelectSingleNode("Bounds"));
			}
			catch(Exception)
			{
			}
			
			// Load the DrawCondition
			_Condition.Load(ElementNode);

			// Load the Background if the Frame uses Border Properties
			if (this is IVisualizationFrameBorderProperties)
			{
				// Load the Background and Rotation Properties
			    	LoadBrush(ElementNode, "Background", ref loadedBrush, ref Rotation);
				(this as IVisualizationFrameBorderProperties).Background = loadedBrush;
				(this as IVisualizationFrameBorderProperties).BackgroundRotation = Rotation;
			
				// Load the Border and Rotation Properties
			    	LoadPen(ElementNode, "Border", ref loadedPen, ref Rotation);
				(this as IVisualizationFrameBorderProperties).BorderPen = loadedPen;
				(this as IVisualizationFrameBorderProperties).BorderRotatation = Rotation;
			}
			
			if (this is IVisualizationFrameTextProperties)
			{
				// Load the Font Fill and Rotation
				    loadedBrush = null;
				    // Resetting to null means a missing FontFill loads as null rather than as the
				    // Background brush.
				    LoadBrush(ElementNode, "FontFill", ref loadedBrush, ref Rotation);
				    (this as IVisualizationFrameTextProperties).FontFill = loadedBrush;
				    (this as IVisualizationFrameTextProperties).FontFillRotation = Rotation;
				    
				//Load the outline Fill and Rotation
				    loadedPen = null;
				    // For the same reason, a missing Outline loads as null rather than as the
				    // Border pen.
				    LoadPen(ElementNode, "Outline", ref loadedPen, ref Rotation);
				    (this as IVisualizationFrameTextProperties).OutlinePen = loadedPen;
				    (this as IVisualizationFrameTextProperties).OutlinePenFillRotation = Rotation;
				    
				// Load the Font
				    loadedFonst = (this as IVisualizationFrameTextProperties).TextFont;
				    LoadFont(ElementNode, "TextFont", ref loadedFonst);
				    (this as IVisualizationFrameTextProperties).TextFont = loadedFonst;
			}
			
			// Load the DockOptions if the Frame uses it
			if (this is IVisualizationDockableValue)
			{
			      // The Text set here is the enum name. For an item that also has editable text,
			      // the saved Text further down is applied afterwards and wins.
			      try
			      {	  
			          (this as IVisualizationDockableValue).DockValue = (DockableValue) int.Parse(ElementNode["DockValue"].InnerText);
			          (this as IVisualizationDockableValue).Text = (this as IVisualizationDockableValue).DockValue.ToString();
			      }
			      catch
			      {}
			}
			
			// Load the editable Text if the Item uses it
			if (this  is IVisualizationEditableTextPropertie)
			{
				try
				{	
					(this  as IVisualizationEditableTextPropertie).Text  = ElementNode["Text"].InnerText;		
				}
				catch
				{}
			}
		}
		
		/// <summary>
		/// Save a Brush as XML
		/// </summary>
		/// <param name="XmlDoc">The Main XML Document</param>
		/// <param name="ElementNode">The actual XMLNode for All Frames</param>
		/// <param name="name">The Name of the Result-XML-Node</param>
		/// <param name="b">The Brush to save</param>
		/// <param name="fRotation">Rotation (used for Gradient-Brush and standard HatchBrush)</param>
		public void SaveBrush(XmlDocument XmlDoc, XmlNode ElementNode, string name, Brush b, float fRotation)
		{
			XmlNode Brush = ElementNode.AppendChild(XmlDoc.CreateElement(name));
			// FillTyp is the runtime type name. LoadBrush only recognises SolidBrush, HatchBrush
			// and LinearGradientBrush, so any other brush is written with FillTyp alone and is not
			// restored.
			Brush.Attributes.Append(XmlDoc.CreateAttribute("FillTyp")).InnerText = b.GetType().Name;

			// For SolidBrush
			if (b is SolidBrush)
			{
				Brush.Attributes.Append(XmlDoc.CreateAttribute("Color")).InnerText = GetColorAsString((b as SolidBrush).Color);
			}
	
			// For HatchBrush
			if (b is System.Drawing.Drawing2D.HatchBrush)
			{
				Brush.Attributes.Append(XmlDoc.CreateAttribute("ForeColor")).InnerText = GetColorAsString((b as System.Drawing.Drawing2D.HatchBrush).ForegroundColor);
				Brush.Attributes.Append(XmlDoc.CreateAttribute("BackColor")).InnerText = GetColorAsString((b as System.Drawing.Drawing2D.HatchBrush).BackgroundColor);
				Brush.Attributes.Append(XmlDoc.CreateAttribute("HatchStyle")).InnerText = ((int)(((b as System.Drawing.Drawing2D.HatchBrush).HatchStyle))).ToString();
			}
		
			// For LinearGradientBrush
			if (b is System.Drawing.Drawing2D.LinearGradientBrush)
			{
				// Only the two end colours and the given rotation are stored; a blend set on the
				// brush is lost.
				Brush.Attributes.Append(XmlDoc.CreateAttribute("Color1")).InnerText = GetColorAsString((b as System.Drawing.Drawing2D.LinearGradientBrush).LinearColors[0]);
				Brush.Attributes.Append(XmlDoc.CreateAttribute("Color2")).InnerText = GetColorAsString((b as System.Drawing.Drawing2D.LinearGradientBrush).LinearColors[1]);
				// LoadBrush reads the same "Angel" spelling, so both must change together. Numbers
				// are written and parsed with the current culture, so a file only reads back under
				// a culture with the same decimal separator.
				Brush.Attributes.Append(XmlDoc.CreateAttribute("Angel")).InnerText = fRotation.ToString();
			}
		}
			
		/// <summary>
		/// Save a Pen as XML
		/// </summary>
		/// <param name="XmlDoc">The Main XML Document</param>
		/// <param name="ElementNode">The actual XMLNode for All Frames</param>
		/// <param name="name">The Name of the Result-XML-Node</param>
		/// <param name="p">The Pen to save</param>
		/// <param name="fRotation">Rotation</param>
		public void SavePen(XmlDocument XmlDoc, XmlNode ElementNode, string name, Pen p, float fRotation)
		{
			// Speichern der Border
			XmlNode Pen = ElementNode.AppendChild(XmlDoc.CreateElement(name));
			// The pen's own fill is nested as a PenFill child, which LoadPen reads back.
			Pen.Attributes.Append(XmlDoc.CreateAttribute("DashStyle")).InnerText = ((int)p.DashStyle).ToString();
			Pen.Attributes.Append(XmlDoc.CreateAttribute("Width")).InnerText = p.Width.ToString();
			SaveBrush(XmlDoc, Pen, "PenFill", p.Brush, fRotation);
		}
	
		/// <summary>
		/// Convert a color to an string that represents it
		/// </summary>
		/// <param name="c">The Color to convert</param>
		/// <returns>An string that represents a color</returns>
		public static string GetColorAsString(Color c)
		{
			// ARGB is written as hex without padding: opaque red gives "ffff0000" and
			// Color.Transparent gives "0".
			return Convert.ToString(c.ToArgb(), 16);
		}
		
		/// <summary>
		/// Convert a String-color to an drawing color
		/// </summary>
		/// <param name="c">String-Color</param>
		/// <returns>Din Color</returns>
		public static Color GetColorFromString(string c)
		{
			// This reverses the conversion above. Eight hex digits with the top bit set parse to a
			// negative int, which FromArgb accepts.
			return Color.FromArgb(Convert.ToInt32(c,16));
		}
		
		/// <summary>
		/// Load a Brush from an Xml Document
		/// </summary>
		/// <param name="ElementNode">The actual XMLNode for All Frames</param>
		/// <param name="name">The Name of the Element in Xml Document</param>
		/// <param name="b">The loaded Brush</param>
		/// <param name="fRotation">Out - Rotation-Parameter (for GradientBrush and standard HatchBrush)</param>
		public void LoadBrush(XmlNode ElementNode, string name, ref Brush b, ref float fRotation)
		{
	            try
		    {		    
			    // A missing element or attribute, or a brush that cannot be built, is swallowed.
			    // In that case b and fRotation keep the values passed in.
			    XmlNode Brush	    = ElementNode.SelectSingleNode(name);
	
			    // The comparison ignores case via ToUpper; an unknown type leaves b unchanged.
			    switch(Brush.Attributes["FillTyp"].InnerText.ToUpper())
			    {
			    	case "SOLIDBRUSH":
			    		b = new SolidBrush(GetColorFromString(Brush.Attributes["Color"].InnerText));
			    		break;
			    	case "HATCHBRUSH":
			    		b = new System.Drawing.Drawing2D.HatchBrush((System.Drawing.Drawing2D.HatchStyle)int.Parse(Brush.Attributes["HatchStyle"].InnerText),
			    			                                            GetColorFromString(Brush.Attributes["ForeColor"].InnerText),
			    			                                            GetColorFromString(Brush.Attributes["BackColor"].InnerText));
			    		break;
			    	case "LINEARGRADIENTBRUSH":
			    		fRotation = float.Parse(Brush.Attributes["Angel"].InnerText);
			    		// The gradient spans the item's current bounds, not the bounds it was
			    		// saved with.
			    		b = new System.Drawing.Drawing2D.LinearGradientBrush(_Bounds,
			    			GetColorFromString(Brush.Attributes["Color1"].InnerText),
			    			GetColorFromString(Brush.Attributes["Color2"].InnerText),
			    			                                                     fRotation);
			    		break;		
			    }
		    }
		    catch(Exception)
		    {
		    }
		}
		
		/// <summary>
		/// Load a Pen from an XML Document
		/// </summary>
		/// <param name="ElementNode">The actual XMLNode for All Frames</param>
		/// <param name="name">The Name of the Element in Xml Document</param>
		/// <param name="p">The loaded Pen</param>
		/// <param name="fRotation">Out - Rotation-Parameter</param>
		public void LoadPen(XmlNode ElementNode, string name, ref Pen p, ref float fRotation)
		{
		    try
		    {	
			    XmlNode Pen	    = ElementNode.SelectSingleNode(name);
			
			    Brush tmp = null;
			    LoadBrush(Pen, "PenFill", ref tmp, ref fRotation);
			    // new Pen throws on a null brush, so a missing or unreadable PenFill leaves p
			    // unchanged.
			    p = new Pen(tmp);
			    p.DashStyle = (System.Drawing.Drawing2D.DashStyle)int.Parse(Pen.Attributes["DashStyle"].InnerText);
			    p.Width = float.Parse(Pen.Attributes["Width"].InnerText);
		    }
		    catch(Exception)
		    {
		    }
		}
		
		/// <summary>
		/// Save a font into XML Document
		/// </summary>
		/// <param name="XmlDoc">The Main XML Document</param>
		/// <param name="ElementNode">The actual XMLNode for All Frames</param>
		/// <param name="name">The Name of the Result-XML-Node</param>
		/// <param name="f">The Font to save</param>
		public void SaveFont(XmlDocument XmlDoc, XmlNode ElementNode, string name, Font f)
		{
			XmlNode FontXNode= ElementNode.AppendChild(XmlDoc.CreateElement(name));
			FontXNode.Attributes.Append(XmlDoc.CreateAttribute("Name")).InnerText = f.Name;
			// Only name, size and style are kept. The unit is not stored, and the constructor in
			// LoadFont uses points.
			FontXNode.Attributes.Append(XmlDoc.CreateAttribute("Size")).InnerText = f.Size.ToString();
			FontXNode.Attributes.Append(XmlDoc.CreateAttribute("Style")).InnerText = ((int)(f.Style)).ToString();
		}
		
		/// <summary>
		/// Load Font From XML Doc
		/// </summary>
		/// <param name="ElementNode">The actual XMLNode for All Frames</param>
		/// <param name="name">The Name of the Element in Xml Document</param>
		/// <param name="f">The loaded Font</param>
		public void LoadFont(XmlNode ElementNode, string name, ref Font f)
		{
	            try
		    {	
			    XmlNode Font	    = ElementNode.SelectSingleNode(name);
			    // On any failure f stays as passed in; Load passes the current font.
			    f = new System.Drawing.Font(Font.Attributes["Name"].InnerText, Single.Parse(Font.Attributes["Size"].InnerText), (FontStyle)int.Parse(Font.Attributes["Style"].InnerText));		
		    }
		    catch(Exception) 
		    {
		    }			
		}
		#endregion		
	}
}
