using System.Collections.Generic;
using System.Windows.Forms;

namespace ZedGraph {
    /// <summary>
    /// What ZedGraphControl.EnableCostumEvents switches on. The control's mouse is handed to the
    /// editing curves in its pane (PeakWindowAdder, TransformationHelper,
    /// IntegrationParameterValueEditor, BaseLineEditor), and a plain left press on a pane that
    /// holds one is theirs rather than the start of a zoom. Axes whose IsZoomable or IsPanable is
    /// false keep their scale when the control zooms or pans.
    /// </summary>
    internal class CostumEvents {
        private readonly ZedGraphControl _Control;
        private readonly Dictionary<Axis, double[]> _FixedScales = new Dictionary<Axis, double[]>();

        internal CostumEvents(ZedGraphControl control) {
            _Control = control;
            _Control.MouseDownEvent += OnMouseDown;
            _Control.MouseMoveEvent += OnMouseMove;
            _Control.MouseUpEvent += OnMouseUp;
            _Control.ZoomEvent += OnZoom;
        }

        internal void Detach() {
            _Control.MouseDownEvent -= OnMouseDown;
            _Control.MouseMoveEvent -= OnMouseMove;
            _Control.MouseUpEvent -= OnMouseUp;
            _Control.ZoomEvent -= OnZoom;
        }

        private bool OnMouseDown(ZedGraphControl sender, MouseEventArgs e) {
            GraphPane pane = sender.GraphPane;
            bool bEditor = false;
            KeepFixedScales(pane);
            foreach (CurveItem curve in pane.CurveList.ToArray()) {
                if (curve is PeakWindowAdder)
                    ((PeakWindowAdder)curve).SetMouse(e, pane);
                else if (curve is IntegrationParameterValueEditor)
                    ((IntegrationParameterValueEditor)curve).MouseDown(e, pane);
                else if (curve is BaseLineEditor)
                    ((BaseLineEditor)curve).MouseDown(e);
                else if (!(curve is TransformationHelper))
                    continue;
                bEditor = true;
            }
            if (bEditor)
                sender.Invalidate();
            return bEditor && e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.None;
        }

        private bool OnMouseMove(ZedGraphControl sender, MouseEventArgs e) {
            GraphPane pane = sender.GraphPane;
            bool bEditor = false;
            foreach (CurveItem curve in pane.CurveList.ToArray()) {
                if (curve is PeakWindowAdder)
                    ((PeakWindowAdder)curve).SetMouse(e, pane);
                else if (curve is TransformationHelper)
                    ((TransformationHelper)curve).SetMouse(e, pane);
                else if (curve is IntegrationParameterValueEditor)
                    ((IntegrationParameterValueEditor)curve).SetMouse(e, pane);
                else if (curve is BaseLineEditor)
                    ((BaseLineEditor)curve).SetCurrentLocation(curve.GetXAxis(pane).Scale.ReverseTransform(e.X), e);
                else
                    continue;
                bEditor = true;
            }
            if (bEditor)
                sender.Invalidate();
            // The control pans after this handler, by the move since the last one; the fixed axes
            // are set back before each step.
            if (sender.IsPanning)
                RestoreFixedScales(true);
            else
                KeepFixedScales(pane);
            return false;
        }

        private bool OnMouseUp(ZedGraphControl sender, MouseEventArgs e) {
            GraphPane pane = sender.GraphPane;
            bool bEditor = false;
            foreach (CurveItem curve in pane.CurveList.ToArray()) {
                if (curve is PeakWindowAdder)
                    ((PeakWindowAdder)curve).SetMouseUp(e, pane);
                else if (curve is TransformationHelper)
                    ((TransformationHelper)curve).SetMouseUp(e, pane);
                else if (curve is IntegrationParameterValueEditor)
                    ((IntegrationParameterValueEditor)curve).MouseUp(e, pane);
                else if (curve is BaseLineEditor)
                    ((BaseLineEditor)curve).MouseUp(e);
                else
                    continue;
                bEditor = true;
            }
            if (bEditor)
                sender.Invalidate();
            return false;
        }

        private void OnZoom(ZedGraphControl sender, ZoomState oldState, ZoomState newState) {
            RestoreFixedScales(newState.Type == ZoomState.StateType.Pan);
            sender.Invalidate();
        }

        private void KeepFixedScales(GraphPane pane) {
            _FixedScales.Clear();
            List<Axis> axes = new List<Axis>();
            axes.Add(pane.XAxis);
            axes.Add(pane.X2Axis);
            axes.AddRange(pane.YAxisList.ToArray());
            axes.AddRange(pane.Y2AxisList.ToArray());
            foreach (Axis axis in axes) {
                if (!axis.IsZoomable || !axis.IsPanable)
                    _FixedScales[axis] = new double[] { axis.Scale.Min, axis.Scale.Max };
            }
        }

        private void RestoreFixedScales(bool bPan) {
            foreach (KeyValuePair<Axis, double[]> fixedScale in _FixedScales) {
                if (bPan ? !fixedScale.Key.IsPanable : !fixedScale.Key.IsZoomable) {
                    fixedScale.Key.Scale.Min = fixedScale.Value[0];
                    fixedScale.Key.Scale.Max = fixedScale.Value[1];
                }
            }
        }
    }
}
