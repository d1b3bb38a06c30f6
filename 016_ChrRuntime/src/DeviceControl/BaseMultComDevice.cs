/*
 * Sends text commands to addressed pump, autosampler and UV detector units over one line, one
 * command at a time, and parses each '>'-terminated answer before the next command goes out. The
 * public setters build "#<address><body>!" strings and pass them to EnqueueCommand. EnqueueCommand
 * adds them to MessageQueue and starts sending when nothing is in flight. A derived class feeds
 * received text to DataAvailable, which buffers it until '>' and hands it to InterpreteCommand;
 * that method parses the answer according to the in-flight command type, raises an event or error,
 * then dequeues the next command. A one-second timer counts silence after each send; after five
 * ticks, or after an unparseable answer, the command is resent once and then reported as failed.
 * AktuellCommand and AktuellCommandData hold the in-flight command and are shared by the send
 * path, the receive path and the timer callback.
 */
namespace ChrRuntime.DeviceControl
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Threading;
    using System.Timers;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Derived classes supply the port I/O by overriding SendStringOnPort and calling DataAvailable
    /// with received text; queueing, timing and parsing all happen here.
    /// </summary>
    public abstract class BaseMultComDevice:BaseDevice
    {
        /// <summary>
        /// Whole timer ticks since the last send or answer; reset to zero when a '&gt;' arrives or
        /// when a timeout fires.
        /// </summary>
        private UInt32 SecoundsSinceEmitting;
        /// <summary>
        /// Number of one-second ticks without a '&gt;' before the in-flight command counts as timed
        /// out; with the 1000 ms interval that is about five seconds.
        /// </summary>
        private UInt32 TIMEOUT = 5;
        /// <summary>
        /// Type of the command now awaiting an answer, or Idle when none is; Idle is what lets
        /// SendNextCommand dequeue, and InterpreteCommand uses the type to pick the parser.
        /// </summary>
        private CommandTyp AktuellCommand;
        /// <summary>
        /// One queued or in-flight command: its type, the full wire string and how many times it
        /// has been sent.
        /// </summary>
        public class Command
        {
            public CommandTyp Typ;
            public string command;
            /// <summary>
            /// Set to 1 by SendNextCommand on the first send and raised to 2 by RetryCommand, which
            /// refuses once the count exceeds 1, so a command goes out at most twice.
            /// </summary>
            public int nSendCount;
            public Command(CommandTyp typ, string comnd)
            {
                Typ = typ;
                command = comnd;
                nSendCount = 0;
            }
        }
        /// <summary>
        /// The in-flight command, kept so RetryCommand can resend the same string; null when idle
        /// or after a final failure.
        /// </summary>
        private Command AktuellCommandData;
        /// <summary>
        /// Created in the constructor but only started by SendString after a send, and stopped when
        /// '&gt;' arrives or on timeout; a System.Timers.Timer raises Elapsed on a thread-pool
        /// thread, so OnTimeOutTick can run alongside DataAvailable.
        /// </summary>
        private System.Timers.Timer TimeOutTimer;
        /// <summary>
        /// Receive buffer for one answer; more than 1024 characters before a '&gt;' makes
        /// DataAvailable report InkommingCommandToLong.
        /// </summary>
        private char[] InkommingChars;
        /// <summary>
        /// Next free index in InkommingChars, which is also the count of buffered characters.
        /// </summary>
        private int InkommenArrayPos;
        /// <summary>
        /// Set while FilterCommandProgression rebuilds the queue, so that a second call waits or
        /// gives up.
        /// </summary>
        private Boolean bFilterCommandBusyFlag;
        /// <summary>
        /// Set while EnqueueCommand is adding, so that FilterCommandProgression waits before it
        /// swaps the queue.
        /// </summary>
        private Boolean bIsEnqueuing;

        public BaseMultComDevice()
            : base()
        {
            try
            {
                MessageQueue = new Queue<Command>();
                InkommingChars = new char[1024];
                InkommenArrayPos = 0;
                TimeOutTimer = new System.Timers.Timer();
                // The timer is not started here; each send in SendString starts it, so no ticks
                // are counted until the first command goes out.
                TimeOutTimer.Interval = 1000; TimeOutTimer.Elapsed += new ElapsedEventHandler(OnTimeOutTick);
                AktuellCommand = CommandTyp.Idle; ;
                AktuellCommandData = null;
                SecoundsSinceEmitting = 0;
                bFilterCommandBusyFlag = false;
                bIsEnqueuing = false;
            }
            catch (Exception e)
            {
                // On failure the device is marked as not working before the exception is rethrown,
                // so EnqueueCommand ignores later calls.
                bIsWorking = false;
                throw e;
            }
        }

        /// <summary>
        /// FIFO of commands waiting to be sent, locked by the send, count and filter paths; the
        /// in-flight command is no longer in it, having been dequeued.
        /// </summary>
        private Queue<Command> MessageQueue;
        /// <summary>
        /// Appends a command and sends it at once if nothing is in flight; otherwise it waits until
        /// the current command is answered or fails. Nothing is queued while the inherited
        /// bIsWorking flag is false.
        /// </summary>
        public void EnqueueCommand(string command, CommandTyp typ)
        {
            if (bIsWorking)
            {
                bIsEnqueuing = true;
                try
                {
                    Queue<Command> oldQueue;
                    try
                    {
                        lock (MessageQueue)
                        {
                            MessageQueue.Enqueue(new Command(typ, command));
                        }
                    }
                    catch (ArgumentException)
                    {
                        try
                        {
                            // After an ArgumentException from the locked enqueue, waits 111 ms and
                            // tries once more, this time without the lock.
                            Thread.Sleep(111);
                            MessageQueue.Enqueue(new Command(typ, command));
                        }
                        catch (Exception)
                        {
                            // If the second attempt also fails, the queue is replaced by a new one
                            // holding only this command, and the state is set to Idle so that the
                            // command is sent below; the commands that were waiting are dropped.
                            oldQueue = MessageQueue;
                            MessageQueue = new Queue<Command>();
                            MessageQueue.Enqueue(new Command(typ, command));
                            AktuellCommand = CommandTyp.Idle;
                            try
                            {
                                oldQueue.Clear();
                            }
                            catch (Exception)
                            {
                            }
                            System.GC.Collect();
                        }
                    }
                }
                finally
                {
                    bIsEnqueuing = false;
                }

                bIsEnqueuing = false;
                // A send starts here only when idle; while a command is in flight, the answer path
                // or the timeout path calls SendNextCommand later.
                if (AktuellCommand == CommandTyp.Idle)
                {
                    SendNextCommand();
                }
            }
        }

        /// <summary>
        /// Runs once per second while the timer is on. Example: a command is sent at t=0 and
        /// nothing comes back; at the fifth tick the counter resets, the timer stops and
        /// RetryCommand resends, which restarts the timer. After a second five-second silence
        /// RetryCommand refuses, so a TimeOut error is reported and the queue moves on.
        /// </summary>
        private void OnTimeOutTick(System.Object sender, EventArgs e)
        {
            SecoundsSinceEmitting++;
            if (SecoundsSinceEmitting >= TIMEOUT)
            {
                SecoundsSinceEmitting = 0;
                // Stopped before the retry because SendString starts it again for the resend.
                TimeOutTimer.Stop();
                if (!RetryCommand())
                {
                    SendError(AktuellCommand, ErrorCode.TimeOut);
                    // Drops partial text from the silent device so that it cannot be prepended to
                    // the next answer.
                    CleanInkommingBuffer();
                    AktuellCommand = CommandTyp.Idle;
                    AktuellCommandData = null;
                    SendNextCommand();
                }
            }
        }

        /// <summary>
        /// Resends the in-flight command if it has been sent no more than once, and returns true;
        /// returns false when nothing is in flight or both sends are used up, which callers treat
        /// as a final failure.
        /// </summary>
        private bool RetryCommand()
        {
            if (AktuellCommandData != null && AktuellCommandData.nSendCount <= 1)
            {
                AktuellCommandData.nSendCount++;
                // Keeps AktuellCommand in step with the resent command so its answer goes to the
                // matching parser.
                AktuellCommand = AktuellCommandData.Typ;
                SendIsSeningEvent(AktuellCommandData.Typ, AktuellCommandData.command);
                SendString(AktuellCommandData.command);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Dequeues and sends the oldest command only when the queue is non-empty and nothing is in
        /// flight, so nothing is sent while another command awaits its answer. It is called after
        /// each enqueue, after each parsed answer and after each final failure.
        /// </summary>
        private void SendNextCommand()
        {
            lock (MessageQueue)
            {
                if (MessageQueue.Count > 0 && AktuellCommand == CommandTyp.Idle)
                {
                    AktuellCommandData = MessageQueue.Dequeue();
                    // The first send counts as 1, which leaves RetryCommand exactly one resend.
                    AktuellCommandData.nSendCount++;
                    AktuellCommand = AktuellCommandData.Typ;
                    // Listeners are told what is about to go out before it is written.
                    SendIsSeningEvent(AktuellCommandData.Typ, AktuellCommandData.command);
                    SendString(AktuellCommandData.command);
                }
            }
        }

        /// <summary>
        /// Writes through the derived class's port and starts the timeout clock only when an answer
        /// is expected, that is when AktuellCommand is not Idle; nothing is written while
        /// bIsWorking is false.
        /// </summary>
        private void SendString(String output)
        {
            try
            {
                if (bIsWorking)
                {
                    SendStringOnPort(output);
                    if (AktuellCommand != CommandTyp.Idle)
                    {
                        TimeOutTimer.Start();
                    }
                }
            }
            catch (Exception)
            {
                // A write failure marks the device as not working, which makes EnqueueCommand and
                // later sends do nothing, and reports CanNotSend without a command type.
                bIsWorking = false;
                SendError(null, ErrorCode.CanNotSend);
            }
        }

        /// <summary>
        /// Empty here; derived classes override it to write the string to their port.
        /// </summary>
        protected virtual void SendStringOnPort(String output)
        {
        }

        /// <summary>
        /// Returns the text between the first '(' and the next ')'; for example
        /// "STATUS(READY)WAVE(254)" gives "READY". With no '(' it returns an empty string, and with
        /// '(' but no ')' it returns everything after the '('. Callers pass a regex match that
        /// starts at a keyword, so the first parenthesis holds that keyword's value.
        /// </summary>
        private String GetCommandValue(String commandvalue)
        {
            StringBuilder value = new StringBuilder();
            Boolean bRecord = false;
            try
            {
                foreach (char c in commandvalue)
                {
                    if (bRecord)
                    {
                        if (c != ')')
                        {
                            value.Append(c);
                        }
                        else
                        {
                            return value.ToString();
                        }
                    }
                    // The check comes after the recording step, so the opening '(' itself is never
                    // copied, while a later '(' inside the value is copied as text.
                    if (c == '(')
                    {
                        bRecord = true;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            return value.ToString();
        }
        /// <summary>
        /// Splits a comma list into four floats for solvents A to D using en-US format, so '.' is
        /// the decimal mark; "50,30,20,0" gives 50, 30, 20 and 0. Fewer than four parts, or any
        /// unparseable part, becomes InvalidAnswerException, which InterpreteCommand handles as a
        /// bad answer.
        /// </summary>
        private PumpStatusAnwser.Solvents GetSolventsFromCommandValue(String commandvalue)
        {
            try
            {
                PumpStatusAnwser.Solvents solvents = new PumpStatusAnwser.Solvents();
                String[] solvvalue;
                Regex regexp = new Regex(",");
                solvvalue = regexp.Split(commandvalue);
                solvents.SolventA = float.Parse(solvvalue[0],
                                                System.Globalization.CultureInfo.CreateSpecificCulture("en-us"));
                solvents.SolventB = float.Parse(solvvalue[1],
                                                System.Globalization.CultureInfo.CreateSpecificCulture("en-us"));
                solvents.SolventC = float.Parse(solvvalue[2],
                                                System.Globalization.CultureInfo.CreateSpecificCulture("en-us"));
                solvents.SolventD = float.Parse(solvvalue[3],
                                                System.Globalization.CultureInfo.CreateSpecificCulture("en-us"));
                return solvents;
            }
            catch (Exception)
            {
                throw new InvalidAnswerException();
            }
        }

        /// <summary>
        /// Removes only the space character; tabs and the '\0' padding from the receive buffer
        /// remain.
        /// </summary>
        private String DeleteWhiteSpace(String s)
        {
            StringBuilder newstring = new StringBuilder();
            foreach (char c in s)
            {
                if (c != ' ')
                {
                    newstring.Append(c);
                }
            }

            return newstring.ToString();
        }

        /// <summary>
        /// Parses the buffered answer with the parser chosen by the in-flight command type, reports
        /// the result, then sets the state to Idle and sends the next queued command. The string is
        /// built from the whole 1024-char buffer, so unused slots follow the answer as '\0'; it is
        /// upper-cased and its spaces removed, so parsers see text such as "TABLE(RUN)PUMP(ON)...".
        /// </summary>
        private void InterpreteCommand()
        {
            Object Status = null;
            String CommandAnswer = new String(InkommingChars);
            CommandAnswer = DeleteWhiteSpace(CommandAnswer.ToUpperInvariant());
            try
            {
                // Types in neither list, such as AUTOSINJECT and AUTOSINJECTION, leave Status
                // null, so no event is raised for them, but the command is still finished and the
                // queue advances.
                switch (AktuellCommand)
                {
                    case CommandTyp.PUMPASK:
                        Status = StripPumpAnwser(CommandAnswer);
                        break;
                    case CommandTyp.AUTOSSTATUS:
                        Status = StripAutosamplerAnwser(CommandAnswer);
                        break;
                    case CommandTyp.DETECTORASK:
                        Status = StripDetectorAnwser(CommandAnswer);
                        break;
                    case CommandTyp.PUMPID:
                    case CommandTyp.AUTOSID:
                    case CommandTyp.DETECTORID:
                        Status = GetDeviceName(CommandAnswer);
                        break;
                    case CommandTyp.DirectPumpCommand:
                    case CommandTyp.DirectAutosamplerCommand:
                    case CommandTyp.DirectDetectorCommand:
                    case CommandTyp.PUMPSTART:
                    case CommandTyp.PUMPSTOP:
                    case CommandTyp.PUMPMIN:
                    case CommandTyp.PUMPMAX:
                    case CommandTyp.PUMPVALUE:
                    case CommandTyp.PUMPSOLVENTS:
                    case CommandTyp.PUMPINIT:
                    case CommandTyp.PUMPCLEAR:
                    case CommandTyp.PUMPTIME:
                    case CommandTyp.PUMPGRAD:
                    case CommandTyp.PUMPCYCLE:
                    case CommandTyp.AUTOSVIAL:
                    case CommandTyp.AUTOSVOLUME:
                    case CommandTyp.AUTOSTIME:
                    case CommandTyp.AUTOSLOOP:
                    case CommandTyp.AUTOSLAST:
                    case CommandTyp.AUTOSPROG:
                    case CommandTyp.AUTOSSTART:
                    case CommandTyp.AUTOSREADY:
                    case CommandTyp.AUTOSSTOP:
                    case CommandTyp.AUTOSREP:
                    case CommandTyp.DETECTORWAVE:
                    case CommandTyp.DETECTORRANGE:
                    case CommandTyp.DETECTORZERO:
                        // Setter-style commands only report whether the device answered with OK or
                        // with ERROR.
                        Status = StripCommandStatus(CommandAnswer);
                        break;
                }
                // ID answers are checked against the expected device type instead of being raised
                // as an event.
                switch (AktuellCommand)
                {
                    case CommandTyp.PUMPID:
                    case CommandTyp.AUTOSID:
                    case CommandTyp.DETECTORID:
                        CheckIDAnswer(AktuellCommand, (String)Status);
                        break;
                    default:
                        if (Status != null)
                        {
                            SendCommandEvent(AktuellCommand, Status);
                        }
                        break;
                }
            }
            catch (InvalidAnswerException)
            {
                // A malformed answer triggers one resend. If the resend starts, the method returns
                // early and leaves the command in flight, so the next answer is parsed for it.
                // Once the resend is used up, InvalidAnswer is reported and the command is
                // finished below.
                if (!RetryCommand())
                {
                    SendError(AktuellCommand, ErrorCode.InvalidAnswer);
                }
                else return;
            }
            catch (CustomErrorException e)
            {
                // An autosampler ERROR_ answer is reported with the device's error text, with no
                // retry, and the command is then finished like any other.
                SendError(e.ErrorString, ErrorCode.CustomAutosamplerError);
            }
            // Reached after success or a final error; clearing both fields is what lets
            // SendNextCommand dequeue the next command.
            AktuellCommand = CommandTyp.Idle;
            AktuellCommandData = null;
            SendNextCommand();
        }

        /// <summary>
        /// Compares the first character of the ID digits with a fixed digit per type: '2' for a
        /// pump, '5' for an autosampler and '3' for a detector. On a mismatch it calls
        /// DelPeripheralDevice for that type and raises an error. The "0" that GetDeviceName
        /// returns on failure fails all three checks.
        /// </summary>
        private void CheckIDAnswer(CommandTyp typ, String id)
        {
            switch(typ)
            {
                case CommandTyp.PUMPID:
                    if (id[0] != '2')
                    {
                        DelPeripheralDevice(DeviceTyp.Pump);
                        SendError(null, ErrorCode.FalsePumpDevice);
                    }
                    break;
                case CommandTyp.AUTOSID:
                    if (id[0] != '5')
                    {
                        DelPeripheralDevice(DeviceTyp.Autosampler);
                        SendError(null, ErrorCode.FalseAutosamplerDevice);
                    }
                    break;
                case CommandTyp.DETECTORID :
                    if (id[0] != '3')
                    {
                        DelPeripheralDevice(DeviceTyp.UVDetector);
                        SendError(null, ErrorCode.FalseDetectorDevis);
                    }
                    break;
            }
        }
        
        /// <summary>
        /// OK is checked first, so an answer containing both words counts as OK; an answer with
        /// neither word is invalid and leads to a retry.
        /// </summary>
        private CommandStatus StripCommandStatus(String CommandAnswer)
        {
            if (CommandAnswer.Contains("OK"))
                return CommandStatus.OK;
            if (CommandAnswer.Contains("ERROR"))
                return CommandStatus.Error;

            throw new InvalidAnswerException();
        }

        /// <summary>
        /// Requires STATUS to be READY or WRONG and WAVE and ABS to be integers, otherwise it
        /// throws InvalidAnswerException. For example "STATUS(READY)WAVE(254)ABS(12)" gives READY,
        /// 254 and 12. Each regex match runs from the keyword to the end of the text, and
        /// GetCommandValue then keeps only the first parenthesized value.
        /// </summary>
        private DetectorStatusAnwser StripDetectorAnwser(String DetAnwser)
        {
            DetectorStatusAnwser Status = new DetectorStatusAnwser();
            Regex getter = new Regex(@"STATUS(.*)");
            switch (GetCommandValue(getter.Match(DetAnwser).Value))
            {
                case "READY":
                    Status.Status = DetectorStatusAnwser.DetectorStatus.READY;
                    break;
                case "WRONG":
                    Status.Status = DetectorStatusAnwser.DetectorStatus.WRONG;
                    break;
                default:
                    throw new InvalidAnswerException();
            }

            try
            {
                getter = new Regex(@"WAVE(.*)");
                Status.nWave = System.Int32.Parse(GetCommandValue(getter.Match(DetAnwser).Value));

                getter = new Regex(@"ABS(.*)");
                Status.nAbs = System.Int32.Parse(GetCommandValue(getter.Match(DetAnwser).Value));
            }
            catch (Exception)
            {
                throw new InvalidAnswerException();
            }

            return Status;
        }

        /// <summary>
        /// Maps the STATUS value to an enum, then requires VOLUME, VIAL, LAST, TIME, REPEATS,
        /// ELAPSED, OVEN, SETUP and SYRINGE to parse; any missing or malformed field makes the
        /// whole answer invalid. A STATUS value that is not listed but contains ERROR_ raises
        /// CustomErrorException instead, which InterpreteCommand reports without a retry.
        /// </summary>
        private AutosamplerStatusAnwser StripAutosamplerAnwser(String AutoAnswer)
        {
            AutosamplerStatusAnwser Status = new AutosamplerStatusAnwser();
            String tval;
            Regex getter = new Regex(@"STATUS(.*)");
            switch (tval = GetCommandValue(getter.Match(AutoAnswer).Value))
            {
                case "VIALFOUND":
                    Status.Status = AutosamplerStatusAnwser.AutosamplerStatus.VIAL_FOUND;
                    break;
                case "POTFAILED":
                case "POT FAILED":
                    Status.Status = AutosamplerStatusAnwser.AutosamplerStatus.POT_FAILED;
                    break;
                case "START":
                    Status.Status = AutosamplerStatusAnwser.AutosamplerStatus.START;
                    break;
                case "INJECTED":
                    Status.Status = AutosamplerStatusAnwser.AutosamplerStatus.INJECTED;
                    break;
                case "HOLD":
                    Status.Status = AutosamplerStatusAnwser.AutosamplerStatus.HOLD;
                    break;
                case "READY":
                    Status.Status = AutosamplerStatusAnwser.AutosamplerStatus.READY;
                    break;
                case "RUNNING":
                    Status.Status = AutosamplerStatusAnwser.AutosamplerStatus.READY;
                    break;
                case "CONTINUED":
                    Status.Status = AutosamplerStatusAnwser.AutosamplerStatus.CONTINUED;
                    break;
                case "NOVIAL":
                case "NO VIAL":
                    Status.Status = AutosamplerStatusAnwser.AutosamplerStatus.NO_VIAL;
                    break;
                case "STATUS-ERROR":
                case "STATUS_ERROR":
                    Status.Status = AutosamplerStatusAnwser.AutosamplerStatus.STATUS_ERROR;
                    break;
                default:
                    if(tval.Contains("ERROR_"))
                    {
                        // Drops the first six characters, which for a value beginning with ERROR_
                        // leaves the device's own code; ERROR_17 gives "17".
                        throw new CustomErrorException(tval.Substring(6));
                    }
                    else
                        throw new InvalidAnswerException();
            }
            try
            {
                // Parsed with en-US format, so "2.5" reads as 2.5 whatever the machine's culture.
                getter = new Regex(@"VOLUME(.*)");
                Status.fVolume = float.Parse(GetCommandValue(getter.Match(AutoAnswer).Value),
                                                System.Globalization.CultureInfo.CreateSpecificCulture("en-us"));

                // The word boundary and the opening parenthesis keep the status text from matching VIAL.
                getter = new Regex(@"\bVIAL\((.*)");
                Status.nVial = System.Int32.Parse(GetCommandValue(getter.Match(AutoAnswer).Value));

                getter = new Regex(@"LAST(.*)");
                Status.nLast = System.Int32.Parse(GetCommandValue(getter.Match(AutoAnswer).Value));

                getter = new Regex(@"TIME(.*)");
                Status.nTime = System.Int32.Parse(GetCommandValue(getter.Match(AutoAnswer).Value));

                getter = new Regex(@"REPEATS(.*)");
                Status.nRepeats = System.Int32.Parse(GetCommandValue(getter.Match(AutoAnswer).Value));

                getter = new Regex(@"ELAPSED(.*)");
                Status.nElapsed = System.Int32.Parse(GetCommandValue(getter.Match(AutoAnswer).Value));

                getter = new Regex(@"OVEN(.*)");
                // Parsed as a float and then truncated toward zero, so "37.8" gives 37.
                Status.nOven = (int)float.Parse(GetCommandValue(getter.Match(AutoAnswer).Value),
                                                System.Globalization.CultureInfo.CreateSpecificCulture("en-us"));

                getter = new Regex(@"SETUP(.*)");
                Status.nSetup = System.Int32.Parse(GetCommandValue(getter.Match(AutoAnswer).Value));

                getter = new Regex(@"SYRINGE(.*)");
                Status.nSyringe = System.Int32.Parse(GetCommandValue(getter.Match(AutoAnswer).Value));
            }
            catch (Exception)
            {
                throw new InvalidAnswerException();
            }
            return Status;
        }

        /// <summary>
        /// TABLE and PUMP must each hold one of the listed words, CONTROL is optional, and SOLV,
        /// VALUE, PRESS and TIME must parse. For example
        /// "TABLE(RUN)PUMP(ON)CONTROL(FLOW)SOLV(50,50,0,0)VALUE(1.0)PRESS(120.5)TIME(30)" gives
        /// RUN, ON, FLOW, solvents 50/50/0/0, value 1.0, pressure 120.5 and time 30.
        /// </summary>
        private PumpStatusAnwser StripPumpAnwser(String PumpAnswer)
        {
            PumpStatusAnwser Status = new PumpStatusAnwser();
            Regex getter = new Regex(@"TABLE(.*)");
            switch (GetCommandValue(getter.Match(PumpAnswer).Value))
            {
                case "RUN":
                    Status.table = PumpStatusAnwser.PumpTable.RUN;
                    break;
                case "FULL":
                    Status.table = PumpStatusAnwser.PumpTable.FULL;
                    break;
                case "EMPTY":
                    Status.table = PumpStatusAnwser.PumpTable.EMPTY;
                    break;
                case "HOLD":
                    Status.table = PumpStatusAnwser.PumpTable.HOLD;
                    break;
                case "LOADED":
                    Status.table = PumpStatusAnwser.PumpTable.LOADED;
                    break;
                default:
                    throw new InvalidAnswerException();
            }

            getter = new Regex(@"PUMP(.*)");
            switch (GetCommandValue(getter.Match(PumpAnswer).Value))
            {
                case "ON":
                    Status.pump = PumpStatusAnwser.Pump.ON;
                    break;
                case "OFF":
                    Status.pump = PumpStatusAnwser.Pump.OFF;
                    break;
                case "UNDER":
                    Status.pump = PumpStatusAnwser.Pump.UNDER;
                    break;
                case "OVER":
                    Status.pump = PumpStatusAnwser.Pump.OVER;
                    break;
                case "DISCONNECT":
                    Status.pump = PumpStatusAnwser.Pump.DISCONNECTED;
                    break;
                default:
                    throw new InvalidAnswerException(); 
            }

            // Any CONTROL value other than FLOW, including a missing one, is caught here and
            // stored as UNKNOWN instead of rejecting the answer.
            try
            {
                getter = new Regex(@"CONTROL(.*)");
                switch (GetCommandValue(getter.Match(PumpAnswer).Value))
                {
                    case "FLOW":
                        Status.control = PumpStatusAnwser.Control.FLOW;
                        break;
                    default:
                        throw new InvalidAnswerException();
                }
            }
            catch (Exception)
            {
                Status.control = PumpStatusAnwser.Control.UNKNOWN;
            }
           
            try
            {
                getter = new Regex(@"SOLV(.*)");
                Status.solvents = GetSolventsFromCommandValue(GetCommandValue(getter.Match(PumpAnswer).Value));

                getter = new Regex(@"VALUE(.*)");
                Status.value = float.Parse(GetCommandValue(getter.Match(PumpAnswer).Value),
                                            System.Globalization.CultureInfo.CreateSpecificCulture("en-us"));

                getter = new Regex(@"PRESS(.*)");
                Status.press = float.Parse(GetCommandValue(getter.Match(PumpAnswer).Value),
                                            System.Globalization.CultureInfo.CreateSpecificCulture("en-us"));

                getter = new Regex(@"TIME(.*)");
                // Parsed as unsigned, so a negative or fractional time makes the answer invalid.
                Status.time = System.UInt32.Parse(GetCommandValue(getter.Match(PumpAnswer).Value),
                                            System.Globalization.CultureInfo.CreateSpecificCulture("en-us"));
            }
            catch (Exception)
            {
                throw new InvalidAnswerException();
            }
            return Status;
        }

        /// <summary>
        /// Collects every digit from the first "LC" to the end of the answer, so "XLC2A7" gives
        /// "27". If "LC" is absent, IndexOf returns -1, indexing at -1 throws, and "0" is returned.
        /// </summary>
        private String GetDeviceName(String CommandAnswer)
        {
            String sid = "";
            try
            {
                for (int i = CommandAnswer.IndexOf("LC"); i < CommandAnswer.Length; i++)
                {
                    if (Char.IsDigit(CommandAnswer[i]))
                    {
                        sid = sid + CommandAnswer[i];
                    }
                }
            }
            catch (Exception)
            {
                return "0";
            }
            return sid;
        }

        /// <summary>
        /// Entry point for received text, called by the derived class. The chunk is appended to
        /// InkommingChars; for each '&gt;' in it, the timer stops, the buffer is interpreted if a
        /// command is in flight, and the buffer is emptied. Text that arrives while idle is thrown
        /// away at the next '&gt;'.
        /// </summary>
        protected void DataAvailable(String input)
        {
            if(input == null)
                return;
            // Listeners see each raw chunk, tagged with the in-flight type, before it is buffered.
            SendIsRecieving(AktuellCommand, input);
            try
            {
                // The whole chunk is copied before it is scanned, so characters after a '>' in the
                // same chunk are part of the interpreted text and are cleared along with it.
                for (int i = 0; i < input.Length; i++)
                {
                    InkommingChars[InkommenArrayPos++] = input[i];
                }
                foreach (char incomming in input)
                {
                    if (incomming == '>') //End of the message
                    {
                        TimeOutTimer.Stop();
                        SecoundsSinceEmitting = 0;
                        // The timer is stopped even when idle, but only an expected answer is
                        // parsed.
                        if (AktuellCommand != CommandTyp.Idle)
                        {
                            InterpreteCommand();
                        }
                        CleanInkommingBuffer();
                    }
                }
            }
            catch (Exception e)
            {
                // Only an index past the end of the 1024-char buffer is handled here; other
                // exceptions are rethrown. On overflow the buffer and the tick count are reset and
                // InkommingCommandToLong is reported, while the in-flight command and the timer
                // are left as they were.
                if (!(e is ArgumentOutOfRangeException || e is IndexOutOfRangeException))
                    throw;
                Array.Clear(InkommingChars, 0, InkommingChars.Length);
                InkommenArrayPos = 0;
                SecoundsSinceEmitting = 0;
                SendError("", ErrorCode.InkommingCommandToLong);
            }
        }

        /// <summary>
        /// Zeroes only the used part of the buffer, which is enough because slots from
        /// InkommenArrayPos onward are already zero.
        /// </summary>
        private void CleanInkommingBuffer()
        {
            for (int i = 0; i < InkommenArrayPos; i++)
            {
                InkommingChars[i] = '\0';
            }
            InkommenArrayPos = 0;
        }

        /// <summary>
        /// Queues an ID query for each controlled device of the three known types; CheckIDAnswer
        /// checks the answers as they arrive. Other device types are skipped.
        /// </summary>
        public override void CheckDevices()
        {
            foreach (PeripheralDevice dev in ControlledDevices)
            {
                switch (dev.Typ)
                {
                    case DeviceTyp.Pump :
                        GetPumpID();
                        break;
                    case DeviceTyp.Autosampler:
                        GetAutsamplerID();
                        break;
                    case DeviceTyp.UVDetector:
                        GetDetectorID();
                        break;
                }
            }
        }
        /// <summary>
        /// Empties only the waiting queue; the command already in flight still waits for its answer
        /// or its timeout.
        /// </summary>
        public override void CancelAllCommando()
        {
            try
            {
                lock (MessageQueue)
                {
                    MessageQueue.Clear();
                }
            }
            catch (Exception)
            {
                // If the locked clear throws, waits 1 ms and clears again without the lock; a
                // second failure is ignored.
                try
                {
                    Thread.Sleep(1);
                    MessageQueue.Clear();
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Counts queued commands of type ct, not counting the in-flight one. If counting throws,
        /// it waits 100 ms and counts again, and returns 0 if that also fails.
        /// </summary>
        public override int CountCommands(CommandTyp ct)
        {
            int count;
            try
            {
                count = 0;
                lock (MessageQueue)
                {
                    foreach (Command com in MessageQueue)
                    {
                        if (com.Typ == ct)
                        {
                            count++;
                        }
                    }
                }
            }
            catch (Exception)
            {
                try
                {
                    Thread.Sleep(100);
                    count = 0;
                    lock (MessageQueue)
                    {
                        foreach (Command com in MessageQueue)
                        {
                            if (com.Typ == ct)
                            {
                                count++;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            return count;
        }
        /// <summary>
        /// Removes every queued command of type t and keeps the others in their order. It first
        /// waits through at most five 50 ms sleeps, about 250 ms, for an enqueue or another filter
        /// to finish, and returns without filtering if either is still busy.
        /// </summary>
        public override void FilterCommandProgression(CommandTyp t)
        {
            int counter = 0;
            while ((bFilterCommandBusyFlag || bIsEnqueuing) && counter++ < 5)
            {
                Thread.Sleep(50);
            }
            if (bFilterCommandBusyFlag || bIsEnqueuing)
            { 
                return; 
            }
            try
            {
                bFilterCommandBusyFlag = true;
                Command tempCom;
                Queue<Command> tempQueue = new Queue<Command>();
                lock (MessageQueue)
                {
                    while (MessageQueue.Count > 0)
                    {
                        tempCom = MessageQueue.Dequeue();
                        if (tempCom.Typ != t)
                        {
                            tempQueue.Enqueue(tempCom);
                        }
                    }
                }
                // The kept commands are in a fresh queue, which becomes MessageQueue; the
                // in-flight command is not affected.
                MessageQueue = tempQueue;
                bFilterCommandBusyFlag = false;
            }
            catch (Exception)
            {
                bFilterCommandBusyFlag = false;
            }
            finally
            {
                bFilterCommandBusyFlag = false;
            }
        }
        /// <summary>
        /// Wraps a raw body with the pump's address, so address 1 and body "XYZ" give "#1XYZ!".
        /// When GetDeviceAddress returns -1 it queues nothing and returns false, as all the setters
        /// below do. The answer is only checked for OK or ERROR.
        /// </summary>
        public override bool DirectPumpCommand(String Command)
        {
            int a = GetDeviceAddress(DeviceTyp.Pump);
            if (a != -1)
            {
                EnqueueCommand("#" + a + Command + "!", CommandTyp.DirectPumpCommand);
                return true;
            }
            else
                return false;
        }
        public override bool DirectAutosamplerCommand(String Command)
        {
            int laddr = GetDeviceAddress(DeviceTyp.Autosampler);
            if (laddr != -1)
            {
                EnqueueCommand("#" + laddr + Command + "!", CommandTyp.DirectAutosamplerCommand);
                return true;
            }
            else
                return false;
        }
        public override bool DirectDetectorCommand(String Command)
        {
            int laddr = GetDeviceAddress(DeviceTyp.UVDetector);
            if (laddr != -1)
            {
                EnqueueCommand("#" + laddr + Command + "!", CommandTyp.DirectDetectorCommand);
                return true;
            }
            else
                return false;

        }
        /// <summary>
        /// en-US formatting keeps '.' as the decimal mark on the wire, so 1.5 becomes "CYCLE=1.5".
        /// </summary>
        public override bool SetPumpCycle(float fCycle)
        {
            int laddr = GetDeviceAddress(DeviceTyp.Pump);
            if (laddr != -1)
            {
                EnqueueCommand("#" + laddr + "CYCLE=" + fCycle.ToString(new System.Globalization.CultureInfo("en-us")) + "!", CommandTyp.PUMPCYCLE);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// The answer to this query is parsed by StripPumpAnwser and raised as a pump status event.
        /// </summary>
        public override bool GetPumpStatus()
        {
            int laddr = GetDeviceAddress(DeviceTyp.Pump);
            if (laddr != -1)
            {
                EnqueueCommand("#" + laddr + "ask!", CommandTyp.PUMPASK);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// The answer is parsed by StripAutosamplerAnwser; an ERROR_ status is reported as
        /// CustomAutosamplerError.
        /// </summary>
        public override bool GetAutosamplerStatus()
        {
            int laddr = GetDeviceAddress(DeviceTyp.Autosampler);
            if (laddr != -1)
            {
                EnqueueCommand("#" + laddr + "ask!", CommandTyp.AUTOSSTATUS);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// The answer is parsed by StripDetectorAnwser.
        /// </summary>
        public override bool GetDetectorStatus()
        {
            int laddr = GetDeviceAddress(DeviceTyp.UVDetector);
            if (laddr != -1)
            {
                EnqueueCommand("#" + laddr + "ASK!", CommandTyp.DETECTORASK);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// With address 2 and vial 12 the wire string is "#2VIAL=12!".
        /// </summary>
        public override bool SetAutosamplerVial(int nVial)
        {
            int a = GetDeviceAddress(DeviceTyp.Autosampler);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "VIAL=" + nVial + "!", CommandTyp.AUTOSVIAL);
                return true;
            }
            else
                return false;
        }
        public override bool SetAutosamplerVolume(float fVolume)
        {
            int a = GetDeviceAddress(DeviceTyp.Autosampler);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "VOLUME=" + fVolume.ToString(new System.Globalization.CultureInfo("en-us")) + "!", CommandTyp.AUTOSVOLUME);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// AUTOSINJECT is not among the types InterpreteCommand parses, so its answer finishes the
        /// command without raising an event.
        /// </summary>
        public override bool AutosamplerInject()
        {
            int a = GetDeviceAddress(DeviceTyp.Autosampler);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "INJECT!", CommandTyp.AUTOSINJECT);
                return true;
            }
            else
                return false;
        }
        public override bool SetAutosamplerTime(int nTime)
        {
            int a = GetDeviceAddress(DeviceTyp.Autosampler);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "TIME=" + nTime + "!", CommandTyp.AUTOSTIME);
                return true;
			}
            else
                return false;
        }
        public override bool SetAutosamplerLoop(int nLoop)
        {
            int a = GetDeviceAddress(DeviceTyp.Autosampler);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "LOOP=" + nLoop + "!", CommandTyp.AUTOSLOOP);
                return true;
            }
            else
                return false;
        }
        public override bool SetAutosamplerRepeat(int nRepeat)
        {
            int a = GetDeviceAddress(DeviceTyp.Autosampler);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "REPEAT=" + nRepeat + "!", CommandTyp.AUTOSREP);
                return true;
            }
            else
                return false;
        }
        public override bool SetAutosamplerLast(int nLast)
        {
            int a = GetDeviceAddress(DeviceTyp.Autosampler);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "LAST=" + nLast + "!", CommandTyp.AUTOSLAST);
                return true;
            }
            else
                return false;
        }
        public override bool AutosamplerProg()
        {
            int a = GetDeviceAddress(DeviceTyp.Autosampler);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "PROG!", CommandTyp.AUTOSPROG);
                return true;
            }
            else
                return false;
        }
        public override bool AutosamplerStart()
        {
            int a = GetDeviceAddress(DeviceTyp.Autosampler);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "START!", CommandTyp.AUTOSSTART);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// AUTOSINJECTION is also not parsed, so its answer only advances the queue.
        /// </summary>
        public override bool AutosamplerInjection()
        {
            int a = GetDeviceAddress(DeviceTyp.Autosampler);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "INJECTION!", CommandTyp.AUTOSINJECTION);
                return true;
            }
            else
                return false;
        }
        public override bool AutosamplerReady()
        {
            int a = GetDeviceAddress(DeviceTyp.Autosampler);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "READY!", CommandTyp.AUTOSREADY);
                return true;
            }
            else
                return false;
        }
        public override bool AutosamplerStop()
        {
            int a = GetDeviceAddress(DeviceTyp.Autosampler);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "STOP!", CommandTyp.AUTOSSTOP);
                return true;
            }
            else
                return false;
		}
        public override bool SetDetectorWavelength(int nWavelength)
        {
            int a = GetDeviceAddress(DeviceTyp.UVDetector);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "WAVE=" + nWavelength + "!", CommandTyp.DETECTORWAVE);
                return true;
            }
            else
                return false;
        }
        public override bool SetDetectorRange(int nRange)
        {
            int a = GetDeviceAddress(DeviceTyp.UVDetector);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "RANGE=" + nRange + "!", CommandTyp.DETECTORRANGE);
                return true;
            }
            else
                return false;
        }
        public override bool SetDetectorZero()
        {
            int a = GetDeviceAddress(DeviceTyp.UVDetector);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "ZERO!", CommandTyp.DETECTORZERO);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// CheckIDAnswer checks the answer; for an autosampler its digits must start with '5'.
        /// </summary>
        public override bool GetAutsamplerID()
        {
            int a = GetDeviceAddress(DeviceTyp.Autosampler);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "ID!", CommandTyp.AUTOSID);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// For a detector the ID digits must start with '3'.
        /// </summary>
        public override bool GetDetectorID()
        {
            int a = GetDeviceAddress(DeviceTyp.UVDetector);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "ID!", CommandTyp.DETECTORID);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// For a pump the ID digits must start with '2'.
        /// </summary>
        public override bool GetPumpID()
        {
            int a = GetDeviceAddress(DeviceTyp.Pump);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "ID!", CommandTyp.PUMPID);
                return true;
            }
            else
                return false;
        }
        public override bool SetPumpMin(float fMin)
        {
            int a = GetDeviceAddress(DeviceTyp.Pump);
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-us");
            if (a != -1)
            {
                EnqueueCommand("#" + a + "MIN=" + fMin.ToString(ci) + "!", CommandTyp.PUMPMIN);
                return true;
            }
            else
                return false;
        }
        public override bool SetPumpMax(float fMax)
        {
            int a = GetDeviceAddress(DeviceTyp.Pump);
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-us");
            if (a != -1)
            {
                EnqueueCommand("#" + a + "MAX=" + fMax.ToString(ci) + "!", CommandTyp.PUMPMAX);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Rounds to three decimals before formatting, so 1.23456 is sent as "VALUE=1.235".
        /// </summary>
        public override bool SetPumpValue(float fValue)
        {
            int a = GetDeviceAddress(DeviceTyp.Pump);
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-us");
            if (a != -1)
            {
                EnqueueCommand("#" + a + "VALUE=" + Math.Round(fValue, 3).ToString(ci) + "!", CommandTyp.PUMPVALUE);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Sends three solvent shares, whereas the pump status answer reports four.
        /// </summary>
        public override bool SetPumpSolvents(float fSolvA, float fSolvB, float fSolvC)
        {
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-us");
            int a = GetDeviceAddress(DeviceTyp.Pump);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "SOLV=" + fSolvA.ToString(ci) + "," + fSolvB.ToString(ci) + "," + fSolvC.ToString(ci) + "!", CommandTyp.PUMPSOLVENTS);
                return true;
            }
            else
                return false;
        }
        public override bool StartPump()
        {
            int a = GetDeviceAddress(DeviceTyp.Pump);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "START!", CommandTyp.PUMPSTART);
                return true;
            }
            else
                return false;
        }
        public override bool StopPump()
        {
            int a = GetDeviceAddress(DeviceTyp.Pump);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "STOP!", CommandTyp.PUMPSTOP);
                return true;
            }
            else
                return false;
        }
        public override bool PumpInit()
        {
            int a = GetDeviceAddress(DeviceTyp.Pump);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "INIT!", CommandTyp.PUMPINIT);
                return true;
            }
            else
                return false;
        }
        public override bool PumpClear()
        {
            int a = GetDeviceAddress(DeviceTyp.Pump);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "CLEAR!", CommandTyp.PUMPCLEAR);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// The time goes out as plain integer text, for example "TIME=300".
        /// </summary>
        public override bool SetPumpTime(long time)
        {
            int a = GetDeviceAddress(DeviceTyp.Pump);
            if (a != -1)
            {
                EnqueueCommand("#" + a + "TIME=" + time + "!", CommandTyp.PUMPTIME);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Queues one PUMPGRAD command per point, in list order, each
        /// "#&lt;address&gt;TIME=&lt;Time*60&gt;:" followed by one setting; with address 1, Time 2
        /// and PUMPVALUE 0.5 the string is "#1TIME=120:VALUE=0.5!". A PUMPSOLVENTS point whose
        /// Solvents is null, or a point of any other command type, is queued ending at the ':'.
        /// </summary>
        public override bool LoadTTable(List<TimeTablePoint> Gradient)
        {
            int a = GetDeviceAddress(DeviceTyp.Pump);
            System.Text.StringBuilder Temp;
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-us");
            if (a != -1)
            {
                foreach (TimeTablePoint ttp in Gradient)
                {
                    Temp = new System.Text.StringBuilder();
                    Temp.Append("#" + a + "TIME=" + (ttp.Time * 60).ToString(ci) + ":");
                    if (ttp.Solvents != null && ttp.ProgrammableCommand == TimeTablePoint.TimeProgrammableCommands.PUMPSOLVENTS)
                    {
                        Temp.Append("SOLV=" + ttp.Solvents.SolventA.ToString(ci) + "," + ttp.Solvents.SolventB.ToString(ci) + "," + ttp.Solvents.SolventC.ToString(ci) + "!");
                    }
                    else if (ttp.ProgrammableCommand == TimeTablePoint.TimeProgrammableCommands.PUMPVALUE)
                    {
                        Temp.Append("VALUE=" + ttp.Value.ToString(ci) + "!");
                    }
                    else if (ttp.ProgrammableCommand == TimeTablePoint.TimeProgrammableCommands.PUMPMIN)
                    {
                        Temp.Append("MIN=" + ttp.Value.ToString(ci) + "!");
                    }
                    else if (ttp.ProgrammableCommand == TimeTablePoint.TimeProgrammableCommands.PUMPMAX)
                    {
                        Temp.Append("MAX=" + ttp.Value.ToString(ci) + "!");
                    }
                    // Each point becomes its own queued command, so the points go out one by one
                    // as each answer comes back.
                    EnqueueCommand(Temp.ToString(), CommandTyp.PUMPGRAD);
                }
                return true;
            }
            else
                return false;
        }
    }
}
