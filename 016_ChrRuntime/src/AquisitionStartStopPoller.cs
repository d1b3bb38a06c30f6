using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Timers;

namespace ChrRuntime
{
    /// <summary>
    /// Polls the start contact of the acquisition board and raises start and stop events.
    /// </summary>
    public class AquisitionStartStopPoller
    {
        private bool WasStarted;
        private bool GotZero;
        private bool ExternalStop;
        private Timer Poller;
        private List<MainForm.ChannelDisplayInfo> ChannelList;

        /// <summary>
        /// Native board call, declared here; polling uses MainForm.check_start instead.
        /// </summary>
        [DllImport("ADPCI7.dll", EntryPoint = "get_start", CharSet = CharSet.Ansi)]
        public static extern short get_start(short sChannel);

        /// <summary>
        /// Polls every 100 ms. With ExternalStop off, polling stops after the first start.
        /// </summary>
        public AquisitionStartStopPoller(List<MainForm.ChannelDisplayInfo> ChannelSet, bool ExternalStop)
        {
            Poller = new Timer(100d);
            Poller.Elapsed += new ElapsedEventHandler(OnCheck);
            this.ExternalStop = ExternalStop;
            ChannelList = ChannelSet;
            GotZero = false;
            WasStarted = false;
        }

        ~AquisitionStartStopPoller()
        {
            Poller.Stop();
            Poller.Dispose();
        }

        public void StartPolling()
        {
            GotZero = false;
            WasStarted = false;
            Poller.Start();
        }

        public void StopPolling()
        {
            Poller.Stop();
        }

        /// <summary>
        /// A start needs a low reading (&lt;= 0) followed by a high one, so a contact held high
        /// fires nothing. With ExternalStop on, the next low-then-high edge raises OnStop instead.
        /// Only the first channel is read. Runs on a timer thread.
        /// </summary>
        private void OnCheck(object sender, EventArgs e)
        {
            if (ChannelList.Count < 1)
                return;

            if (MainForm.check_start((short)ChannelList[0].Channel) <= 0)
            {
                GotZero = true;
                return;
            }

            if (GotZero)
            {
                if (!WasStarted)
                {
                    if (OnStart != null)
                        OnStart(this, new EventArgs());
                    WasStarted = true;
                    if (!ExternalStop)
                        (sender as Timer).Stop();
                }
                else if (ExternalStop)
                {
                    if (OnStop != null)
                        OnStop(this, new EventArgs());
                    WasStarted = false;
                }
            }
            // Cleared so that each event needs a fresh low reading.
            GotZero = false;
        }

        public event Start OnStart;
        public event Stop OnStop;

        public delegate void Start(object sender, EventArgs e);
        public delegate void Stop(object sender, EventArgs e);
    }
}
