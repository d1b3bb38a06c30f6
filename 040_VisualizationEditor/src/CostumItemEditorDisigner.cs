using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Visualization;
using static VisualizationEditor.CostumItemDisigner;
using VisualizationEditor;

namespace VisualizationEditor
{
	/// <summary>
	/// Editor Fläche zum zeichnen
	/// </summary>
	public class CostumItemEditorDisigner : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Frame HauptFrame

		/// <summary>
		/// Der Haupt Frame der aktuell Bearbeitet wird.
		/// </summary>
		private Frame _EditingFrame;
		/// <summary>
		/// Alle zu zeichnenden Frames
		/// </summary>
		private List<Frame> _ShapeFrames;

		#endregion

		#region editor verbindung manager

		/// <summary>
		/// _Action is the active tool and _SecondaryAction runs beside it. When an action finishes,
		/// both fall back to the two standard actions. _StandartAction is set by the EditingFrame
		/// setter, and _StandartSecoundAction is set in the constructor.
		/// </summary>
		private BaseFrameDisignerAction _Action;
		private BaseFrameDisignerAction _SecondaryAction;
		private BaseFrameDisignerAction _StandartAction;
		private BaseFrameDisignerAction _StandartSecoundAction;

		/// <summary>
		/// Linkt alle Dock Punkte untereinander
		/// </summary>
		private List<DockPoint> _DockPoints;

		#endregion

		#region frame data update events

		/// <summary>
		/// Sends the event that the data of a frame has changed.
		/// </summary>
		public delegate void FrameDataChanged();

		/// <summary>
		/// Called when one shape has a change in its data.
		/// </summary>
		public event FrameDataChanged OnFrameDataChanged;

		#endregion

		#region tools

		private Pen _DockPointPen;
		private Pen _DockConnectionPen;

		private Brush _ShapesOverrideBrush;

		#endregion

		/// <summary>
		/// Initialisiert ein neue CostumItemEditorDisigner
		/// </summary>
		/// <param name="DockablePoints">Liste in der die Datockpunkte gespeichert sind</param>
		public CostumItemEditorDisigner(List<DockPoint> DockablePoints)
		{
			InitializeComponent();
			_SecondaryAction = _Action = null;
			_DockPoints = DockablePoints;
			CreatePaintingTools();


			// This runs before any EditingFrame is assigned, so it receives the field's current
			// value, null.
			_StandartSecoundAction = _SecondaryAction = new FrameDockPointEditor(_EditingFrame, this, _DockPoints);
			// Alpha 200 over the back colour fades the frames drawn beneath it. BackColor is read
			// once, and InitializeComponent must run first so it is already white.
			_ShapesOverrideBrush = new SolidBrush(Color.FromArgb(200, BackColor));
		}

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Erstellt alle Zeichenwerkzeuge/Bestizer für die Hintergrundzeichnung.
		/// </summary>
		private void CreatePaintingTools()
		{
			_DockPointPen = new Pen(Color.SkyBlue, 2f);
			_DockConnectionPen = new Pen(Color.SkyBlue);
			_DockConnectionPen.StartCap = LineCap.RoundAnchor;
			_DockConnectionPen.EndCap = LineCap.RoundAnchor;
		}

		/// <summary>
		/// Fügt ein neues Element dem selektierten Objekt hinzu. 
		/// Das neue Element ist selektiert und dessen Position/Werten/Aussehen können ab jetzt bearbeitet werden.
		/// </summary>
		/// <param name="t">Art des Elementes</param>
		public void AddItem(Type t)
		{
			_Action = new FrameItemAdder(_EditingFrame, this, t);
			_Action.OnActionFinished += new BaseAction.ActionFinished(OnActionFinisched);
		}

		/// <summary>
		/// Erzeugt eine neue Aktion welche ein neuen Andockpunkt an einen noch zu wählennden Eltemt hinzufügt.
		/// </summary>
		public void AddDockPoint()
		{
			_Action = new FrameDockPointAdder(_EditingFrame, this, _DockPoints);
			_Action.OnActionFinished += new BaseAction.ActionFinished(OnActionFinisched);
		}

		/// <summary>
		/// Verbindet zwei Dockpunkte miteinander
		/// </summary>
		public void ConnectDockPoint()
		{
			// With the secondary action cleared, the dock point editor cannot take mouse events
			// while connecting. OnActionFinisched restores it.
			_Action = null;
			_SecondaryAction = null;
			_Action = new FrameDockPointConnector(_EditingFrame, this, _DockPoints, _DockConnectionPen);
			_Action.OnActionFinished += new BaseAction.ActionFinished(OnActionFinisched);
		}

		/// <summary>
		/// Erzeugt eine neue Aktion zur Bearbeitung aller Dockpunkte eines Elementes.
		/// </summary>
		public void EditDockPoints()
		{
			_Action = new FrameDockPointEditor(_EditingFrame, this, _DockPoints);
			_Action.OnActionFinished += new BaseAction.ActionFinished(OnActionFinisched);
		}

