using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SolbeVo.ParallelTracks;

namespace ChrRuntime
{
    /// <summary>
    /// The tracks recorded beside the chromatograms: the plug-ins' additional tracks and the pump
    /// pressure. Each acquisition starts them empty; at its end they are saved into the data file
    /// (SolbeVo TrackControler). View lists the recorded tracks.
    /// </summary>
    public class AdditionalTracksControler
    {
        private RuntimePlugInControler _PlugIns;
        private List<Track> _Tracks = new List<Track>();
        private Track _PressureTrack;
        private bool _bRecordPressure;
        private bool _bRunning;
        private DateTime _Start;
        private float _fRuntime;

        /// <summary>The window of the tracks (null when nothing is recorded beside the chromatograms).</summary>
        public AquiForm View;

        /// <summary>Takes the plug-ins whose tracks are recorded.</summary>
        public void AddPlugInTracks(RuntimePlugInControler PlugIns)
        {
            _PlugIns = PlugIns;
        }

        /// <summary>Records the pump pressure as a track (configuration: pump, record pressure).</summary>
        public void RecordPumpPressure()
        {
            _bRecordPressure = true;
        }

        /// <summary>Creates the tracks' window as a child of Owner with its entry in WindowMenu, when there is a track.</summary>
        public void ViewForm(Form Owner, ToolStripMenuItem WindowMenu)
        {
            List<string> Names = new List<string>();
            if (_bRecordPressure)
                Names.Add("Pump pressure");
            if (_PlugIns != null)
                foreach (Track t in _PlugIns.GetAdditionalTracks())
                    Names.Add(t.TrackName);
            if (Names.Count == 0)
                return;
            View = new AquiForm();
            View.MdiParent = Owner;
            View.Text = "Additional tracks: " + string.Join(", ", Names.ToArray());
            ToolStripMenuItem Entry = new ToolStripMenuItem(View.Text);
            Entry.Click += delegate { View.Show(); View.Activate(); };
            WindowMenu.DropDownItems.Add(Entry);
        }

        /// <summary>Starts empty tracks for an acquisition of Runtime minutes.</summary>
        public void StartAcquisition(float Runtime)
        {
            _Tracks.Clear();
            _PressureTrack = null;
            if (_bRecordPressure)
            {
                _PressureTrack = new Track();
                _PressureTrack.TrackTyp = Track.PUMP_PRESSURE_TRACK_ID;
                _PressureTrack.TrackName = "Pump pressure";
                _PressureTrack.TrackDataParameterNames.Add("Pressure");
                _Tracks.Add(_PressureTrack);
            }
            if (_PlugIns != null)
                _Tracks.AddRange(_PlugIns.GetAdditionalTracks());
            _Start = DateTime.Now;
            _fRuntime = Runtime;
            _bRunning = true;
        }

        /// <summary>Adds a pressure reading of the pump at the current run time.</summary>
        public void AddPumpPressurePoint(float Pressure)
        {
            if (!_bRunning || _PressureTrack == null)
                return;
            float t = (float)DateTime.Now.Subtract(_Start).TotalMinutes;
            if (_fRuntime > 0 && t > _fRuntime)
                return;
            BasisTrackData p = new BasisTrackData();
            p.Time = t;
            p.Values = new float[] { Pressure };
            _PressureTrack.Data.Add(p);
        }

        /// <summary>Ends the acquisition's tracks and saves those holding data into the data file.</summary>
        public void StopAcquisition(string DataFile, string Username)
        {
            if (!_bRunning)
                return;
            _bRunning = false;
            TrackControler Controler = new TrackControler();
            foreach (Track t in _Tracks)
                if (t.Data.Count > 0)
                    Controler.TrackList.Add(t);
            if (Controler.TrackList.Count > 0 && DataFile != null)
                Controler.Save(DataFile, Username);
        }
    }
}
