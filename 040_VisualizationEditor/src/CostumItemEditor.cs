using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Visualization;
using static VisualizationEditor.CostumItemDisigner;

namespace VisualizationEditor
{
    /// <summary>
    /// Creates or edits a custom element: its frames are drawn in tracks (each track with its own
    /// draw condition), the items of the open frame are placed in the designer, and dock points
    /// (where pipes dock, and which of them lead flow on) are set on top.
    /// </summary>
    public class CostumItemEditor : Form
    {
        private CostumItemDisigner _Data;
        private CostumItemEditorProperties _Properties;
        private CostumItemEditorDisigner _Disigner;
        private Panel _TrackPanel;
        private TrackControlManager _Tracks;
        private FlowLayoutPanel _Tools;
        private Button OkButt;
        private Button CancelButt;

        public CostumItemEditor()
        {
            _Data = new CostumItemDisigner();
            _Data.Tracks.Add(NewTrack());
            InitializeComponent();
            _Properties.ItemSize = new Size(100, 100);
            _Properties.ItemName = "Custom element";
            RefreshTracks();
        }

        private static CostumItemDisignerTrack NewTrack()
        {
            CostumItemDisignerTrack t = new CostumItemDisignerTrack();
            t._Frame.Add(new Frame());
            return t;
        }

        public string ItemName
        {
            get { return _Properties.ItemName; }
            set { _Properties.ItemName = value; }
        }

        /// <summary>
        /// Get builds the element from the tracks and dock points; set takes an element apart
        /// into them (one track for each draw condition).
        /// </summary>
        public CustomElement CreatedElement
        {
            get
            {
                CustomElement c = new CustomElement();
                c.Size = _Properties.ItemSize;
                c.FrameSelector.FPS = _Properties.FPS;
                List<CustomElement.AvaibleFrameItem> Items = new List<CustomElement.AvaibleFrameItem>();
                Dictionary<BaseFrameItem, CustomElement.AvaibleFrameItem> ByItem = new Dictionary<BaseFrameItem, CustomElement.AvaibleFrameItem>();
                // A track without a condition draws its items always, as the condition dialog's empty list does.
                DrawCondition Always = new DrawCondition();
                Always.Conditions.Add(new DrawCondition.ConditionConjuntion(new DrawCondition.Condition()));
                foreach (CostumItemDisignerTrack t in _Data.Tracks)
                {
                    for (int f = 0; f < t._Frame.Count; f++)
                    {
                        foreach (BaseFrameItem Item in t._Frame[f].Items)
                        {
                            CustomElement.AvaibleFrameItem ai;
                            if (!ByItem.TryGetValue(Item, out ai))
                            {
                                ai = new CustomElement.AvaibleFrameItem();
                                ai.Item = Item;
                                Item.DrawCondition = t._Condition ?? Always;
                                ByItem[Item] = ai;
                                Items.Add(ai);
                            }
                            ai.ShownOnFrame.Add(f);
                        }
                    }
                }
                c.ItemList = Items;
                c.CreateFrameData();
                foreach (DockPoint d in _Data.DockPoints)
                {
                    CustomElement.ConnectionGrid.ConnectionGridItem gi = c.ConnectionGridData.AddStation(d.Location);
                    d.Tag = gi;
                    if (d.PointTyp == DockPoint.Typ.Input)
                        c.PumpInputStations.Add(gi.Station);
                    else if (d.PointTyp == DockPoint.Typ.Output)
                        c.PumpOutputStations.Add(gi.Station);
                }
                foreach (DockPoint d in _Data.DockPoints)
                    foreach (DockPoint To in d.Connection)
                        c.ConnectionGridData.AddConnection((CustomElement.ConnectionGrid.ConnectionGridItem)d.Tag, ((CustomElement.ConnectionGrid.ConnectionGridItem)To.Tag).Station);
                c.CreateDockData();
                return c;
            }
            set
            {
                _Properties.ItemSize = Size.Round(value.Size);
                _Properties.FPS = value.FrameSelector.FPS;
                _Data.Tracks.Clear();
                Dictionary<string, CostumItemDisignerTrack> ByCondition = new Dictionary<string, CostumItemDisignerTrack>();
                foreach (CustomElement.AvaibleFrameItem ai in value.ItemList)
                {
                    string Key = ai.Item.DrawCondition == null ? "" : ai.Item.DrawCondition.ToString();
                    CostumItemDisignerTrack t;
                    if (!ByCondition.TryGetValue(Key, out t))
                    {
                        ByCondition[Key] = t = new CostumItemDisignerTrack();
                        t._Condition = ai.Item.DrawCondition;
                        _Data.Tracks.Add(t);
                    }
                    foreach (int f in ai.ShownOnFrame)
                    {
                        while (t._Frame.Count <= f)
                            t._Frame.Add(new Frame());
                        t._Frame[f].Items.Add(ai.Item);
                    }
                }
                if (_Data.Tracks.Count == 0)
                    _Data.Tracks.Add(NewTrack());
                _Data.DockPoints.Clear();
                Dictionary<PipeDockingStation, DockPoint> ByStation = new Dictionary<PipeDockingStation, DockPoint>();
                foreach (CustomElement.ConnectionGrid.ConnectionGridItem gi in value.ConnectionGridData.ConnectionItems)
                {
                    if (gi.Station == null)
                        continue;
                    DockPoint d = new DockPoint();
                    d.Location = gi.Station.Location;
                    d.PointTyp = value.PumpInputStations.Contains(gi.Station) ? DockPoint.Typ.Input : value.PumpOutputStations.Contains(gi.Station) ? DockPoint.Typ.Output : DockPoint.Typ.Connection;
                    ByStation[gi.Station] = d;
                    _Data.DockPoints.Add(d);
                }
                foreach (CustomElement.ConnectionGrid.ConnectionGridItem gi in value.ConnectionGridData.ConnectionItems)
                    if (gi.Station != null)
                        foreach (PipeDockingStation s in gi.OutputStations)
                            if (s != null && ByStation.ContainsKey(s))
                                ByStation[gi.Station].Connection.Add(ByStation[s]);
                RefreshTracks();
            }
        }

