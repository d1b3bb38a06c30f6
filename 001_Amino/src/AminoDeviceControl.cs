/*
 * Drives an Amino device over a serial port by turning settings and control codes into text
 * commands that start with a "$" prefix and end with "\r". Every command goes through a
 * DeviceCommandControler queue, which sends one command at a time through
 * OnCommandQueuqWantToSend. Received text flows from OnIncommingComData into the queue, which
 * hands back each finished command to OnCommandProgressed. OnCommandProgressed parses status
 * answers into the shared StatusAnswer, reports failed or timed-out commands to the Runtime, and
 * rebroadcasts every finished command. After repeated unreadable status answers, ErrorReprogramm
 * pauses sending, empties the queue and the port, and then sends Stop and Hold again.
 */
using System;
using System.IO.Ports;
using System.Globalization;
using System.Windows.Forms;


namespace Amino
{
    public class AminoDeviceControl
    {       
        /// <summary>
        /// This Delegat is the Method prototype for a StatusChange event.
        /// It is raised after a status answer of the device was parsed; the new status can be read from CurrentStatus.
        /// </summary>
        public delegate void StatusChanged();

        /// <summary>
        /// OnCommandProgressed finds the kind of answer by searching the finished command's text
        /// for one of these prefixes, so each outgoing command must contain exactly one of them.
        /// </summary>
        private const String STATUS = "$STAT";
        private const String COMMAND = "$CMND";
        private const String TEMPERATUR_PROGRAMM = "$PPCO";
        private const String PUMP_PROGRAMM = "$PPPU";
        private const String ANALYTIC_PROGRAMM = "$PPAN";
        private const String LOAD = "$LOAD";
        private const String CLEAR = "$CLRP";
        private const String DEVICECONIG_PROGRAMM = "$PCFG";


        /// <summary>
        /// Is triggered on a StatusChange again sth., to be notified.
        /// </summary>
        private event StatusChanged _StatusChangedHandler;//Wird triggert bei Statuschange
        public event StatusChanged OnStatusChanged
        {
            add { lock (this) { _StatusChangedHandler += value; } }
            remove { lock (this) { _StatusChangedHandler -= value; } }
        }

        private event DeviceCommandControler.CommandProgressed _BroadcastCommandProgressedHandler;
        public event DeviceCommandControler.CommandProgressed OnBroadcastCommandProgressed
        {
            add { lock (this) { _BroadcastCommandProgressedHandler += value; } }
            remove { lock (this) { _BroadcastCommandProgressedHandler -= value; } }
        }

        //Datamembers
        private Runtime _ChrRuntime;
        private SerialPort _ComPort;
        private DeviceCommandControler _CommandQueue;
        private CultureInfo _NumberFormatter;
        /// <summary>
        /// One instance is created once and updated in place by every successful parse, so a
        /// reference taken from CurrentStatus always shows the latest values, including fields that
        /// were changed before a parse failed.
        /// </summary>
        private StatusAnswer _CurrentStatus; //wird regelmässig gecheckt v.aussen
        /// <summary>
        /// Counts consecutive status answers that could not be parsed; a successful parse resets it
        /// to 0.
        /// </summary>
        private int _nIgnoredStatus;
        /// <summary>
        /// Set when ErrorReprogramm starts and cleared only by the next successful status parse, so
        /// a second run of parse failures rethrows instead of reprogramming again.
        /// </summary>
        private bool _bErrorReprogrammed;
        /// <summary>
        /// While true, SendCommand drops every command, not only status requests.
        /// </summary>
        private bool _bStopStatusRequests;

