/*
 * Drives an oven over a serial port with ASCII frames (STX, two-digit ID, two-digit AI, four-digit
 * function code, six value bytes, ETX), keeping at most one command waiting for a reply.
 * QueueCommand appends to a FIFO queue, and DoQueue writes the head of the queue only when no
 * command is current. OnSerialDataAvailable feeds incoming text to the current command until it
 * sees an end marker, acts on the result, then calls ProcessNextCommand to free the slot and send
 * the next command. A 500 ms timer resends a silent command once and then reports a timeout. A 1 s
 * timer queues temperature requests once switch-on is acknowledged. Open must run before anything
 * is sent, since sending uses the port it creates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using OvenControl;

namespace Mistral
{
	public class DriverInterface : OvenDriverInterface
	{

		/// <summary>
		/// STX and ETX wrap every outgoing message and every data answer; both the parser and the
		/// answer check look for them.
		/// </summary>
		private const char STX = (char)0x02;
		private const char ETX = (char)0x03;

		/// <summary>
		/// Single-character replies; Input treats any of them in the answer buffer as ending the
		/// current command.
		/// </summary>
		private const char ACK = (char)0x06;
		private const char NACK = (char)0x15;
		private const char NACK0 = (char)0x18;


		/// <summary>
		/// Function codes are written as four digits in a frame, so 116 is sent as "0116";
		/// DoCommandError picks its text by them.
		/// </summary>
		private const int _OVEN_ON_OFF = 116;
		private const int _OVEN_SET_TEMPERATURE = 114;
		private const int _OVEN_GET_TEMPERATURE = 1001;

		private SerialPort _Port = null;

		/// <summary>
		/// Null means the line is free, so DoQueue may send the next queued command.
		/// </summary>
		private SparkLinkCommand _CurrentCommand;
		private Queue<SparkLinkCommand> _CommandQueue;

		private Timer _TimeOutTimer = null;
		private Timer _TemperatureRequest;

		/// <summary>
		/// Set only when the device acknowledges a switch-on; until then the 1 s timer queues no
		/// temperature requests.
		/// </summary>
		private bool _bRequestEnabled = false;

		/// <summary>
		/// Checked only on each 500 ms tick, so a timeout is noticed between 2500 and about 3000 ms
		/// after the send.
		/// </summary>
		private int _nTimeOutMilliseconds = 2500;


		public DriverInterface()
		{
			_CommandQueue = new Queue < SparkLinkCommand > ();
			_CurrentCommand = null;
		}

		public override void Close()
		{

			SendOnOff(false);

			// Gives the switch-off command a second to go out and be answered before the port is
			// closed and the timers are disposed.
			System.Threading.Thread.Sleep(1000);

			if (_Port != null)
			{
				_Port.Close();
				_Port.Dispose();
			}

			if (_TimeOutTimer != null)
			{
				_TimeOutTimer.Dispose();
			}

			if (_TemperatureRequest != null)
			{
				_TemperatureRequest.Dispose();
			}

		}



		public override void Open(string Parameter)
		{
			// Only the digits of the parameter are kept, so "Port(3)" opens COM3 and "COM12" opens
			// COM12.
			string s = "";
			foreach (char c in Parameter)
			{
				if (Char.IsDigit(c))
				{
					s += c;
				}
			}

			if (s.Length<1)
			{
				throw new Exception("Invalid Parameter String. The Parameter Format is \"Port(X)\"");
			}

			_Port = new SerialPort("COM" + s);
			_Port.BaudRate = 9600;
			_Port.Parity = Parity.None;
			_Port.DataBits = 8;
			_Port.StopBits = StopBits.One;
			_Port.DataReceived += new SerialDataReceivedEventHandler(OnSerialDataAvailable);
			_Port.Open();
			ChrPlug.SerialPortReader.StartOnMono(_Port, OnSerialDataAvailable);

			_TimeOutTimer = new Timer();
			_TimeOutTimer.Interval = 500;
			_TimeOutTimer.Tick += new EventHandler(OnTimeOutTimerTick);
			_TimeOutTimer.Start();

			_TemperatureRequest = new Timer();
			_TemperatureRequest.Interval = 1000;
			_TemperatureRequest.Tick += new EventHandler(OnRequestTemperature);
			_TemperatureRequest.Start();

			// Sent after the timers start, so an unanswered switch-on is retried and timed out
			// like any other command.
			SendOnOff(true);
		}

		void OnRequestTemperature(object sender, EventArgs e)
		{
			if ( _bRequestEnabled)
			{
				RequestTemperature();
			}
		}


		void OnTimeOutTimerTick(object sender, EventArgs e)
		{

			if (_CurrentCommand != null)
			{

				// CommandSendedNow resets SendTime on a resend, so the second timeout is measured
				// from the repeat.
				TimeSpan ts = DateTime.Now.Subtract(_CurrentCommand.SendTime);

				Int32 nDiff = (Int32)ts.TotalMilliseconds;

				if (nDiff > this._nTimeOutMilliseconds)
				{

					// The first timeout resends the same frame and marks it FirstRepeat. A second
					// timeout reports the error and moves the queue on, so later commands are not
					// blocked.
					if (_CurrentCommand.CommandStatus != SparkLinkCommand.Status.FirstRepeat)
					{
						_CurrentCommand.CommandStatus = SparkLinkCommand.Status.FirstRepeat;
						_CurrentCommand.CommandSendedNow();
						string str = _CurrentCommand.Command.ToString();
						try
						{
							this.CallDeviceSend(GetPrintString(str));
						}
						catch
						{
							// Not important
						}
						// The resend writes to the port directly and checks IsOpen, as DoQueue
						// does.
						if (_Port.IsOpen)
						{
							_Port.Write(str);
						}
					}
					else
					{
						this.CallDeviceSend("...Time Out\n");
						_CurrentCommand.CommandStatus = SparkLinkCommand.Status.TimeOut;
						DoCommandError(_CurrentCommand, false);
						ProcessNextCommand();
					}

				}

			}

		}


		private void SendOnOff(bool bOn)
		{

			int ID = 0x32;
			int AI = 0x01;
			int PFC = _OVEN_ON_OFF;

			// Five spaces followed by ASCII '1' for on or '0' for off; the Ack case in
			// OnSerialDataAvailable checks this last byte.
			byte[] value = { 0x20, 0x20, 0x20, 0x20, 0x20, 0x00 };

			if (bOn)
			{
				value[5] = 0x31;
			}
			else
			{
				value[5] = 0x30;
			}

			SparkLinkMessage msg = new SparkLinkMessage(ID, AI, PFC, value);

			QueueCommand(msg);

		}

		public override void SetTemperature(float fTemp)
		{

			// The "00" format gives at least two digits, which are copied right-aligned into the
			// value. A value of 75.4 becomes "75". A value of 5 becomes "05". A value of 150
			// becomes "150".
			string sVal = fTemp.ToString("00");

			int ID = 0x32;
			int AI = 0x01;
			int PFC = _OVEN_SET_TEMPERATURE;

			byte[] value = { 0x20, 0x20, 0x20, 0x20, 0x00, 0x00};

			// For "75" this fills indexes 4 and 5, and the four leading spaces stay.
			for (int i = 0; i < sVal.Length; i++)
				value[value.Length - sVal.Length + i] = (byte)sVal[i];

			SparkLinkMessage msg = new SparkLinkMessage(ID, AI, PFC, value);

			QueueCommand(msg);
		}


		public void RequestTemperature()
		{

			// One of these is queued on each timer tick, and each one waits its turn behind the
			// command in flight.
			byte[] value = {(byte)' ', (byte)' ', (byte)'0', (byte)'1', (byte)'1', (byte)'4'  };

			SparkLinkMessage msg = new SparkLinkMessage(0x32, 0x01, _OVEN_GET_TEMPERATURE, value);

			QueueCommand(msg);
		}

		void OnSerialDataAvailable(object sender, SerialDataReceivedEventArgs e)
		{

			// ReadExisting may return only part of a frame; Input appends it, so a frame split
			// across several events is still recognised.
			string DataString = _Port.ReadExisting();

			try
			{
				this.CallDeviceSend(GetPrintString(DataString));
			}
			catch
			{
				// Not important
			}

			if (_CurrentCommand != null)
			{
				// True only once an end marker has arrived; until then the command keeps waiting
				// for more data or for the timeout.
				if (_CurrentCommand.Input(DataString))
				{
					switch (_CurrentCommand.CommandStatus)
					{

						case SparkLinkCommand.Status.Ack:
							if (_CurrentCommand.Command.PFC == _OVEN_ON_OFF &&
								_CurrentCommand.Command.Value[5] == (byte)'1')
							{
								_bRequestEnabled = true; // First Oven On, request temperature then
							}

							break;
						case SparkLinkCommand.Status.Nack:
							DoCommandError(_CurrentCommand, false);
							break;
						case SparkLinkCommand.Status.Nack0:
							DoCommandError(_CurrentCommand, false);
							break;
						case SparkLinkCommand.Status.Answered:
							DoCommand(_CurrentCommand);
							break;
					}

					// Every finished reply, whatever its status, frees the slot and sends the next
					// queued command.
					ProcessNextCommand();
				}
			}
		}

		private void DoCommandError(SparkLinkCommand cmd, bool bInvalidAnswer)
		{
			string sRet;

			switch (cmd.Command.PFC)
			{
				case _OVEN_ON_OFF:
					sRet = "Can not start Mistral Oven: ";
					break;

				case _OVEN_SET_TEMPERATURE:
					sRet = "Oven set point temperature (" + cmd.Command.ValueToString() + "°) failed: ";
					break;

				case _OVEN_GET_TEMPERATURE:
					sRet = "Temperature request failed: ";
					break;

				default:
					sRet = "Mistral oven error for unknown function code: ";
					break;
			}

			// With an invalid answer the status is ignored and the message always ends with
			// "Unexpected answer."
			if (bInvalidAnswer==false)
			{
				switch (cmd.CommandStatus)
				{

					case SparkLinkCommand.Status.Nack:
						sRet += " Not acknowledge.";
						break;

					case SparkLinkCommand.Status.Nack0:
						sRet += " Invlaid processing time.";
						break;

					case SparkLinkCommand.Status.TimeOut:
						sRet += " Time out.";
						break;

					default:
						sRet += " Unknown error.";
						break;
				}
			}
			else
			{
				sRet += " Unexpected answer.";
			}


			this.CallDeviceError(sRet);
		}

		private void DoCommand(SparkLinkCommand cmd)
		{

			try
			{
				// Parsing throws on an incomplete frame or non-numeric fields; the catch reports
				// these as an unexpected answer.
				SparkLinkMessage MessageFactory = new SparkLinkMessage(cmd.Answer);

				if (MessageFactory.PFC == _OVEN_SET_TEMPERATURE)
				{
					// A value field of "0  235" gives SollA "23" and SollB "5", so 23 + 5/10 =
					// 23.5.
					if (MessageFactory.Value[0] == (byte)'0')
					{
						// Temperaturwert
						string SollA = "" +(char)MessageFactory.Value[3]+""+(char)MessageFactory.Value[4];
						string SollB = "" + (char)MessageFactory.Value[5] + "";
						float fTemp = (float.Parse(SollA) + float.Parse(SollB)/10.0f);
						this.CallTemperatureChanged(fTemp);
					}
				}
			}
			catch
			{
				DoCommandError(_CurrentCommand, true);
			}
		}

		private void ProcessNextCommand()
		{
			_CurrentCommand = null;
			DoQueue();
		}

		/// <summary>
		/// Swaps control characters for readable tags so the traffic echoed through CallDeviceSend
		/// is legible.
		/// </summary>
		private string GetPrintString(string Communication)
		{
			string sRet = Communication.Replace("" + STX, "STX ");
			sRet = sRet.Replace("" + ETX, " ETX\n");
			sRet = sRet.Replace("" + ACK, "ACK\n");
			sRet = sRet.Replace("" + NACK, "NACK\n");
			sRet = sRet.Replace("" + NACK0, "NACK0\n");

			return sRet;

		}

		private void QueueCommand(SparkLinkMessage msg)
		{
			SparkLinkCommand cmd = new SparkLinkCommand(msg);
			_CommandQueue.Enqueue(cmd);

			DoQueue();
		}

		private void DoQueue()
		{

			// A new command is only sent when none is waiting; otherwise it stays queued until
			// ProcessNextCommand runs.
			if (_CurrentCommand == null &&
				_CommandQueue.Count > 0)
			{
				// get the next command
				_CurrentCommand = _CommandQueue.Dequeue();
				string str = _CurrentCommand.Command.ToString();

				try
				{
					this.CallDeviceSend(GetPrintString(str));
				}
				catch
				{
					// Not important
				}

				if (_Port.IsOpen)
				{
					_Port.Write(str);
					// The timeout clock starts only after a successful write.
					_CurrentCommand.CommandSendedNow();
				}

			}
		}

		public override Control GetInput()
		{
			return new DriverGUI();
		}

		public override string GetInputParameter(Control c)
		{
			return (c as DriverGUI).GetParameter();
		}

		public override void SetInputParameter(Control c, string Input)
		{
			(c as DriverGUI).SetParameter(Input);
		}


		public override String DriverName
		{
			get
			{
				return "Mistral V1.0";
			}
		}


		/// <summary>
		/// A frame built by ToString is 16 characters long: STX, 2 + 2 + 4 digits, six value bytes
		/// and ETX. The string constructor reads the same fixed layout back.
		/// </summary>
		public class SparkLinkMessage
		{
			private int _nID;
			private int _nAI;
			private int _nPFC;
			private byte[] _Value;

			public SparkLinkMessage(int nID, int nAI, int nPFC, byte[] v)
			{
				_nID = nID;
				_nAI = nAI;
				_nPFC = nPFC;
				_Value = v;
			}

			public SparkLinkMessage(string InputData)
			{
				if (InputData.Contains("" + DriverInterface.STX) &&
					InputData.Contains("" + DriverInterface.ETX))
				{

					// Keeps the text between the first STX and the next one, so bytes such as an
					// ACK before the frame are dropped; Trim then strips the trailing ETX.
					InputData = InputData.Split( DriverInterface.STX )[1];

					InputData = InputData.Trim(new char[] { DriverInterface.STX, DriverInterface.ETX });

					// Fixed positions: characters 0–1 are the ID, 2–3 the AI, 4–7 the function
					// code and 8–13 the value. A shorter frame throws on indexing.
					_nID = Int32.Parse(InputData[0] + "" + InputData[1] + "");
					_nAI = Int32.Parse(InputData[2] + "" + InputData[3] + "");
					_nPFC = Int32.Parse(InputData[4] + "" + InputData[5] + "" + InputData[6] + "" + InputData[7] + "");

					
					_Value = new byte[6];

					_Value[0] = (byte)InputData[8];
					_Value[1] = (byte)InputData[9];
					_Value[2] = (byte)InputData[10];
					_Value[3] = (byte)InputData[11];
					_Value[4] = (byte)InputData[12];
					_Value[5] = (byte)InputData[13];

				}
				else
				{
					throw new Exception("Message is not complete");
				}
			}

			public Int32 ID
			{
				get
				{
					return _nID;
				}
			}

			public Int32 AI
			{
				get
				{
					return _nAI;
				}
			}

			public Int32 PFC
			{
				get
				{
					return _nPFC;
				}
			}

			public byte[] Value
			{
				get
				{
					return _Value;
				}
			}

			public override string ToString()
			{
				string sRet = "" + STX;

				// Substring keeps only the leading digits: an ID of 0x32 (50) gives "50", while
				// 123 would be cut to "12".
				sRet += _nID.ToString("00").Substring(0, 2); // ID
				sRet += _nAI.ToString("00").Substring(0, 2);  // AI
				sRet += _nPFC.ToString("0000").Substring(0, 4);  // PFC

				for (int p=0; p<_Value.Length; p++)
				{
					sRet += (char)_Value[p];
				}

				sRet += ETX;

				return sRet;
			}

			public String ValueToString()
			{
				string sRet = "";

				foreach (byte b in _Value)
				{
					char c = (char)b;

					// Spaces are dropped, so a set-point value of "    75" is shown as "75" in
					// error messages.
					if (c!= 0x20)
					{
						sRet += c;
					}
				}

				return sRet;
			}

		}

		/// <summary>
		/// Tracks one message through sending, an optional single resend and its reply, building up
		/// the reply text across several serial reads.
		/// </summary>
		private class SparkLinkCommand
		{
			public enum Status { Nothing, Queued, Process, FirstRepeat, TimeOut, Answered, Ack, Nack, Nack0 };

			private SparkLinkMessage _Command;
			private string _AnswerBuffer;
			private Status _Status;
			private DateTime _SendTime;


			public SparkLinkCommand(SparkLinkMessage cmd)
			{
				_AnswerBuffer = "";
				_Command = cmd;
				_Status = Status.Nothing;
				// Stays MinValue until the message is actually written to the port.
				_SendTime = DateTime.MinValue;
			}

			public Boolean Input(string s)
			{
				_AnswerBuffer += s;

				// ETX is checked first, so a buffer that holds both an ACK and a full frame counts
				// as Answered.
				if (_AnswerBuffer.Contains(""+ETX))
				{
					_Status = Status.Answered;
				}
				else if (_AnswerBuffer.Contains(""+ACK))
				{
					_Status = Status.Ack;
				}
				else if (_AnswerBuffer.Contains("" + NACK))
				{
					_Status = Status.Nack;
				}
				else if (_AnswerBuffer.Contains(""+NACK0))
				{
					_Status = Status.Nack0;
				}


				if (_Status == Status.Answered ||
					_Status == Status.Ack ||
					_Status == Status.Nack ||
					_Status == Status.Nack0)
				{
					return true;
				}

				return false;
			}

			public SparkLinkMessage Command
			{
				set
				{
					_Command = value;
				}

				get
				{
					return _Command;
				}

			}

			public Status CommandStatus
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

			public void CommandSendedNow()
			{
				_SendTime = DateTime.Now;

			}

			public DateTime SendTime
			{
				get
				{
					return _SendTime;
				}
			}

			public string Answer
			{
				get
				{
					return _AnswerBuffer;
				}
			}

		}

	}
}