		/// <summary>
		/// Wird aufgerugen sobald eine Aktion beendet ist
		/// </summary>
		private void OnActionFinisched()
		{
			// Both actions return to the standard ones. Any tool started through a public method
			// ends here.
			_Action.ActionFinished();
			_Action = _StandartAction;
			_SecondaryAction = _StandartSecoundAction;
			this.Invalidate();
		}

		/// <summary>
		/// Löst den Event aus das sich Daten im Hauptframe bzw. Editing frame geändert haben.
		/// </summary>
		public void FireFrameChangedEvent()
		{
			if (OnFrameDataChanged != null)
			{
				OnFrameDataChanged();
			}
		}

		private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			if (ShapeFrames != null)
			{
				foreach (Frame f in _ShapeFrames)
				{
					if (f != _EditingFrame)
					{
						f.DrawAllways(g);
					}
				}
				// The overlay is painted after the other frames and before the editing frame, so
				// only the others appear faded.
				g.FillRectangle(_ShapesOverrideBrush, new Rectangle(0, 0, this.Width, this.Height));
			}

			if (_EditingFrame != null)
			{
				_EditingFrame.DrawAllways(g);
			}

			if (_Action != null)
			{
				_Action.DrawAction(g);
			}

			if (_SecondaryAction != null)
			{
				_SecondaryAction.DrawAction(g);
			}

			// Dock points are drawn last so they stay visible above frames and actions.
			DrawDockabPoints(g);
		}

		/// <summary>
		/// Zeichnet die Dockpunkte und verbindet diese mit ihrern Verbindungspunkten.
		/// </summary>
		/// <param name="g"></param>
		private void DrawDockabPoints(Graphics g)
		{
			// The smoothing mode is saved and restored so only the dock circles and lines are
			// antialiased.
			SmoothingMode smo = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.HighQuality;
			for (int i = 0; i < _DockPoints.Count; i++)
			{
				// Draws a 12 px circle centred on the point. A point at (50,30) gives a rectangle
				// from (44,24) to (56,36).
				g.DrawEllipse(_DockPointPen, new RectangleF((float)_DockPoints[i].Location.X - 6, _DockPoints[i].Location.Y - 6, 12, 12));
				for (int n = 0; n < _DockPoints[i].Connection.Count; n++)
				{
					g.DrawLine(_DockConnectionPen, _DockPoints[i].Location, _DockPoints[i].Connection[n].Location);
				}
			}
			g.SmoothingMode= smo;
		}

		/// <summary>
		/// Der Haupt Frame der aktuell Bearbeitet wird.
		/// </summary>
		public Frame EditingFrame
		{
			set
			{
				_EditingFrame = value;
				// Assigning a frame replaces the current tool with a new selector without calling
				// ActionFinished on the old one.
				_StandartAction = _Action = new FrameItemSelector(_EditingFrame, this);
				this.Invalidate();
			}
			get
			{
				return _EditingFrame;
			}
		}

		/// <summary>
		/// Alle zu zeichnenden Frames
		/// </summary>
		public List<Frame> ShapeFrames
		{
			set
			{
				_ShapeFrames = value;
				this.Invalidate();
			}
			get
			{
				return _ShapeFrames;
			}
		}

		#region MouseAktionen

		private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// ap is true when the secondary action consumed the event. The primary action then
			// does not see it.
			bool ap = false;
			if (_SecondaryAction != null)
			{
				ap = _SecondaryAction.OnMouseMove(sender, e);
			}

			if (_Action != null && !ap)
			{
				_Action.OnMouseMove(sender, e);
			}
		}

		private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool ap = false;
			if (_SecondaryAction != null)
			{
				ap = _SecondaryAction.OnMouseDown(sender, e);
			}

			if (_Action != null && !ap)
			{
				_Action.OnMouseDown(sender, e);
			}
		}

		private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool ap = false;
			if (_SecondaryAction != null)
			{
				ap = _SecondaryAction.OnMouseUp(sender, e);
			}

			if (_Action != null && !ap)
			{
				_Action.OnMouseUp(sender, e);
			}
		}

		private void OnKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Escape sets _Action to null rather than the standard action. No primary tool is
			// active until a new one is started or EditingFrame is set.
			if (e.KeyCode == Keys.Escape && _Action != null)
			{
				_Action.ActionFinished();
				_Action = null;
				this.Invalidate();
			}

			// Unlike mouse events, keys go to both actions.
			if (_Action != null)
			{
				_Action.OnKeyUp(e);
			}

			if (_SecondaryAction != null)
			{
				_SecondaryAction.OnKeyUp(e);
			}
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (_Action != null)
			{
				_Action.OnKeyDown(e);
			}

			if (_SecondaryAction != null)
			{
				_SecondaryAction.OnKeyDown(e);
			}
		}
		#endregion

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CostumItemEditorDisigner
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.DoubleBuffered = true;
			this.Name = "CostumItemEditorDisigner";
			this.Size = new System.Drawing.Size(182, 152);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
