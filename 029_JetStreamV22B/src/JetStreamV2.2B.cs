using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using OvenControl;

namespace JetStreamV22B
{
    /// <summary>
    /// Oven driver interface for the JetStream V2.2B.
    /// 
    ///  The controller communicates via serial protocol (9600,8,1,NONE) using a proprietary command set with an optional byte parameter.
    ///  
    ///  It uses a command structure:[DLE such as 10H or 16 decimal] | [SOH such as 01H or 1] | [Byte Length] | [Command Value] | [Parameter if any] | [ETX such as 03H or 3]
    ///  and replys with an answer structure:[DLE such as 10H or 16 decimal] | [ACK such as 06H or 6]
    ///  
    /// </summary>
    public class JetStream22B : OvenControl.OvenDriverInterface
    {
        /// <summary>
        /// Internal Timer
        /// </summary>
        private Timer _TemperatureRequestTimer;

        /// <summary>
        /// Hardware Controller Class
        /// </summary>
        private JetStreamController _Controller = null;

        /// <summary>
        /// Internal Flag
        /// </summary>
        private bool _bGetTemperatureInProgress = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public JetStream22B()
        {
            _Controller = null;

            _TemperatureRequestTimer = new Timer();
            _TemperatureRequestTimer.Interval = 1000;//every second
            _TemperatureRequestTimer.Tick += new EventHandler(OnRequestTemperature);
            _TemperatureRequestTimer.Enabled = true;
            _bGetTemperatureInProgress = false;
        }

        /// <summary>
        /// Timer routine. Initiates the temperature request call.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRequestTemperature(object sender, EventArgs e)
        {
            // Polling does nothing until Open has created a controller.
            if (_Controller != null)
            {
                // This flag keeps at most one GetTemperature request queued or in flight. It is
                // cleared only when that request finishes or times out.
                if (!_bGetTemperatureInProgress)
                {
                    _bGetTemperatureInProgress = true;
                    //ask for temperature
                    _Controller.EnqeueCommand(JetStreamController.JetStreamCommand.CommandTyp.GetTemperature, 0);
                }
            }
        }

        /// <summary>
        /// Open the connection. Read parameters from Parameter string.
        /// It only allows one single Open. Any previous connections will be closed.
        /// </summary>
        /// <param name="Parameter"></param>
        public override void Open(string Parameter)
        {
            //get the parameter vlaues
            string param = "";
            // Only the digits of Parameter are kept, so "Port(3)" gives COM3. Digits from anywhere
            // in the string are joined together, so "P1x2" gives COM12.
            foreach (char c in Parameter)
            {
                if (Char.IsDigit(c))
                {
                    param += c.ToString();
                }
            }
            //try to read string
            if (param.Length < 1)
                throw new Exception("Invalid Parameter String. The Parameter Format is \"Port(X)\"");

            //close, if only one connection allowed
            {
                //close first, if already open
                if (_Controller != null)
                    _Controller.Close();
            }
            //create controller
            {
                // Creating the controller opens the port at once and may throw. The logon command
                // is the first one queued.
                _Controller = new JetStreamController(param, this);
                _Controller.OnCommandFinished += new JetStreamController.CommandFinished(OnCommandFinished);
                //send log on command
                _Controller.EnqeueCommand(JetStreamController.JetStreamCommand.CommandTyp.LogIn, 0);
            }
        }

        /// <summary>
        /// Callback for JetStreamController.OnCommandFinished
        /// </summary>
        /// <param name="cmd"></param>
        private void OnCommandFinished(JetStreamController.JetStreamCommand cmd)
        {
            //on login
            if (cmd.Typ == JetStreamController.JetStreamCommand.CommandTyp.LogIn)
            {
                if (cmd.CurrentAnswerStatus == JetStreamController.JetStreamCommand.AnswerStatus.CommandSucceeded)
                {
                    // The poll timer is already enabled in the constructor, so Start does not make
                    // polling wait for a successful logon.
                    _TemperatureRequestTimer.Start();
                }
                //error
                else
                {
                    this.CallDeviceError("JetStream LogOn failed.\n");
                }
            }
            //on get temperature
            else if (cmd.Typ == JetStreamController.JetStreamCommand.CommandTyp.GetTemperature)
            {
                // The flag is cleared even on failure, so a timeout does not stop polling.
                _bGetTemperatureInProgress = false;
                if (cmd.CurrentAnswerStatus == JetStreamController.JetStreamCommand.AnswerStatus.CommandSucceeded)
                    this.CallTemperatureChanged(cmd.Parameter);
            }
        }