        //Constructor
        /// <summary>
        /// Creates the control for a device, which reports to the given runtime
        /// </summary>
        /// <param name="run">The runtime which receives output and errors</param>
        public AminoDeviceControl(Runtime run)
        {
            _ChrRuntime = run;
            _ComPort = null;
            _CurrentStatus = new StatusAnswer();
            _bStopStatusRequests = false;
            //Number Formatter
            _NumberFormatter = new CultureInfo("en-US");
            // With "." as the decimal separator and no group separator, 1234.5f formatted with
            // "N1" becomes "1234.5" instead of "1,234.5", which keeps each number a single
            // space-free token.
            _NumberFormatter.NumberFormat.NumberDecimalSeparator = ".";
            _NumberFormatter.NumberFormat.NumberGroupSeparator = "";
            _nIgnoredStatus = 0;
            _bErrorReprogrammed = false;

            //neue klasse für die kommunikation über kommandos, die DeviceCommandControler heisst
            //die geben wir die 3 stop zeichen vorgegeben (die Geräteantwort wird gestoppt) und 4 die timeout zeit tto
            _CommandQueue = new DeviceCommandControler(new string[3] { "<", ">", "*" }, 4);
            _CommandQueue.OnCommandProgressed += new DeviceCommandControler.CommandProgressed(OnCommandProgressed);
            //wenn queue etwas zu senden hat, muss einer OnDeviceOutput hier, das event muss das selbe typ sein wie die eingehenden funktionen
            _CommandQueue.OnDeviceOutput += new DeviceCommandControler.DeviceOutput(OnCommandQueuqWantToSend);
            _CommandQueue.OnClearPortData += new DeviceCommandControler.ClearPortData(_CommandQueue_OnClearPortData);
        }

