/*
 * Drives one output channel of a native I/O card through set_event and reports each level change
 * to an optional callback with the channel number. ON and OFF are applied at once in the
 * constructor. PULSE drives the channel low, then a one-second timer raises it on its first tick,
 * and on its second tick lowers it and stops itself. A pulse therefore reads OFF at start, ON
 * after about 1 s, and OFF again after about 2 s.
 */
using System;
using System.Runtime.InteropServices;
using System.IO.Ports;
using RALRONEX;
using System.Security.Cryptography;

namespace ChrRuntime.DeviceControl
{
    public class EventControl
    {
        public enum EventStat : int
        {
            ON = 0,
            OFF = 1,
            PULSE = 2
        }
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern void set_event(short nummer, short bSet);
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern uint get_boxstatus();
        public delegate void EventSetCallback(int nEvent, EventStat s);
        EventSetCallback _Callback;
        public EventControl(short channel, EventStat state, EventSetCallback Callback)
        {
            // CanClose must start false so the first timer tick raises the channel instead of
            // ending the pulse.
            CanClose = false;
            _Callback = Callback;
            CurChannel = channel;
            switch (state)
            {
                case EventStat.OFF:
                    set_event(channel, 0);
                    DoCallback(state);
                    break;
                case EventStat.ON:
                    set_event(channel, 1);
                    DoCallback(state);
                    break;
                case EventStat.PULSE:
                    System.Timers.Timer t = new System.Timers.Timer(1000);
                    t.Elapsed += new System.Timers.ElapsedEventHandler(TimerFunc);
                    set_event(channel, 0);
                    DoCallback(EventStat.OFF);
                    t.Start();
                    break;
            }
        }
        private bool CanClose;
        short CurChannel;
        void TimerFunc(object sender, System.EventArgs e)
        {
            if (!CanClose)
            {
                set_event(CurChannel, 1);
                DoCallback(EventStat.ON);
            }
            else
            {
                set_event(CurChannel, 0);
                DoCallback(EventStat.OFF);
                ((System.Timers.Timer)sender).Stop();
            }
            CanClose = true;
        }
        /// <summary>
        /// Exceptions thrown by the callback are swallowed, so a failing handler cannot stop a
        /// state change or the pulse timer.
        /// </summary>
        void DoCallback(EventStat s)
        {
            try
            {
                if (_Callback != null)
                    _Callback(CurChannel, s);
            }
            catch (System.Exception) { }
        }
    }
}
