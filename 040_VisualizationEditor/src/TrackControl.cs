using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Visualization;
using static VisualizationEditor.CostumItemDisigner;

namespace VisualizationEditor
{
    /// <summary>
    /// One track of a custom element, drawn by its owner: a head with its commands (add a frame,
    /// load a series of pictures, set the track's draw condition) and the frames as small
    /// pictures. A click on a frame opens it in the designer.
    /// </summary>
    public class TrackControl
    {
        private const int HeadWidth = 90;
        private const int FrameSpacing = 5;

        private Control _Owner;
        private Rectangle _Bounds;
        private CostumItemDisignerTrack _Track;
        private CostumItemEditorDisigner _Disigner;
        private Rectangle[] _Commands;
        private Font _Font;

        public TrackControl(Control Owner, Rectangle Bounds, CostumItemDisignerTrack Track, CostumItemEditorDisigner Disigner)
        {
            _Owner = Owner;
            _Track = Track;
            _Disigner = Disigner;
            _Font = new Font("Arial", 8);
            DoLayout(Bounds);
        }

        public Rectangle Bounds
        {
            get { return _Bounds; }
        }

        public void DoLayout(Rectangle Bounds)
        {
            _Bounds = Bounds;
            _Commands = new Rectangle[3];
            for (int i = 0; i < 3; i++)
                _Commands[i] = new Rectangle(Bounds.X + 4, Bounds.Y + 16 + i * 17, HeadWidth - 8, 15);
        }

        private Rectangle FrameRectangle(int nFrame)
        {
            int nSize = _Bounds.Height - 6;
            return new Rectangle(_Bounds.X + HeadWidth + nFrame * (nSize + FrameSpacing), _Bounds.Y + 3, nSize, nSize);
        }

        public void Draw(Graphics g)
        {
            string[] Names = { "+ Frame", "Pictures...", "Condition..." };
            g.FillRectangle(Brushes.Gainsboro, _Bounds.X, _Bounds.Y, HeadWidth - 4, _Bounds.Height);
            g.DrawString(_Track._Condition == null ? "Track" : "Track (condition)", _Font, Brushes.Black, _Bounds.X + 3, _Bounds.Y + 2);
            for (int i = 0; i < 3; i++)
            {
                g.FillRectangle(Brushes.White, _Commands[i]);
                g.DrawRectangle(Pens.Gray, _Commands[i]);
                g.DrawString(Names[i], _Font, Brushes.Black, _Commands[i].X + 2, _Commands[i].Y + 1);
            }
            for (int i = 0; i < _Track._Frame.Count; i++)
            {
                Rectangle r = FrameRectangle(i);
                g.FillRectangle(Brushes.White, r);
                GraphicsState State = g.Save();
                g.SetClip(r);
                g.TranslateTransform(r.X, r.Y);
                float fScale = Math.Min((float)r.Width / Math.Max(1, _Disigner.Width), (float)r.Height / Math.Max(1, _Disigner.Height));
                g.ScaleTransform(fScale, fScale);
                _Track._Frame[i].DrawAllways(g);
                g.Restore(State);
                g.DrawRectangle(_Track._Frame[i] == _Disigner.EditingFrame ? Pens.Coral : Pens.Gray, r);
                g.DrawString((i + 1).ToString(), _Font, Brushes.Gray, r.X + 1, r.Bottom - 12);
            }
        }

        public void OnMouseDown(object sender, MouseEventArgs e) { }

        public void OnMouseMove(object sender, MouseEventArgs e) { }

        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            if (_Commands[0].Contains(e.Location))
            {
                _Track._Frame.Add(new Frame());
                Select(_Track._Frame.Count - 1);
            }
            else if (_Commands[1].Contains(e.Location))
            {
                new LoadSpateOfPictureForm(_Track).ShowDialog(_Owner);
            }
            else if (_Commands[2].Contains(e.Location))
            {
                ConditionForm f = new ConditionForm();
                if (_Track._Condition != null)
                    f.Condition = _Track._Condition;
                if (f.ShowDialog(_Owner) == DialogResult.OK)
                    _Track._Condition = f.Condition;
            }
            else
            {
                for (int i = 0; i < _Track._Frame.Count; i++)
                    if (FrameRectangle(i).Contains(e.Location))
                        Select(i);
            }
            _Owner.Invalidate();
        }

        /// <summary>
        /// Opens a frame in the designer; the track's other frames show faded beneath it.
        /// </summary>
        public void Select(int nFrame)
        {
            _Disigner.ShapeFrames = _Track._Frame;
            _Disigner.EditingFrame = _Track._Frame[nFrame];
        }
    }
}