        /// <summary>
        /// Close this device driver
        /// </summary>
        public override void Close()
        {
            //stop log-request
            _TemperatureRequestTimer.Stop();

            //write log-off command command
            if (_Controller != null)
                _Controller.EnqeueCommand(JetStreamController.JetStreamCommand.CommandTyp.LogOff, 0);

            //dummy wait for a little while so that the LogOffCommand will be send on the port before closing the stream..
            for (int i = 0; i < 25; i++)
            {
                // The wait loop pumps messages for about 25 ms so the LogOff frame can be written
                // before the port closes. Its reply is not awaited.
                System.Threading.Thread.Sleep(1);
                System.Windows.Forms.Application.DoEvents();
            }

            //close controller
            if (_Controller != null)
                _Controller.Close();
            // The controller's timeout timer is stopped by its Close.
            _Controller = null;
        }

        /// <summary>
        /// Requests a temperarature change, the device will responds with the signal
        /// TemperatureChanged , please see its remarks for a detailed explanation.
        /// </summary>
        /// <param name="fTemp"></param>
        public override void SetTemperature(float fTemp)
        {
            //ignore command, if no device connected
            if (_Controller != null)
            {
                //enqueue commands
                _Controller.EnqeueCommand(JetStreamController.JetStreamCommand.CommandTyp.SetTemperature, (int)fTemp);
            }
        }

        /// <summary>
        /// Return a pointer to the input GUI
        /// </summary>
        /// <returns></returns>
        public override Control GetInput()
        {
            return new DriverGUI();
        }

        /// <summary>
        /// Extract input parameter string
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public override string GetInputParameter(Control c)
        {
            // This assumes c came from GetInput. Any other control makes the cast produce null,
            // and the call then throws NullReferenceException.
            return (c as DriverGUI).GetParameter();
        }

        /// <summary>
        /// Set input parameter string
        /// </summary>
        /// <param name="c"></param>
        /// <param name="Input"></param>
        public override void SetInputParameter(Control c, string Input)
        {
            (c as DriverGUI).SetParameter(Input);
        }

        /// <summary>
        /// DriverName
        /// </summary>
        public override string DriverName
        {
            get { return "JetStream V 2.2B"; }
        }
    }

    /// <summary>
    /// Helperclass for hardware communication with the hardware
    /// </summary>
    class JetStreamController
    {
        #region Member Variables...

        /// <summary>
        /// Serial Port Communication
        /// </summary>
        private SerialPort _Port;

        /// <summary>
        /// Command queue
        /// </summary>
        private Queue<JetStreamCommand> _CommandQueue;
        private JetStreamCommand _ProcessingCommand;

        /// <summary>
        /// Oven Driver interface
        /// </summary>
        private OvenControl.OvenDriverInterface _DriverInterface;

        /// <summary>
        /// Timeout timer
        /// </summary>
        private Timer _TimeOutTimer;
        private bool _bErrorDisplayed;
        private int _nTimeOutCommands;

        /// <summary>
        /// UI thread context that serial data handling is posted to
        /// </summary>
        private System.Threading.SynchronizationContext _SyncContext;
        private int _nOwnerThreadId;

        #endregion

        /// <summary>
        /// Constructor, opens the serial port
        /// </summary>
        /// <param name="Port"></param>
        /// <param name="DriverInterface"></param>
        public JetStreamController(string Port, OvenControl.OvenDriverInterface DriverInterface)
        {
            _DriverInterface = DriverInterface;
            _CommandQueue = new Queue<JetStreamCommand>();
            _ProcessingCommand = null;
            _SyncContext = System.Threading.SynchronizationContext.Current;
            _nOwnerThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;


            //create serial port
            _Port = new SerialPort("COM" + Port, 9600, Parity.None, 8, StopBits.One);
            _Port.DataReceived += new SerialDataReceivedEventHandler(OnSerialDataAavilable);
            // Open throws if the COM port is missing or already in use, and the exception reaches
            // the caller of JetStream22B.Open.
            _Port.Open();
            ChrPlug.SerialPortReader.StartOnMono(_Port, OnSerialDataAavilable, () => _ProcessingCommand != null);

            //create time-out timer
            _TimeOutTimer = new Timer();
            _TimeOutTimer.Interval = 5000;
            _TimeOutTimer.Tick += new EventHandler(OnTimeOut);
            _TimeOutTimer.Enabled = true;
            _bErrorDisplayed = false;
            _nTimeOutCommands = 0;
        }

