using System;
using System.Drawing;
using System.Windows.Forms;
using Visualization;


namespace VisualizationEditor
{
    /// <summary>
    /// Lets the user drag out a rectangle on the frame's control and adds a new item of the chosen
    /// type with those bounds, then ends the action.
    /// </summary>
    public class FrameItemAdder:BaseFrameDisignerAction
    {
        /// <summary>
        /// Drag rectangle anchored at the press point; its size goes negative when the mouse moves
        /// left of or above that point.
        /// </summary>
        RectangleF _MouseSelecetion;
        Pen _DotPen;
        Type _TypeToAdd;
        public FrameItemAdder(Frame f, CostumItemEditorDisigner Owner, Type ItemToAdd) : base(f,Owner)
        {
            _ConnectedControl.Cursor = Cursors.Cross;
            _MouseSelecetion = RectangleF.Empty;
            _DotPen = new Pen(Color.Black, 1);
            _DotPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            _TypeToAdd = ItemToAdd;
        }

        public override void DrawAction(Graphics g)
        {
            base.DrawAction(g);
            
            DrawSelection(g);
        }
        public override bool OnMouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(sender, e);
            _MouseSelecetion = new RectangleF(e.Location, new SizeF(0, 0));
            _ConnectedControl.Invalidate();
            return true;
        }

        public override bool OnMouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(sender, e);
            // An item is only added if a press has started a selection since the last release.
            if (_MouseSelecetion != RectangleF.Empty)
            {
                OnAdd();
                FireFinishAction();
            }
            // Clearing the selection stops DrawSelection from drawing the dotted outline.
            _MouseSelecetion = RectangleF.Empty;
            _ConnectedControl.Invalidate();
            return true;
        }
        void OnAdd()
        {
            try
            {
                // The type must have a parameterless constructor and derive from BaseFrameItem, or
                // this line throws and nothing is added.
                BaseFrameItem BF = (BaseFrameItem)Activator.CreateInstance(_TypeToAdd);
                BF.Bounds = NormalizeRect(_MouseSelecetion);
                // A side of 4 or less becomes 20. For example, a click with no drag gives 0x0,
                // which becomes a 20x20 item at the click point.
                if (BF.Bounds.Width <= 4 || BF.Bounds.Height <= 4)
                    BF.Bounds = new RectangleF(BF.Bounds.X, BF.Bounds.Y, BF.Bounds.Width <= 4 ? 20 : BF.Bounds.Width, BF.Bounds.Height <= 4 ? 20 : BF.Bounds.Height);

                BF.OnUserAddedMe();
                _Frame.Items.Add(BF);
                _ConnectedControl.Invalidate();

            }
            catch (Exception)
            {
            }
        }   

        public override bool OnMouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(sender, e);
            if(e.Button==System.Windows.Forms.MouseButtons.Left)
            {
                // Size is the pointer position minus the anchor, so it can be negative.
                _MouseSelecetion.Size = new SizeF(e.X-_MouseSelecetion.Location.X,e.Y-_MouseSelecetion.Location.Y);
                _ConnectedControl.Invalidate();
            }
            return true;
        }

        void DrawSelection(Graphics g)
        {
            if (_MouseSelecetion != RectangleF.Empty)
            {
                RectangleF r = this.NormalizeRect(_MouseSelecetion);
                g.DrawRectangle(_DotPen, r.X, r.Y, r.Width, r.Height);
            }
        }

        RectangleF NormalizeRect(RectangleF r)
        {
            // Flips negative sizes into a positive rectangle. For example, anchor (50,50) with
            // size (-30,10) gives (20,50,30,10).
            return new RectangleF(r.Width<0?r.Left+r.Width:r.Left,r.Height<0?r.Top+r.Height:r.Top,r.Width<0?-r.Width:r.Width,r.Height<0?-r.Height:r.Height);
        }

        public override void ActionFinished()
        {
            base.ActionFinished();
            // Undoes the cross cursor set in the constructor.
            _ConnectedControl.Cursor = Cursors.Arrow;

        }
    }
}