        private void RefreshTracks()
        {
            _Tracks = new TrackControlManager(_Data, _TrackPanel, _Disigner);
            _Tracks.Bounds = new Rectangle(0, 0, _TrackPanel.Width, _Tracks.NessesaryHeight);
            _Disigner.ShapeFrames = _Data.Tracks[0]._Frame;
            _Disigner.EditingFrame = _Data.Tracks[0]._Frame[0];
            _TrackPanel.Invalidate();
        }

        private void AddTool(string Text, EventHandler Click)
        {
            Button b = new Button();
            b.Size = new Size(95, 23);
            b.Text = Text;
            b.Click += Click;
            _Tools.Controls.Add(b);
        }

        private void InitializeComponent()
        {
            _Properties = new CostumItemEditorProperties();
            _Disigner = new CostumItemEditorDisigner(_Data.DockPoints);
            _TrackPanel = new DoubleBufferedPanel();
            _Tools = new FlowLayoutPanel();
            OkButt = new Button();
            CancelButt = new Button();
            SuspendLayout();
            _Properties.Location = new Point(5, 5);
            _Properties.OnItemSizeChanged += delegate(Size s) { _Disigner.Size = s; _TrackPanel.Invalidate(); };
            _Tools.Location = new Point(5, 130);
            _Tools.Size = new Size(205, 110);
            AddTool("Text", delegate { _Disigner.AddItem(typeof(TextFrameItem)); });
            AddTool("Editable text", delegate { _Disigner.AddItem(typeof(EditableTextFrameItem)); });
            AddTool("Value text", delegate { _Disigner.AddItem(typeof(DockableTextFrameItem)); });
            AddTool("Picture", delegate { _Disigner.AddItem(typeof(PictureFrameItem)); });
            AddTool("Dock point", delegate { _Disigner.AddDockPoint(); });
            AddTool("Connect points", delegate { _Disigner.ConnectDockPoint(); });
            AddTool("New track", delegate { _Data.Tracks.Add(NewTrack()); RefreshTracks(); });
            _Disigner.Location = new Point(220, 10);
            _Disigner.OnFrameDataChanged += delegate { _TrackPanel.Invalidate(); };
            _TrackPanel.Location = new Point(5, 250);
            _TrackPanel.Size = new Size(690, 200);
            _TrackPanel.AutoScroll = true;
            _TrackPanel.BackColor = Color.White;
            _TrackPanel.BorderStyle = BorderStyle.FixedSingle;
            _TrackPanel.Paint += delegate(object s, PaintEventArgs e) { _Tracks.Draw(e.Graphics); };
            _TrackPanel.MouseDown += delegate(object s, MouseEventArgs e) { _Tracks.OnMouseDown(s, e); };
            _TrackPanel.MouseMove += delegate(object s, MouseEventArgs e) { _Tracks.OnMouseMove(s, e); };
            _TrackPanel.MouseUp += delegate(object s, MouseEventArgs e) { _Tracks.OnMouseUp(s, e); _Disigner.Invalidate(); };
            OkButt.Location = new Point(540, 460);
            OkButt.Size = new Size(75, 25);
            OkButt.Text = "OK";
            OkButt.DialogResult = DialogResult.OK;
            CancelButt.Location = new Point(620, 460);
            CancelButt.Size = new Size(75, 25);
            CancelButt.Text = "Cancel";
            CancelButt.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(700, 495);
            Controls.AddRange(new Control[] { _Properties, _Tools, _Disigner, _TrackPanel, OkButt, CancelButt });
            CancelButton = CancelButt;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Custom element";
            ResumeLayout(false);
        }

        private class DoubleBufferedPanel : Panel
        {
            public DoubleBufferedPanel()
            {
                DoubleBuffered = true;
            }
        }
    }
}
