using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using System.Windows.Forms;


namespace Amino
{
    //Diese Klasse dient der Kommunikation von and zu einem Gerät.
    //Sie verschickt Kommandos und wertet die Antworten je nach Status aus.
    public class DeviceCommandControler
    {
        public const char ANSWER_START = '>';
        public const char ANSWER_STOP = '<';

        #region Event/Delegate stuff
        public delegate void DeviceOutput(string OutputData);
        public delegate void CommandProgressed(DeviceCommand CommandData);
        public delegate void ClearPortData();


        /// <summary>
        /// Is triggered, when a command has to be sent to the device.
        /// einkapseln:
        /// drüber deklariert: event DeviceOutput _DeviceOutputHandler = null;
        /// hier öffentlich: public event DeviceOutput OnDeviceOutput { - ende der Deklaration
        ///                      add { lock (this) { _DeviceOutputHandler += value; } }   - erledigt das einklinken in die zu verwaltende Inovcationsliste  
        ///                      remove { lock (this) { _DeviceOutputHandler -= value; } }
        ///                      }
        /// </summary>
        private event DeviceOutput _DeviceOutputHandler = null;
        public event DeviceOutput OnDeviceOutput
        {
            add { lock (this) { _DeviceOutputHandler += value; } }
            remove { lock (this) { _DeviceOutputHandler -= value; } }
        }
        //einkapseln 
                
        private event CommandProgressed _CommandProgressedHandler;
        public event CommandProgressed OnCommandProgressed
        {
            add { lock (this) { _CommandProgressedHandler += value; } }
            remove { lock (this) { _CommandProgressedHandler -= value; } }
        }
        //einkapseln

        private event ClearPortData _ClearPortDataHandler;
        public event ClearPortData OnClearPortData
        {
            add { lock (this) { _ClearPortDataHandler += value; } }
            remove { lock (this) { _ClearPortDataHandler -= value; } }
        }

        #endregion

        #region Datamembers

        private String[] _CharactorForAwnser; //liste an Zeichen, die alle in der Geräteantwort enthalten sein müssen
        private int _TimeOutSecounds;
        private Queue<DeviceCommand> _CommandQueue; //eine Liste von Kommandos, die noch nicht versendet wurden
        private DeviceCommand _ProgressingCommand;  //enthält das gerade bearbeitete kommando
        private int _nSecountSinceCommandOutput;
        private System.Timers.Timer _TimeOutTimer;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor, for a DeviceCommandController
        /// </summary>
        /// <param name="NeededAnswerCharacter">An Array of Characters which each Answer of the Device MUST contain. 
        /// If a command gets an answer this message must contain all of the given Charactors in order to end the current Command </param>
        /// <param name="TimeOut">Time in secounds after, which the a command will be timed out if it dont recive a valid anser</param>
        public DeviceCommandControler(String[] NeededAnswerCharacter, int TimeOut)
        {
            _TimeOutSecounds = TimeOut;
            _CharactorForAwnser = NeededAnswerCharacter;
            _CommandQueue = new Queue<DeviceCommand>();
            _ProgressingCommand = null;
            _TimeOutTimer = new System.Timers.Timer(1000);
            _TimeOutTimer.Elapsed += new ElapsedEventHandler(OnTimeOutTimerElapsed);
        }

        //wartet sekunden im thread
        private void OnTimeOutTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Ticks once a second on a thread-pool thread. At the first reach of the limit the
            // first try only returns; one tick later the command is resent with a cleared answer,
            // and after another full timeout period it is reported as TimeOut. With 4 s this gives
            // 5 s to the retry and about 9 s in all.
            _nSecountSinceCommandOutput++;
            if (_nSecountSinceCommandOutput >= _TimeOutSecounds)//wenn erreicht, dann befehl timo ut
            {
                if (_ProgressingCommand != null)
                {
                    if (_ProgressingCommand.Status == DeviceCommand.CommandStatus.FirstTry)
                    {
                        if (_TimeOutSecounds == _nSecountSinceCommandOutput)
                            return;
                        _nSecountSinceCommandOutput = 0;

                        // Stale input is discarded before the resend so the second answer is not
                        // mixed with the first.
                        if (_ClearPortDataHandler != null)
                            _ClearPortDataHandler();//ruft cleanport case up             
                        _ProgressingCommand.Answer = "";
                        _ProgressingCommand.Status = DeviceCommand.CommandStatus.SecoundTry;
                        _DeviceOutputHandler(_ProgressingCommand.Command);//wenn keine antw kommt, dann schickt er nochmal das kommando raus                        
                    }
                    else
                    {
                        _ProgressingCommand.Status = DeviceCommand.CommandStatus.TimeOut;
                        CommandFinished();                        
                    }
                }
            }
        }
        #endregion