        /// <summary>
        /// Time-out routine
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimeOut(object sender, EventArgs e)
        {
            try
            {
                if (_ProcessingCommand != null)
                {
                    //mark as time-out
                    _ProcessingCommand.Status = JetStreamCommand.CommandStatus.TimeOut;
                    //invoke callback
                    if (OnCommandFinished != null)
                        OnCommandFinished(_ProcessingCommand);

                    //error handling
                    {
                        // Only the first timeout in a row is reported, which avoids a flood of
                        // error messages while the unit does not answer.
                        if (!_bErrorDisplayed)
                        {
                            _DriverInterface.CallDeviceError("Timeout on: " + _ProcessingCommand.Typ.ToString());
                            _bErrorDisplayed = true;
                        }

                        _nTimeOutCommands++;
                        // After 12 timeouts in a row, about 60 s at the 5 s interval, the unit is
                        // reported as disconnected. The check is an exact match, so this message
                        // appears only once until some answer resets the count.
                        if (_nTimeOutCommands == 12)
                            _DriverInterface.CallDeviceError("JetStream Oven disconnected...");
                    }

                    //next command
                    _ProcessingCommand = null;
                    // After a timeout the command is dropped and the queue moves on. A late reply
                    // will then be added to the next command's input.
                    ProcessCommand();
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Close
        /// </summary>
        public void Close()
        {
            _TimeOutTimer.Stop();
            _TimeOutTimer.Dispose();
            if (_Port != null)
                _Port.Close();
        }

        #region Command Handling
        /// <summary>
        /// Serial data received, parses the answer of the current command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSerialDataAavilable(object sender, SerialDataReceivedEventArgs e)
        {
            if (_SyncContext != null && System.Threading.Thread.CurrentThread.ManagedThreadId != _nOwnerThreadId)
            {
                _SyncContext.Post(delegate { OnSerialDataAavilable(sender, e); }, null);
                return;
            }
            if (!_Port.IsOpen)
                return;
            if (_ProcessingCommand != null)
            {
                // DataReceived may deliver a reply in several pieces, so the input is collected
                // until ParseCommand recognises a complete answer. The handling is posted to the
                // thread that created the controller.
                _ProcessingCommand.CommanInput += _Port.ReadExisting();

                //succeeded
                if (_ProcessingCommand.ParseCommand(_DriverInterface))
                {
                    _TimeOutTimer.Stop();
                    try
                    {
                        _ProcessingCommand.Status = JetStreamCommand.CommandStatus.Answered;
                        // Status is set to Answered and then at once to AnswerConfirmed. Only the
                        // last value is visible to the callback.
                        _ProcessingCommand.Status = JetStreamCommand.CommandStatus.AnswerConfirmed;
                        //invoke callback
                        if (OnCommandFinished != null)
                            OnCommandFinished(_ProcessingCommand);
                    }
                    catch (Exception)
                    { }

                    //unmark error
                    _bErrorDisplayed = false;
                    // Any complete answer resets the timeout count and allows the next timeout
                    // message to be shown again.
                    _nTimeOutCommands = 0;

                    // The slot must be cleared before ProcessCommand is called, otherwise the next
                    // queued command would never be sent.
                    _ProcessingCommand = null;
                    try
                    {
                        // After a completed answer, the code waits 100 ms and throws away any
                        // further bytes. Without this, trailing bytes would be added to the next
                        // command's input.
                        System.Threading.Thread.Sleep(100);
                        // Mono's ReadExisting waits for data when none is there.
                        if (_Port.BytesToRead > 0)
                            _Port.ReadExisting();//clear input
                    }
                    catch (Exception)
                    { }
                    ProcessCommand();
                }
            }
        }

        /// <summary>
        /// Queue a command and set next processing command if available
        /// </summary>
        /// <param name="t"></param>
        /// <param name="nParameter"></param>
        public void EnqeueCommand(JetStreamCommand.CommandTyp t, int nParameter)
        {
            _CommandQueue.Enqueue(JetStreamCommand.BuildCommand(t, nParameter));
            ProcessCommand();
        }

        /// <summary>
        /// Process the top command as next command
        /// </summary>
        private void ProcessCommand()
        {
            // Only one command is in flight at a time. Others wait in the queue until an answer
            // arrives or the command times out.
            if (_ProcessingCommand == null && _CommandQueue.Count > 0)
            {
                //dequeue
                _ProcessingCommand = _CommandQueue.Dequeue();

                //send command
                _ProcessingCommand.Status = JetStreamCommand.CommandStatus.Request;
                // Each frame character is below 0x80, so the port's default encoding writes each
                // one as a single byte.
                _Port.Write(_ProcessingCommand.GetCommandString());

                //start timer
                _TimeOutTimer.Enabled = true;
                // Every command sent restarts the 5 s timeout window.
                _TimeOutTimer.Start();
            }
        }
        #endregion

        #region CommandCallback
        /// <summary>
        /// Callback
        /// </summary>
        /// <param name="cmd"></param>
        public delegate void CommandFinished(JetStreamCommand cmd);
        public event CommandFinished OnCommandFinished;
        #endregion

        #region Command Object
        /// <summary>
        /// JetStreamCommand class
        /// 
        /// Helper class for shafing command interpretation and conversation 
        /// </summary>
        public class JetStreamCommand
        {
            /// <summary>
            /// Enum for commands
            /// </summary>
            public enum CommandTyp : byte
            {
                None = 0,
                LogIn = 1,
                LogOff = 2,
                SetTemperature = 0x10,
                /// <summary>
                /// These values are the command bytes that are sent on the wire.
                /// </summary>
                GetTemperature = 114,
            }

            /// <summary>
            /// Enum for answer status
            /// </summary>
            public enum AnswerStatus
            {
                NoAnswer = 0,
                CommandSucceeded = 1,
                CommandError = 2,
            }

            /// <summary>
            /// Enum for command status
            /// </summary>
            public enum CommandStatus
            {
                NotSend = 0,
                Request = 1,
                Answered = 2,
                AnswerConfirmed = 3,
                TimeOut = 4,
            }

            public enum FunctionCharacter : byte
            {
                DLE = 0x10,
                SOH = 0x01,
                STC = 0x02,
                ETX = 0x03,
                ACK = 0x06,
            }


            /// <summary>
            /// member variables
            /// </summary>
            private CommandTyp _Typ = CommandTyp.None;
            private AnswerStatus _AnswerStatus = AnswerStatus.NoAnswer;
            private CommandStatus _Status = CommandStatus.NotSend;
            private string _CommanInput = "";
            private float _fParameter = 0;

            /// <summary>
            /// Constructor
            /// </summary>
            public JetStreamCommand()
            {
                _Typ = CommandTyp.None;
                _Status = CommandStatus.NotSend;
                _AnswerStatus = AnswerStatus.NoAnswer;
                _CommanInput = "";
                _fParameter = 0;
            }

            /// <summary>
            /// Command string from DLE, SOH, length, command, parameter, ETX
            /// </summary>
            /// <returns></returns>
            public string GetCommandString()
            {
                // For CommandTyp.None the result is null and no frame is built.
                string strCmd = null;
                if (_Typ != CommandTyp.None)
                {
                    strCmd = "";
                    //leading DLE, SOH
                    strCmd += (char)FunctionCharacter.DLE;
                    strCmd += (char)FunctionCharacter.SOH;
                    //cmd
                    switch (_Typ)
                    {
                        case CommandTyp.LogIn:
                            strCmd += (char)(1);
                            strCmd += (char)(_Typ);
                            break;
                        case CommandTyp.SetTemperature:
                            // The length byte counts the command byte plus its parameter bytes.
                            // SetTemperature carries one parameter, which makes 2; the other
                            // commands carry none and use 1.
                            strCmd += (char)(2);
                            strCmd += (char)(_Typ);
                            // The parameter is cut to a single byte, so values outside 0..255
                            // wrap. For example 300 is sent as 44, and negative values wrap as
                            // well.
                            strCmd += (char)(byte)(_fParameter);
                            break;
                        case CommandTyp.GetTemperature:
                            strCmd += (char)(1);
                            strCmd += (char)(_Typ);
                            break;
                        case CommandTyp.LogOff:
                            strCmd += (char)(1);
                            strCmd += (char)(_Typ);
                            break;
                    }
                    //trailing ETX
                    strCmd += (char)FunctionCharacter.ETX;
                }

                return strCmd;
            }

            /// <summary>
            /// Returns a command acknowledge with DLE, ACK
            /// </summary>
            /// <returns></returns>
            public string GetAcknowledge()
            {
                string strCmd = "";
                strCmd += (char)FunctionCharacter.DLE;
                strCmd += (char)FunctionCharacter.ACK;
                return strCmd;
            }

            /// <summary>
            /// Parses the _CommandInput for the answer,
            /// values are stored in the member variables,
            /// call CurrentAnswerStatus to check the result.
            /// </summary>
            public bool ParseCommand(OvenControl.OvenDriverInterface df)
            {
                // An answer counts as complete once an ETX or an ACK shows up anywhere in the
                // collected input. The answer is not checked against the command that was sent.
                if (_CommanInput.Contains("" + (char)FunctionCharacter.ETX) ||
                    _CommanInput.Contains("" + (char)FunctionCharacter.ACK))
                {
                    //on login
                    if (_Typ == CommandTyp.LogIn)
                    {
                        try
                        {

                            // A logon counts as succeeded only if the input holds three 0x01
                            // characters in a row. Any other complete answer is treated as a logon
                            // error.
                            if (_CommanInput.Contains("" + (char)0x01 + (char)0x01 + (char)0x01))
                                _AnswerStatus = AnswerStatus.CommandSucceeded;
                            else
                                _AnswerStatus = AnswerStatus.CommandError;
                        }
                        catch (Exception)
                        { _AnswerStatus = AnswerStatus.CommandError; }

                        //error
                        if (_AnswerStatus != AnswerStatus.CommandSucceeded)
                        {
                            try
                            {
                                df.CallDeviceError("Error, the unit was not in the Standby-Modus");
                                MessageBox.Show("JetStream Error, the unit was not in Standby-Mode.", "JetStream Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("JetStream Error, the unit was not in Standby-Mode.", "JetStream Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    //on temperature request
                    else if (_Typ == CommandTyp.SetTemperature)
                        _AnswerStatus = AnswerStatus.CommandSucceeded;
                    else if (_Typ == CommandTyp.GetTemperature)
                    {
                        try
                        {
                            // The reading is index 4 as whole degrees plus index 5 as tenths, so
                            // chars 25 and 7 give 25.7. These offsets assume a full answer has
                            // arrived; a shorter buffer throws, the exception is swallowed and the
                            // status stays NoAnswer, but true is still returned below.
                            _fParameter = ((float)_CommanInput[4]) + (((float)_CommanInput[5])) / 10;
                            _AnswerStatus = AnswerStatus.CommandSucceeded;
                        }
                        catch (Exception)
                        { }
                    }
                    // Returning true ends the command whatever the answer status is. The caller
                    // then stops the timeout timer and moves on to the next queued command.
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Create command
            /// </summary>
            /// <param name="t"></param>
            /// <param name="nParameter"></param>
            /// <returns></returns>
            public static JetStreamCommand BuildCommand(CommandTyp t, int nParameter)
            {
                JetStreamCommand Cmd = new JetStreamCommand();
                Cmd._fParameter = nParameter;
                Cmd._Typ = t;
                return Cmd;
            }


            public float Parameter { get { return _fParameter; } }
            public CommandTyp Typ { get { return _Typ; } }
            public AnswerStatus CurrentAnswerStatus { get { return _AnswerStatus; } }
            public string CommanInput { get { return _CommanInput; } set { _CommanInput = value; } }
            public CommandStatus Status { get { return _Status; } set { _Status = value; } }

        } //end class


        #endregion
    }
}