        /// <summary>
        /// Logs each outgoing command before writing it. An InvalidOperationException from a closed
        /// port is swallowed, which leaves the command waiting until the queue's timeout handles
        /// it.
        /// </summary>
        private void OnCommandQueuqWantToSend(String OutputData)
        {
            try
            {
                _ChrRuntime.DeviceOutputLine(OutputData);
            }
            catch (Exception)
            {
            }

            //mit dieser windows-funktion rausschicken
            try
            {
                _ComPort.Write(OutputData);
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Runs for every finished command, whether answered or timed out, and routes the command
        /// by its prefix. The first matching branch wins, and any exception inside these branches
        /// is reported as an invalid answer.
        /// </summary>
        private void OnCommandProgressed(DeviceCommandControler.DeviceCommand CommandData)//selbe typ wie unten
        {
            if (CommandData == null)
                return;
            try
            {
                if (CommandData.Command.Contains(STATUS))//der Command in dem string STATUS vorkommt
                {
                    try
                    {
                        // A throw from ParseStatus skips the counter reset and the StatusChanged
                        // event, and goes to the catch below.
                        _CurrentStatus.ParseStatus(TrimAnswer(CommandData.Answer));
                        _nIgnoredStatus = 0;
                        _bErrorReprogrammed = false;

                        try
                        {
                            if (_StatusChangedHandler != null)
                                _StatusChangedHandler();
                        }
                        catch (Exception)
                        {
                            
                        }

                    }
                    catch (Exception e)
                    {
                        // While the runtime is initializing, a parse error is not tolerated and
                        // reaches the outer catch, which reports it as an invalid answer.
                        if (_ChrRuntime.Initializing)
                            throw e;

                        // The post-increment compares the old count, so failures 1 to 3 return
                        // silently. That early return also skips the timeout report and the
                        // broadcast. The 4th consecutive failure (3 > 2) starts ErrorReprogramm
                        // once; failures after that rethrow until a parse succeeds.
                        if (_nIgnoredStatus++ > 2)
                            if (!_bErrorReprogrammed)
                                ErrorReprogramm();
                            else
                                throw e;
                        else
                            return;
                    }
                }
                else if (CommandData.Command.Contains(COMMAND))
                {
                    // An empty answer makes CommandCommandSucceeded index at -1 and throw, which
                    // the outer catch reports as an invalid answer.
                    if (!CommandCommandSucceeded(TrimAnswer(CommandData.Answer)))
                        _ChrRuntime.SendDeviceError("Can not execute the Amino Programm. Command: " + CommandData.Command + " failed.");                                             
                }
                else if (CommandData.Command.Contains(TEMPERATUR_PROGRAMM))
                {
                    // The untrimmed answer is checked here, so "OK" counts anywhere in the
                    // collected text.
                    if (!ProgrammTransmitted(CommandData.Answer))
                        _ChrRuntime.SendDeviceError("Temperature Programm can not be transmitted. Command: " + CommandData.Command + " failed.");
                }
                else if (CommandData.Command.Contains(PUMP_PROGRAMM))
                {
                    if (!ProgrammTransmitted(CommandData.Answer))
                        _ChrRuntime.SendDeviceError("Pump Programm can not be transmitted. Command: " + CommandData.Command + " failed.");
                }
                else if (CommandData.Command.Contains(ANALYTIC_PROGRAMM))
                {
                    if (!ProgrammTransmitted(CommandData.Answer))
                        _ChrRuntime.SendDeviceError("Analythic Programm can not be transmitted. Command: " + CommandData.Command + " failed.");
                }
                else if (CommandData.Command.Contains(LOAD))
                {
                    if (!ProgrammTransmitted(CommandData.Answer))
                        _ChrRuntime.SendDeviceError("Programm can not be loaded. Command: " + CommandData.Command + " failed.");
                }
                else if (CommandData.Command.Contains(CLEAR))
                {
                    if (!ProgrammTransmitted(CommandData.Answer))
                        _ChrRuntime.SendDeviceError("Can not clear the Amino Programm, a programm is still running. Command: " + CommandData.Command + " failed.");
                }
                else if (CommandData.Command.Contains(DEVICECONIG_PROGRAMM))
                {
                    if (!ProgrammTransmitted(CommandData.Answer))
                        _ChrRuntime.SendDeviceError("Device Configuration can not be loaded. Command: " + CommandData.Command + " failed.");
                }                
            }
            catch (Exception)
            {
                _ChrRuntime.DeviceOutputLine("...InvalidAnswer\n");
                _ChrRuntime.SendDeviceError("Invalid Answer for: " + CommandData.Answer);
            }
                

                
            // This check runs after the dispatch above, so a timed-out command first goes through
            // its branch with whatever partial answer it collected.
            if (CommandData.Status == DeviceCommandControler.DeviceCommand.CommandStatus.TimeOut)
            {
                _ChrRuntime.DeviceOutputLine("...TimeOut");
                _ChrRuntime.SendDeviceError("Timeout on Command: "+CommandData.Command);
            }
            // Subscribers see every finished command except status answers dropped by the early
            // return above.
            if (_BroadcastCommandProgressedHandler != null)
                _BroadcastCommandProgressedHandler(CommandData);
        }

        /// <summary>
        /// Keeps only the characters after each '&lt;' up to the next '&gt;', joining the pieces if
        /// there are several. For example, "$STAT\r&lt; R 0 &gt;*" gives "R 0".
        /// </summary>
        private string TrimAnswer(string a)
        {
            bool bStart = false;
            string aer = "";
            foreach (char c in a)
            {
                if (c == DeviceCommandControler.ANSWER_START)
                    bStart = false;

                if (bStart)
                    aer +=c;
                if (c == DeviceCommandControler.ANSWER_STOP)
                {                    
                    bStart = true;
                }
            }
            return aer.Trim();
        }
        /// <summary>
        /// Removes every occurrence of any of trimChars anywhere in s, not only at the ends. For
        /// example, "a-b_c" with '-' and '_' gives "abc".
        /// </summary>
        private string TrimString(string s, char[] trimChars)
        {
            bool bInclude;
            string newSstring = "";
            foreach (char a in s)
            {
                bInclude = true;
                foreach(char trimChar in trimChars)
                {
                    if (trimChar == a)
                    {
                        bInclude = false;
                        break;
                    }
                }
                if (bInclude)
                    newSstring += a;
            }
            return newSstring;
        }
        private bool CommandCommandSucceeded(string answer)
        {
            // The answer succeeds only if its last character is '0'.
            if (answer[answer.Length - 1] != '0')
                return false;
            return true;
        }
        private bool ProgrammTransmitted(string answer)
        {
            if (answer.Contains("OK"))
                return true;
            return false;
        }
        public void PrepareForCommunication(int Port)
        {
            try
            {
                // Opens COM<Port> at 9600 baud, 8 data bits, no parity and one stop bit. Any
                // failure here is only shown in a message box, so later writes can fail on an
                // unopened or null port.
                _ComPort = new SerialPort("COM" + Port.ToString(_NumberFormatter), 9600, Parity.None, 8, StopBits.One);
                _ComPort.Open();
                _ComPort.DataReceived += new SerialDataReceivedEventHandler(OnIncommingComData);
                ChrPlug.SerialPortReader.StartOnMono(_ComPort, OnIncommingComData);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Must run with the port open. It stops the current command and empties the queue, then
        /// blocks new commands. It keeps the UI responsive for 2.5 seconds, drops whatever the
        /// device sent meanwhile, and re-enables sending. It then queues Stop, lets the runtime
        /// update the program, and queues Hold.
        /// </summary>
        public void ErrorReprogramm()
        {
                        
            _ChrRuntime.DeviceOutputLine("------- Error Programm ----------\n");
            DateTime dt = DateTime.Now.AddSeconds(2.5);

            _bErrorReprogrammed = true;
            _bStopStatusRequests = true;
            _CommandQueue.StopCurrentCommand();
            _CommandQueue.CleareQueue();
            // Busy-waits while pumping Windows messages, so UI events and handlers keep running
            // during the pause, but any command they try to send is dropped because
            // _bStopStatusRequests is set.
            while (DateTime.Now < dt)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            //Kommunikation aufräumen
            IgnorePortData();
            _ChrRuntime.DeviceOutputLine("------- Communication cleaned up ----------\n");
            // Commands flow again once the line is clean, so the reprogramming below is sent.
            _bStopStatusRequests = false;
            //Pumpe Vorbereiten
            SetProgramm(ProgramControlCode.Stop);
            _ChrRuntime.UpdateProgramm();
            //Gerät Starten 
            SetProgramm(ProgramControlCode.Hold);
            _ChrRuntime.DeviceOutputLine("------- Reprogrammed ----------\n");
        }


        //evtl nicht beachteten input (Serialport.readexisting) löschen
        public void IgnorePortData()
        {
            try
            {
                // Reads and discards all buffered input. The queue also calls this before it
                // resends a command, so stale bytes cannot complete the retry.
                _ComPort.ReadExisting();
            }
            catch (Exception)
            {
            }
        }
        private void _CommandQueue_OnClearPortData()
        {

            IgnorePortData();
        }        
        /// <summary>
        /// Update the Status of the Amino
        /// You will be informed via OnStatusChanged, if sth. hast happend
        /// </summary>
        public void UpdateStatus()
        {
            // The answer arrives asynchronously through OnCommandProgressed, which raises
            // OnStatusChanged after a successful parse.
            SendCommand(STATUS + "\r");
            
        }
        private void SendCommand(String Command)
        {
            if (!_bStopStatusRequests)
                _CommandQueue.SendCommand(Command);
        }

        public void SetProgramm(ProgramControlCode c)
        {
            // Produces, for example, "$CMND R\r" for Run; a code outside the switch sends "$CMND
            // \r".
            string command = COMMAND + " ";
            switch (c)
            {
                case ProgramControlCode.Error:
                    command += "E";
                    break;
                case ProgramControlCode.Hold:
                    command += "H";
                    break;
                case ProgramControlCode.Run:
                    command += "R";
                    break;
                case ProgramControlCode.Stop:
                    command += "S";
                    break;
            }
            SendCommand(command + "\r");            
        }
        public void TransmitTemperaturProgramm(int StartTemperature, float[] Time, int[] Temperatur)
        {
            string a = TEMPERATUR_PROGRAMM + " " + StartTemperature.ToString(_NumberFormatter);
            // The prefix is built before the length check, but nothing is sent when the check
            // throws.
            if (Time.Length != 11 || Temperatur.Length != 11)
                throw new Exception("The parameter length have to be 11");
            for (int i = 0; i < 11; i++)
            {
                // Each pair adds a time with one decimal and a temperature, so the defaults of
                // TemperatureProgram give "$PPCO 56 60.0 56 0.0 56 …", with 11 pairs in total.
                a += " " + Time[i].ToString("N1", _NumberFormatter) + " " + Temperatur[i].ToString(_NumberFormatter);
            }
            a += "\r";
            SendCommand(a);
        }
        public void TransmitPumpProgramm(float Flow, int MinPressure , int MaxPressure)
        {
            // The flow has two decimals, so 0.5f with pressures 0 and 100 gives "$PPPU 0.50 0
            // 100\r".
            string a = PUMP_PROGRAMM + " " + Flow.ToString("N2", _NumberFormatter) + " " + MinPressure.ToString(_NumberFormatter) + " " + MaxPressure.ToString(_NumberFormatter) + "\r";
            SendCommand(a);
        }
        public void TransmitAnalythicProgramm(int RectorTemperature, float ValveOnTime, float ValveOffTime, float AutoZeroTime)
        {
            // With the AnalysisProgram defaults this gives "$PPAN 1 82 60.0 0.0 500.0 1\r"; the
            // two literal 1s are always sent.
            string a = ANALYTIC_PROGRAMM + " " +"1"+" " +RectorTemperature.ToString(_NumberFormatter) + " " + ValveOnTime.ToString("N1", _NumberFormatter) + " " + ValveOffTime.ToString("N1", _NumberFormatter) + " " + AutoZeroTime.ToString("N1", _NumberFormatter)+" 1"+ "\r";
            SendCommand(a);
        }
        public void TransmitDeviceConfiguration(int HighPressureErrorDelay, int LowPressureErrorDelay, int WaveA, int WaveB, int FlowRange)
        {
            // With the ConfigurationProgramm defaults this gives "$PCFG 2 10 570 440 0\r".
            string a = DEVICECONIG_PROGRAMM + " " + HighPressureErrorDelay.ToString(_NumberFormatter) + " " + LowPressureErrorDelay.ToString(_NumberFormatter) + " " +WaveA .ToString(_NumberFormatter)+" "+ WaveB.ToString(_NumberFormatter)+" "+FlowRange.ToString(_NumberFormatter) + "\r";
            SendCommand(a);
        }
        public void LoadProgram()
        {
            String a = LOAD + "\r";
            SendCommand(a);
        }
        public void ClearProgramm()
        {
            String a = CLEAR + "\r";
            SendCommand(a);
        }
        /// <summary>
        /// called when the com port gets incomming data
        /// the incoming data is logged and passed to the command queue
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnIncommingComData(object sender, SerialDataReceivedEventArgs e)
        {
            //9600er bloecke ankomend
            string input = _ComPort.ReadExisting();
            // Text that arrives while no command is in progress is logged here, but the queue
            // drops it.
            _ChrRuntime.DeviceOutputLine(input);

            // The queue adds the text to the current command's answer and finishes the command
            // once all completion strings are present.
            _CommandQueue.DeviceInput(input);
        }

        /// <summary>
        /// Clears all Commands which which have not executed yet
        /// They will not be transmitted to the Amino    
        /// </summary>
        public void ClearCommands()    
        {
            // Only commands still waiting are removed; the command currently in progress keeps
            // waiting for its answer or timeout.
            _CommandQueue.CleareQueue();
        }

        /// <summary>
        /// Close the communication session to the amino
        /// </summary>
        public void Close()
        {
             try
             {
                // Exceptions from closing, including those for a port that was never created, are
                // ignored.
                _ComPort.Close();
            }
             catch(Exception)
            {
            }
        }
        /// <summary>
        /// The current status of the amino
        /// </summary>
        public StatusAnswer CurrentStatus//wird von aussen häufig aufgerufen
        {
            get 
            {
                return _CurrentStatus;
            }
        }


        //Berichtet die Geräteantwort auf das Kommando Status.
        public class StatusAnswer
        {
            private Status _Status;
            private int _nErrorCode;
            private float _fColumnTemperature;
            private float _fReactorTemperature;
            private float _fFlow;
            private float _fPressure;
            private float _fRuntime;

            private CultureInfo _NumberFormatter = new CultureInfo("en-US");

            public StatusAnswer()
            {
                _Status = Status.Unkown;
                _nErrorCode = 0;
                _fColumnTemperature = 0;
                _fReactorTemperature = 0;
                _fFlow = 0;
                _fPressure = 0;
                _fRuntime = 0;
            }

            /// <summary>
            /// Parse the answer of the Amino
            /// </summary>
            /// <param name="StatusAnswer"></param>
            public void ParseStatus(string StatusAnswer)
            {
                // Tokens are counted only when they are non-empty, so repeated spaces do not shift
                // positions. Token 0 is the status letter, 1 the error code, 4 the reactor
                // temperature, 5 the column temperature, 6 the flow, 7 the pressure and 8 the
                // runtime. Tokens 2, 3 and any after 8 are ignored. A token that fails to parse
                // throws, and fields set before it keep their new values.
                int nIgnoreChar = -1;

                foreach(string s in StatusAnswer.Split(' '))//für jedes error, temp usw ..
                {
                    if(s != " " && s !="")
                    {
                        nIgnoreChar ++;

                        switch (nIgnoreChar)
                        {
                            case 0:
                                switch (s)
                                {                                    
                                    case "A":
                                        _Status = Status.Aborted;
                                        break;
                                    case "S":
                                        _Status = Status.Stop;
                                        break;
                                    case "I":
                                        _Status = Status.Idle;
                                        break;
                                    case "H":
                                        _Status = Status.Hold;
                                        break;
                                    case "R":
                                        _Status = Status.Run;
                                        break;
                                    default:
                                        // Any status letter not listed here, including a lowercase
                                        // one, gives Status.Unkown.
                                        _Status = Status.Unkown;
                                        break;
                                }
                                break;
                            case 1: //da gibs nen errorcode als value
                                _nErrorCode = Int32.Parse(s);
                                break;
                            case 4:
                                _fReactorTemperature = float.Parse(s, _NumberFormatter);
                                break;
                            case 5:
                                _fColumnTemperature = float.Parse(s, _NumberFormatter); ;
                                break;
                            case 6:
                                string dummy = s;
                                // A flow sent without a leading zero, such as ".50", becomes
                                // "0.50" before parsing.
                                if (dummy[0] == '.')
                                    dummy = "0" + dummy;
                                _fFlow = float.Parse(dummy, _NumberFormatter); ;
                                break;
                            case 7:
                                _fPressure = float.Parse(s, _NumberFormatter); ;
                                break;
                            case 8:
                                // Leading dots are removed, so "..12.5" parses as 12.5.
                                _fRuntime = float.Parse(s.TrimStart('.'), _NumberFormatter); ;
                                break;
                        }
                    }
                }
            }
            
            public Status CurrentStatus
            {
                get 
                {
                    return _Status;
                }
            }
            public int ErrorCode
            {
                get
                {
                    return _nErrorCode;
                }
            }
            public float ColumnTemperature
            {
                get
                {
                    return _fColumnTemperature;
                }
            }
            public float ReactorTemperature
            {
                get
                {
                    return _fReactorTemperature;
                }
            }
            public float Flow
            {
                get
                {
                    return _fFlow;
                }
            }
            public float Pressure
            {
                get
                {
                    return _fPressure;
                }
            }
            public float Runtime
            {
                get
                {
                    return _fRuntime;
                }
            }

        }

        //dient nur der programmierung
        public enum ProgramControlCode
        {
            /// <summary>
            /// SetProgramm maps these codes to the letters S, R, H and E.
            /// </summary>
            Stop,Run,Hold,Error
        }
        public enum Status
        {
            /// <summary>
            /// ParseStatus maps the letters A, S, I, H and R to the first five values, and anything
            /// else to Unkown.
            /// </summary>
            Aborted,Stop,Idle,Hold,Run,Unkown
        }
    }
}
