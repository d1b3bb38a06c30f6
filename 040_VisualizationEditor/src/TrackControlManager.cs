/*
 * Stacks one TrackControl per track of a CostumItemDisigner down an owner control and passes
 * painting and mouse events on to them. The constructor builds the track list once. Setting Bounds
 * places each track in a 70-pixel row with 5-pixel gaps, and NessesaryHeight reports the height
 * that stack needs. Mouse events reach only the tracks whose bounds contain the cursor point.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace VisualizationEditor
{
    public class TrackControlManager
    {
        const int _TrackHeight = 70;
        const int _TrackMargin = 5;

        private Control _Owner;
        private Rectangle _Bounds;
        private CostumItemDisigner _DisignData;
        private CostumItemEditorDisigner _ReferenceDisigner;

        private List<TrackControl> _TracksControls;
  
        public TrackControlManager(CostumItemDisigner Data, Control Owner, CostumItemEditorDisigner ReferenceDisigner)
        {
            _Owner = Owner;
            _DisignData = Data;
            _ReferenceDisigner = ReferenceDisigner;

            _TracksControls = new List<TrackControl>();
            RefreshTracks();
        }

        private void RefreshTracks()
        {
            for (int i = 0; i < _DisignData.Tracks.Count; i++)
            {
                // Tracks are created with an empty rectangle; their rows are handed to them later
                // by DoLayout when Bounds is assigned.
                _TracksControls.Add(new TrackControl(_Owner, Rectangle.Empty, _DisignData.Tracks[i], _ReferenceDisigner));
            }
        }


        public int NessesaryHeight
        {
            get
            {
                // A top margin plus, for each track, its row and the gap below it. For example, 3
                // tracks need 3*70 + 3*5 + 5 = 230 pixels.
                return (_TracksControls.Count * _TrackHeight) + (_TracksControls.Count * _TrackMargin) + _TrackMargin;
            }
        }

        public Rectangle Bounds
        {
            get
            {
                return _Bounds;
            }
            set
            {
                _Bounds = value;
                // Assigning Bounds immediately recomputes every track's row.
                DoLayout();
            }
        }

        private void DoLayout()
        {
            for (int i = 0; i < _TracksControls.Count; i++)
            {
                // Row i starts at Bounds.Y + i*75 + 5 and spans the full width. With Bounds.Y = 0,
                // track 1 covers y 80 to 150.
                _TracksControls[i].DoLayout(new Rectangle(
                    _Bounds.X,
                    _Bounds.Y + (i * _TrackHeight) + (i * _TrackMargin) + _TrackMargin,
                    _Bounds.Width,
                    _TrackHeight));
            }
        }
        public void Draw(Graphics g)
        {

            for (int i = 0; i < _TracksControls.Count; i++)
            {
                _TracksControls[i].Draw(g);
            }
        }

        #region Events

        public void OnMouseDown(object sender, MouseEventArgs e)
        {
            // A 1x1 rectangle at the cursor is the hit test. Rows never overlap, so at most one
            // track receives the event, and a click in a gap reaches none.
            Rectangle r = new Rectangle(e.X, e.Y, 1, 1);
            foreach( TrackControl t in _TracksControls)
            {
                if( t.Bounds.IntersectsWith(r) )
                {
                    t.OnMouseDown(sender, e);
                }
            }
        }


        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Moves are routed with the same point test as mouse down.
            Rectangle r = new Rectangle(e.X, e.Y, 1, 1);
            foreach (TrackControl t in _TracksControls)
            {
                if (t.Bounds.IntersectsWith(r))
                {
                    t.OnMouseMove(sender, e);
                }
            }
        }

        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Releases are routed with the same point test as mouse down.
            Rectangle r = new Rectangle(e.X, e.Y, 1, 1);
            foreach (TrackControl t in _TracksControls)
            {
                if (t.Bounds.IntersectsWith(r))
                {
                    t.OnMouseUp(sender, e);
                }
            }
        }
        #endregion
    }
}