        #region Public Functions
        //von aussen aus gerufen, überträgt den befehl in die queue
        public void SendCommand(String Command)
        {
            _CommandQueue.Enqueue(new DeviceCommand(Command));
            DoProgress();
        }

        /// <summary>
        /// Method, for Reciving answers
        /// </summary>
        /// <param name="InputData">CrudeAnswer</param>
        public void DeviceInput(String InputData)
        {
            // Input that arrives while no command is active is dropped.
            if (_ProgressingCommand != null)
            {
                _ProgressingCommand.Answer += InputData;
                if (IsAnswerComplete(_ProgressingCommand.Answer))
                {
                    _ProgressingCommand.Status = DeviceCommand.CommandStatus.OK;
                    CommandFinished();//wenn bestätigung rum, dann nächstes Kommando
                }
            }
        }
        #endregion

        private bool IsAnswerComplete(String a)
        {
            foreach (String s in _CharactorForAwnser)
            {
                if (!a.Contains(s))
                    return false;
            }
            return true;
        }
        
        private void DoProgress()//Kommando
        {
            // This guard stops re-entry when CommandFinished is called from inside a handler of
            // the same call chain. It is a plain flag and not a lock against the timer thread.
            if (m_bDoProcessTrigger)
                return;
            m_bDoProcessTrigger = true;
            try
            {
                while (_ProgressingCommand == null && _CommandQueue.Count > 0)//wenn gerade kein kommando aktiv ist, dann spring mal an
                {
                    if (_CommandQueue.Count > 0)//wenn noch was in queue, dann nachlegen, sonst nix machen
                    {
                        _ProgressingCommand = _CommandQueue.Dequeue();
                        if (_ProgressingCommand != null)
                        {
                            _ProgressingCommand.Status = DeviceCommand.CommandStatus.FirstTry;
                            if (_DeviceOutputHandler != null)
                            {
                                _DeviceOutputHandler(_ProgressingCommand.Command);
                                // The counter is reset and the timer started only after a send
                                // handler exists; without one the command stays active and never
                                // times out.
                                if (_ProgressingCommand != null)
                                {
                                    _nSecountSinceCommandOutput = 0;
                                    _TimeOutTimer.Start();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                if (_ProgressingCommand != null)
                {
                    _nSecountSinceCommandOutput = 0;
                    _TimeOutTimer.Start();
                }
            }

            m_bDoProcessTrigger = false;
        }

        /// <summary>
        /// The timer stops before the handlers run, so a handler that takes long cannot cause a
        /// timeout for a command that already finished. The active command is cleared before the
        /// next one is dequeued.
        /// </summary>
        private void CommandFinished()
        {
            _TimeOutTimer.Stop();
            if (_ProgressingCommand != null)
            {
                if (_CommandProgressedHandler != null)
                    _CommandProgressedHandler(_ProgressingCommand);//an die eventhandler wird gemeldet, das code fertig ist.
                _ProgressingCommand = null;
            }
            DoProgress();
        }

        #region Additional

        //Löscht alle Befehle, die noch nicht verschickt wurden.
        public void CleareQueue()
        {
            _CommandQueue.Clear();
        }
        /// <summary>
        /// Drops the active command without raising CommandProgressed for it.
        /// </summary>
        public void StopCurrentCommand()
        {
            _ProgressingCommand = null;
            _TimeOutTimer.Stop();
            _nSecountSinceCommandOutput = 0;
        }
        #endregion

        public class DeviceCommand
        {
            public enum CommandStatus
            {
                /// <summary>
                /// The enum order does not follow the life cycle: Queued, then FirstTry,
                /// SecoundTry, and finally OK or TimeOut.
                /// </summary>
                Queued,SecoundTry, OK, TimeOut,FirstTry
            }

            #region Data Members

            private String _Command;
            private String _Answer;
            private CommandStatus _Status;

            #endregion
            #region Constructors

            public DeviceCommand(String Command)
            {
                _Command = Command;
                _Answer = "";
                _Status = CommandStatus.Queued;
            }

            #endregion

            #region Public Properties
            public String Command
            {
                get
                {
                    return _Command;
                }
            }
            public String Answer
            {
                get 
                {
                    return _Answer;
                }
                set 
                {
                    _Answer = value;
                }
            }
            public CommandStatus Status
            {
                get
                {
                    return _Status;
                }
                set
                {
                    _Status = value;
                }
            }

            #endregion
        }

        private bool m_bDoProcessTrigger = false;
    }
}
