/*
 * Models a mixing unit with four solvent inlets and one common port, and decides which connections
 * carry flow from the A to D percentages. GetOutputStations maps the common port to every inlet
 * whose channel is above zero, and maps an inlet to the common port only when its channel is above
 * zero. The A to D setters mark when a channel switches between zero and nonzero, since only that
 * changes the flow paths. The D setter raises OnFlowWayChanged if such a switch is pending, so D
 * has to be set last when updating the four values.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Visualization
{
    public class LowPressureGradient : BaseVisualizationElement, DockablePipeStation, FlowControl, GradientValueHandler
    {
        private PipeDockingStation[] _Connections;
        private float _fA;
        private float _fB;
        private float _fC;
        private float _fD;
        private bool _bFLowNeedUpdate;

        //Konstruktor
        public LowPressureGradient() : base()
        {
            Size = new SizeF(ItemPictures.MixingUnit.Width, ItemPictures.MixingUnit.Height);

            // Station layout: 0 and 1 on the left at y 18 and 39, 2 and 3 on the right at y 18 and
            // 39, and 4 at the top centre as the common port.
            _Connections = new PipeDockingStation[5];
            _Connections[0] = new PipeDockingStation(new PointF(5, 18), this);
            _Connections[1] = new PipeDockingStation(new PointF(5, 39), this);
            _Connections[2] = new PipeDockingStation(new PointF(Size.Width-5, 18), this);
            _Connections[3] = new PipeDockingStation(new PointF(Size.Width-5, 39), this); 
            _Connections[4] = new PipeDockingStation(new PointF(Size.Width/2, 10), this); 

            _fA = 0;
            _fB = 0;
            _fC = 0;
            _fD = 0;
        }

        //Zeichen-Routinen
        public override void ElementDrawings(Graphics g)
        {
            g.DrawImage(ItemPictures.MixingUnit, new Rectangle(0,0, ItemPictures.MixingUnit.Width, ItemPictures.MixingUnit.Height));           
        }
         
        //IDockablePipeStation-Funktionen
        public PipeDockingStation[] PipeDockingStations
        {
            get { return _Connections; }
            set { _Connections = value; }
        }
        public List<PipeDockingStation> GetOutputStations(PipeDockingStation InputStation)
        {
            List<PipeDockingStation> x = new List<PipeDockingStation>();

            // The channel-to-station mapping is not in index order: A uses 0, B uses 1, C uses 3
            // and D uses 2. Example: A = 60 and C = 40 gives stations 0 and 3.
            if (InputStation == _Connections[4])
            {
                if (_fA > 0) x.Add(_Connections[0]);
                if (_fB > 0) x.Add(_Connections[1]);
                if (_fC > 0) x.Add(_Connections[3]);
                if (_fD > 0) x.Add(_Connections[2]);
            }
            else if (InputStation == _Connections[0] && _fA > 0f ||
                     InputStation == _Connections[1] && _fB > 0f ||
                     InputStation == _Connections[2] && _fD > 0f ||
                     InputStation == _Connections[3] && _fC > 0f)
                x.Add(_Connections[4]);

            // A station that belongs to no channel path, or whose channel is 0, yields an empty
            // list, never null.
            return x;
        }
        /// <summary>
        /// Nothing happens inside the unit when flow starts or stops on a station.
        /// </summary>
        public void StartInnerFlowOn(PipeDockingStation InputStation) { }
        public void StopInnterFlowOn(PipeDockingStation InputStation) { }

        //Memberfunktionen (speziell)
        public event FlowWayChanged OnFlowWayChanged;
        private void ThrowFlowControlEvent()
        {
            if (OnFlowWayChanged != null)
                OnFlowWayChanged();
            // The flag is cleared after the event, so the next zero crossing raises it again.
            _bFLowNeedUpdate = false;
        }
        public float A
        {
            get { return _fA; }
            set 
            {
                if (_fA != value)
                {
                    // Only a change across zero counts: 20 to 30 leaves the flag alone, while 20
                    // to 0 or 0 to 5 sets it.
                    if (_fA == 0 && value != 0 || _fA != 0 && value == 0)
                        _bFLowNeedUpdate = true;
                }
                _fA = value; 
            }
        }
        public float B
        {
            get { return _fB; }
            set
            {
                if (_fB != value)
                {
                    if (_fB == 0 && value != 0 || _fB != 0 && value == 0)
                        _bFLowNeedUpdate = true;
                }
                _fB = value; 
            }
        }
        public float C
        {
            get { return _fC; }
            set 
            {
                if (_fC != value)
                {
                    if (_fC == 0 && value != 0 || _fC != 0 && value == 0)
                        _bFLowNeedUpdate = true;
                }
                _fC = value;
            }
        }
        public float D
        {
            get { return _fD; }
            set 
            {
                if (_fD != value)
                {
                    if (_fD == 0 && value != 0 || _fD != 0 && value == 0)
                        _bFLowNeedUpdate = true;
                }
                _fD = value;
                // The flag may have been set earlier by A, B or C; it is acted on only here.
                if (_bFLowNeedUpdate)
                    ThrowFlowControlEvent();
            }
        }

    }
}
