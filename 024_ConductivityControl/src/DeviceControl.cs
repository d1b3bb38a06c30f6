/*
 * Drives the device one command at a time, over either a serial port or the native library
 * wrapper. Raw traffic is reported through OnCommunication and each finished command through
 * OnCommanProcessed. The action methods frame a command as "@" + mnemonic + optional argument +
 * "!" and queue it; ProcessCommandQueue sends the next one only while no command is current. Reply
 * text accumulates on the current command until it contains "!", then IntepreteCommand accepts it,
 * resends once or gives up. A polling timer ends commands whose reply never arrives, which is how
 * every command ends if Connect was never called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Threading;
using System.Timers;

namespace ConductivityControl
{
    class DeviceControl
    {
        #region Commands

        public const string _SetRange = "SRNG";    // Set
        public const string _GetRange = "GRNG";

        public const string _SetTemperature = "STMP";
        public const string _GetTemperature = "GTMP";   

        public const string _SetAutozero = "EXAZ";

        public const string _SetReverse = "SRVS";
        public const string _GetReverse = "GRVS";      // Get

        #endregion


        #region EventCommunication
        /// <summary>
        /// Receives raw text: each outgoing command prefixed with a newline and followed by a
        /// space, each received fragment, and " ...TimeOut".
        /// </summary>
        public delegate void Communication(DeviceControl ctrl, string Data);
        /// <summary>
        /// Raised once per command when it ends as Processed, SecondError or TimeOut.
        /// </summary>
        public delegate void CommanProcessed(DeviceControl ctrl, S3315Command cmd); 
        #endregion
       

        #region Interface Defenition
        public event Communication OnCommunication;
        public event CommanProcessed OnCommanProcessed;
        #endregion

        #region Private Members
        private SerialPort _Port;
        /// <summary>
        /// The command awaiting a reply; null lets the queue start the next one.
        /// </summary>
        private S3315Command _CurrentCommand;
        /// <summary>
        /// Time of the latest transmission, reset on every resend, against which the 3000 ms reply
        /// limit is measured.
        /// </summary>
        private DateTime _SendTime;
        private Queue<S3315Command> _CommandQueue;
        private System.Timers.Timer _TimeOutTimer;
        private SelfControllingMultComDll _DLL;
        #endregion

        #region Constructor
        public DeviceControl()
        {
            _Port = null;

            _CommandQueue = new Queue<S3315Command>();
            _CurrentCommand = null;

            // The timer only polls every 500 ms; the limit itself is 3000 ms, so a timeout is
            // noticed roughly 3000 to 3500 ms after sending. It keeps firing until stopped.
            _TimeOutTimer = new System.Timers.Timer(500.0);
            _TimeOutTimer.Elapsed += new ElapsedEventHandler(OnTimeOutTimerEllapsed);

        }
        #endregion

        #region Private Clases
        void OnTimeOutTimerEllapsed(object sender, ElapsedEventArgs e)
        {
            if (_CurrentCommand != null)
            {
                // Acts only when the current command has waited more than 3000 ms since its last
                // send.
                if(DateTime.Now.Subtract(_SendTime).TotalMilliseconds > 3000)
                {
                    FireCommunicationEvent(this, " ...TimeOut");

                    // A timeout on the first try resends once; a timeout on the second try gives
                    // up, as does a timeout on the resend that follows a bad reply (FirstError).
                    if (_CurrentCommand.CommandStatus == S3315Command.Status.FirstTry)
                    {
                        // Restarting the clock gives the resend its own full 3000 ms; the timer
                        // stays running.
                        _SendTime = DateTime.Now;
                        _CurrentCommand.CommandStatus = S3315Command.Status.SecoundTry;
                        SendCommandToDevice(_CurrentCommand);
                    }
                    else if (_CurrentCommand.CommandStatus == S3315Command.Status.SecoundTry || _CurrentCommand.CommandStatus == S3315Command.Status.FirstError)
                    {
                        _TimeOutTimer.Stop();
                        _CurrentCommand.CommandStatus = S3315Command.Status.TimeOut;
                        FireCommandProcessed(this, _CurrentCommand);
                        _CurrentCommand = null;
                        ProcessCommandQueue();
                    }
                }
            }
        }
        #endregion

        #region PortHandling

        public void Connect(string dll)
        {
            _DLL = new SelfControllingMultComDll(dll);
            _DLL.OnCommandAnswer += new Action<string>(_DLL_OnCommandAnswer);
        }

        public void Connect(int nPort)
        {
            // Opens "COM" plus the number, e.g. 3 gives "COM3", at 9600 baud, 8 data bits, no
            // parity and one stop bit; Open throws if the port cannot be opened.
            _Port = new SerialPort("COM" + nPort.ToString(), 9600, Parity.None, 8, StopBits.One);
            _Port.DataReceived += new SerialDataReceivedEventHandler(OnRS323DataIncomming);
            _Port.Open();
            // Also hands the port and the same receive handler to
            // ChrPlug.SerialPortReader.StartOnMono, with a predicate that is true while a command
            // awaits its reply.
            ChrPlug.SerialPortReader.StartOnMono(_Port, OnRS323DataIncomming, () => _CurrentCommand != null);
        }

        public void Disconnect()
        {
            if (_DLL != null)
            {
                _DLL.Close();
            }

            if (_Port != null)
            {
                _Port.Close();
                _Port = null;
            }
        }

        #endregion

        #region SendCommand
        private void SendCommand(string Command)
        {
            _CommandQueue.Enqueue(new S3315Command(Command));
            ProcessCommandQueue();
        }

        private void SendCommand(string Command, string Tag)
        {
            _CommandQueue.Enqueue(new S3315Command(Command, Tag));
            ProcessCommandQueue();
        }
        #endregion

        #region Work command queue
        /// <summary>
        /// The command is marked FirstTry, the send time is stamped and the timer is started before
        /// writing, so a reply that never comes is caught by the timer.
        /// </summary>
        private void ProcessCommandQueue()
        {
            if (_CurrentCommand == null && _CommandQueue.Count > 0)
            {
                _CurrentCommand = _CommandQueue.Dequeue();
                _CurrentCommand.CommandStatus = S3315Command.Status.FirstTry;
                _SendTime = DateTime.Now;
                _TimeOutTimer.Start();
                SendCommandToDevice(_CurrentCommand);
            }
        }

        /// <summary>
        /// The serial port takes precedence when both transports exist; a closed port writes
        /// nothing and leaves the command to time out. Answer is cleared before every send so a
        /// resend starts from an empty reply.
        /// </summary>
        private void SendCommandToDevice(S3315Command c)
        {
            if (_Port != null)
            {
                if (_Port.IsOpen)
                {
                    c.Answer = "";
                    FireCommunicationEvent(this, "\n" + c.Command + " ");
                    _Port.Write(c.Command);
                }
            }
            else if (_DLL != null)
            {
                c.Answer = "";
                FireCommunicationEvent(this, "\n" + c.Command + " ");
                _DLL.SendStringOnPort(c.Command);
            }
            
        }
        #endregion

        #region Receive answer from device
    
        private void OnRS323DataIncomming(object sender, SerialDataReceivedEventArgs e)
        {
            // Bytes arriving while no command is current are not read here and stay in the port's
            // buffer.
            if (_CurrentCommand != null)
            {   
                
                // Receive
                string data = _Port.ReadExisting();

                if (data != null)
                {
                    FireCommunicationEvent(this, data);
                }

                // A reply may come in several fragments, so fragments are accumulated until
                // IntepreteCommand sees the terminating "!".
                _CurrentCommand.Answer += data;

                IntepreteCommand();
            }
        }

        private void _DLL_OnCommandAnswer(string obj)
        {
            string data = obj;
            if (_CurrentCommand != null)
            {

                // Receive

                if (data != null)
                {
                    FireCommunicationEvent(this, data);
                }

                _CurrentCommand.Answer += data;

                IntepreteCommand();
            }
        }

        #endregion  

        #region IntepreteCommands
        private void IntepreteCommand()
        {
            // A reply is complete once it contains "!". It counts as good if it contains "OK" or
            // has a digit right after its first "@", e.g. "@35!".
            if (_CurrentCommand != null && _CurrentCommand.Answer.Contains("!"))
            {
                _TimeOutTimer.Stop();
                if (!_CurrentCommand.Answer.Contains("OK") && !_CurrentCommand.AnswerContainsValue)
                {
                    // Only the first send gets a retry after a bad reply: it is marked FirstError,
                    // resent after 250 ms with a fresh timer, and stays current so the next reply
                    // is judged again. A bad reply after any resend, including one that followed a
                    // timeout, ends as SecondError.
                    if (_CurrentCommand.CommandStatus == S3315Command.Status.FirstTry)
                    {
                        _CurrentCommand.CommandStatus = S3315Command.Status.FirstError;
                        Thread.Sleep(250);
                        _SendTime = DateTime.Now;
                        _TimeOutTimer.Start();
                        SendCommandToDevice(_CurrentCommand);
                    }
                    else
                    {
                        _CurrentCommand.CommandStatus = S3315Command.Status.SecondError;
                    }
                }
                else
                {
                    _CurrentCommand.CommandStatus = S3315Command.Status.Processed;
                }

                // FirstError is not final here, so a retried command remains current. Otherwise
                // the command is reported and cleared, and this thread waits 250 ms before the
                // next queued command is sent.
                if (_CurrentCommand.CommandStatus == S3315Command.Status.Processed || _CurrentCommand.CommandStatus == S3315Command.Status.SecondError)
                {
                    FireCommandProcessed(this, _CurrentCommand);
                    _CurrentCommand = null;
                    Thread.Sleep(250);
                        
                        ProcessCommandQueue();
                }
            }
        }
        #endregion

        #region Action commands

        public void SetAutoseto(bool bOn)
        {
            SendCommand("@EXAZ " + ((bOn) ? "1" : "0") + "!");
        }

        public void SetReverse(bool bOn)
        {
            SendCommand("@SRVS " + ((bOn) ? "1" : "0") + "!");
        }

        /// <summary>
        /// The caller's string travels as the command's Tag and comes back, with the reply, on the
        /// command passed to OnCommanProcessed.
        /// </summary>
        public void GetReverse(string SetValue)
        {
            SendCommand("@GRVS!", SetValue);
        }

        public void SetTemperature(int nTemp)
        {
            SendCommand("@STMP " + nTemp.ToString() + "!");
        }

        public void GetTemperature(string SetValue)
        {
            SendCommand("@GTMP!",SetValue);
        }

        public void SetRange(int nRange)
        {
            SendCommand("@SRNG " + nRange.ToString() + "!");
        }

        public void GetRange(string SetValue)
        {
            SendCommand("@GRNG!",SetValue);
        }

        #endregion

        #region EventFire

        protected void FireCommunicationEvent(DeviceControl ctrl, string Data)
        {
            if (OnCommunication != null)
            {
                this.OnCommunication(ctrl, Data);
            }
        }

        protected void FireCommandProcessed(DeviceControl ctrl, S3315Command cmd)
        {
            if (OnCommanProcessed != null)
            {
                this.OnCommanProcessed(ctrl, cmd);
            }
        }

        #endregion
    }
}
