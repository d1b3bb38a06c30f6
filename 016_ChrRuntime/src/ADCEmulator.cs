/*
 * Simulates a four-channel data source. A Windows Forms timer fires once per slice width and
 * appends one value per channel to bounded queues, and Read drains a channel's queue. Values come
 * from chromatograms loaded by SpoolOnce, played back one point per tick from a shared index, or
 * else from a small random value. The constructor starts the timer, so values accumulate from
 * construction on, and Tick runs on the thread that pumps the form's messages.
 */
#region using directives
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using SolbeVo;
using SolbeVo.Chromatogramm;
#endregion

namespace ChrRuntime
{
    public class ADCEmulator
    {
        /// <summary>
        /// File name that SpoolOnce looks up in the application's startup folder.
        /// </summary>
        public const string _SOOLING_FILE = "Simulation.cfd";
        /// <summary>
        /// One queue per channel, where index 0 is channel 1 for Read; Tick keeps each queue at 127
        /// values at most.
        /// </summary>
        private Queue<float>[] _Data;
        /// <summary>
        /// Chromatogram spooled into each channel, or null while that channel plays random values;
        /// Tick clears an entry once its data runs out.
        /// </summary>
        private Chromatogram[] _SpoolingData;
        private int _SliceWidth;
        private Timer _AddToBufferTimer;
        private Random _Rand;
        /// <summary>
        /// Index of the next point to play back, shared by all channels; Tick advances it every
        /// tick and SpoolOnce resets it to 0.
        /// </summary>
        private int _nSpoolPoint;

        public ADCEmulator(int SliceWidth)
        {
            _nSpoolPoint = 0;
            _SliceWidth = SliceWidth;
            _Rand = new Random();
            _Data = new Queue<float>[4];
            _Data[0] = new Queue<float>(128);
            _Data[1] = new Queue<float>(128);
            _Data[2] = new Queue<float>(128);
            _Data[3] = new Queue<float>(128);

            _SpoolingData = new Chromatogram[_Data.Length];

            _AddToBufferTimer = new Timer();
            // The slice width doubles as the timer interval in milliseconds, so one value per
            // channel is produced per slice.
            _AddToBufferTimer.Interval = _SliceWidth;
            _AddToBufferTimer.Tick += new EventHandler(_AddToBufferTimer_Tick);
            Start();
        }

        private void _AddToBufferTimer_Tick(object sender, EventArgs e)
        {
            bool bIsSpoolGotValue;
            // Next(0, 100) gives 0 to 99, and dividing by 1000 gives 0 to 0.099, e.g. 42 becomes
            // 0.042; the same draw is used for every channel in this tick.
            float fRandom = _Rand.Next(0, 100);
            fRandom = fRandom / 1000; // Stelle an Komma setzen

            // Channel i+1 gets the random value divided by i+1, e.g. 0.042 becomes 0.014 on
            // channel 3.
            for (int i = 0; i < _Data.Length; i++)
            {
                // Dropping the oldest value before enqueuing keeps at most 127 values, so unread
                // data older than about 127 slices is lost.
                if (_Data[i].Count >= 127)
                    _Data[i].Dequeue();
                bIsSpoolGotValue = false;
                if (_SpoolingData[i] != null)
                {
                    // Once the spool index passes this chromatogram's last point, the entry is set
                    // to null and the channel falls back to random values from then on.
                    if (_nSpoolPoint < _SpoolingData[i].Data.Length)
                    {
                        _Data[i].Enqueue(_SpoolingData[i].Data[_nSpoolPoint]);
                        bIsSpoolGotValue = true;
                    }
                    else
                        _SpoolingData[i] = null;
                }
                if (!bIsSpoolGotValue) // Wenn kein Spzialfile zur verfügung steht, dann soll da anderst was hin ;)
                    _Data[i].Enqueue(fRandom / (i + 1));
            }
            _nSpoolPoint++;
        }

        /// <summary>
        /// nChannel is 1-based. Queued values are copied oldest first until the queue is empty or
        /// Output is full; the method returns how many were copied, and Remain reports how many
        /// still wait. A channel number above 4 yields 0 and Remain 0.
        /// </summary>
        public int Read(int nChannel, float[] Output, out short Remain)
        {
            int nOutputPoint = 0;
            if ((nChannel - 1) < _Data.Length)
            {
                while ((_Data[nChannel - 1].Count > 0) && (nOutputPoint < Output.Length))
                    Output[nOutputPoint++] = _Data[nChannel - 1].Dequeue();
                Remain = (short)_Data[nChannel - 1].Count;
                return nOutputPoint;
            }
            Remain = 0;
            return 0;
        }

        /// <summary>
        /// Loads each chromatogram listed in the file's history, using the entry's affiliation as
        /// the 1-based channel, and resamples it when its header's slice width differs from the
        /// current one; a failure on one entry skips only that entry.
        /// </summary>
        public void SpoolOnce()
        {
            string sPath = Application.StartupPath + "\\" + _SOOLING_FILE;
            List<FileIOWrapped.cstar_history_entry_wr> cstarlist;
            // Playback restarts from the first point for all channels at once.
            _nSpoolPoint = 0;
            try
            {
                Chromatogram oTempCh;
                if ((cstarlist = FileIOWrapped.History(sPath, FileIOWrapped.CHROMATOGRAMM)) != null)
                {
                    for (int i = 0; i < cstarlist.Count; i++)
                    {
                        try
                        {
                            oTempCh = ChromContainerControl.LoadChromato(sPath, (int)cstarlist[i].unAffiliation);
                            if (oTempCh.Header.slirt != _SliceWidth)
                                Transformation.ConvertSliceWidth(oTempCh, (float)_SliceWidth);
                            if (oTempCh != null)
                                _SpoolingData[cstarlist[i].unAffiliation - 1] = oTempCh;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void Start()
        {
            _AddToBufferTimer.Start();
        }

        public void Stop()
        {
            _AddToBufferTimer.Stop();
        }

        public int SliceWidth
        {
            get
            {
                return _SliceWidth;
            }
            set
            {
                // Setting the property also changes the tick interval, so emulation speeds up or
                // slows down at once.
                _AddToBufferTimer.Interval = _SliceWidth = value;
            }
        }
    }
}
