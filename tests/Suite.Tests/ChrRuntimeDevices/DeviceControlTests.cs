using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ChrRuntime.DeviceControl;
using RALRONEX;
using SolbeVo.Configuration;
using Xunit;

namespace Suite.Tests.ChrRuntimeDevices
{
    /// <summary>
    /// ChrRuntime's device control (016) built from an instrument configuration file, against the
    /// stand-in pump and autosampler (stubs/MultComStandIn) that socat links to COM7 in a temporary
    /// working folder or to a loopback TCP port, and the stand-in valve driver (stubs/ValveStandIn).
    /// </summary>
    [Collection("Windows Forms")]
    public class DeviceControlTests : StandInFolder
    {
        private readonly ConcurrentQueue<KeyValuePair<BaseDevice.CommandTyp, object>> Answers = new ConcurrentQueue<KeyValuePair<BaseDevice.CommandTyp, object>>();
        private readonly ConcurrentQueue<KeyValuePair<object, BaseDevice.ErrorCode>> Errors = new ConcurrentQueue<KeyValuePair<object, BaseDevice.ErrorCode>>();
        private DeviceControl Control;
        private bool InitReady;

        public DeviceControlTests() : base("devices")
        {
        }

        public override void Dispose()
        {
            if (Control != null)
                Control.Dispose();
            base.Dispose();
        }

        private static string Devices => StandIn("MultComStandIn.exe", "pump=1 sampler=2");

        // device null: nothing answers on the line.
        private void SerialLine(string device)
        {
            Assert.True(SerialLine("COM7", device));
        }

        private int TcpLine()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Socat("TCP-LISTEN:" + port + ",bind=127.0.0.1,reuseaddr,fork " + Devices);
            Assert.True(Wait(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } }, 5));
            return port;
        }

        private void Start(Action<ConfigurationFile> configure)
        {
            ConfigurationFile config = new ConfigurationFile();
            configure(config);
            config.Save(Path.Combine(Folder, "Instrument.ccf"));
            ConfigFileReader cfg = new ConfigFileReader(Path.Combine(Folder, "Instrument.ccf"));
            cfg.ReadFile();
            Control = new DeviceControl(cfg);
            Control.OnCommandRecieved += (typ, data) => Answers.Enqueue(new KeyValuePair<BaseDevice.CommandTyp, object>(typ, data));
            Control.OnError += (data, code) => Errors.Enqueue(new KeyValuePair<object, BaseDevice.ErrorCode>(data, code));
            Control.OnInitReady += () => InitReady = true;
        }

        private static ConfigurationPump SerialPump(int adr) => new ConfigurationPump { Port = 7, Adr = adr, Max = 400, DriverDLL = "" };

        private static bool Wait(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
                Thread.Sleep(50);
            return done();
        }

        private T Answer<T>(BaseDevice.CommandTyp typ, Func<T, bool> match, int seconds = 5) where T : class
        {
            T found = null;
            Wait(() => (found = Answers.Where(a => a.Key == typ).Select(a => a.Value as T).LastOrDefault(a => a != null && match(a))) != null, seconds);
            return found;
        }

        private BaseDevice.PumpStatusAnwser PumpStatus()
        {
            while (Answers.TryDequeue(out _)) { }
            Control.GetPumpStatus();
            return Answer<BaseDevice.PumpStatusAnwser>(BaseDevice.CommandTyp.PUMPASK, a => true);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SerialOrNetworkPumpInitialisesAndItsStatusReadsBackTheFlowSet(bool network)
        {
            ConfigurationPump pump = SerialPump(1);
            if (network)
            {
                pump.IsNetwork = true;
                pump.NetwortkAdress = "127.0.0.1";
                pump.NetworkPort = TcpLine();
            }
            else
                SerialLine(Devices);
            Start(c => c.Pump = pump);

            Assert.True(Control.DeviceInit(), string.Join(",", Errors.Select(e => e.Key + " " + e.Value)));
            Assert.True(Wait(() => InitReady, 10), "init not ready; errors: " + string.Join(",", Errors.Select(e => e.Value)));
            Assert.True(Control.SetPumpValue(1.5f));
            Assert.True(Wait(() => Answers.Any(a => a.Key == BaseDevice.CommandTyp.PUMPVALUE && (BaseDevice.CommandStatus)a.Value == BaseDevice.CommandStatus.OK), 5));
            Assert.Equal(1.5f, PumpStatus().value);
            Assert.Empty(Errors);
        }

        [Fact]
        public void PumpGradientRunsItsTimeTablePointsInOrder()
        {
            SerialLine(Devices);
            Start(c => c.Pump = SerialPump(1));
            Assert.True(Control.DeviceInit());
            Assert.True(Wait(() => InitReady, 10));

            List<BaseDevice.TimeTablePoint> gradient = new List<BaseDevice.TimeTablePoint>
            {
                new BaseDevice.TimeTablePoint(BaseDevice.TimeTablePoint.TimeProgrammableCommands.PUMPVALUE, 0, 1),
                new BaseDevice.TimeTablePoint(BaseDevice.TimeTablePoint.TimeProgrammableCommands.PUMPVALUE, 0.02f, 2),
                new BaseDevice.TimeTablePoint(0.04f, 60, 40, 0, 0),
            };
            Control.PumpClear();
            Control.LoadPumpGradient(gradient);
            Control.PumpInit();
            Control.StartPump();

            List<string> seen = new List<string>();
            DateTime end = DateTime.Now.AddSeconds(6);
            while (DateTime.Now < end && seen.LastOrDefault() != "2/60/40")
            {
                BaseDevice.PumpStatusAnwser s = PumpStatus();
                Assert.Equal(BaseDevice.PumpStatusAnwser.PumpTable.RUN, s.table);
                string state = s.value + "/" + s.solvents.SolventA + "/" + s.solvents.SolventB;
                if (seen.LastOrDefault() != state)
                    seen.Add(state);
                Thread.Sleep(100);
            }
            Assert.Equal(new[] { "1/100/0", "2/100/0", "2/60/40" }, seen);
        }

        [Fact]
        public void AutosamplerInjectsAVialAndReportsTheInjection()
        {
            SerialLine(Devices);
            Start(c => { c.Pump = SerialPump(1); c.Sampler = new ConfigurationSampler { Port = 7, Adr = 2, DriverDLL = "" }; });
            Assert.True(Control.DeviceInit());
            Assert.True(Wait(() => InitReady, 10));
            Assert.True(Control.AutosamplerAvailable());

            // The autosampler controller's way: program the line (vials 3 to 3, one injection), start, inject.
            Assert.True(Control.SetAutosamplerVial(3) && Control.SetAutosamplerLast(3) && Control.SetAutosamplerRepeat(0)
                && Control.SetAutosamplerVolume(10) && Control.SetAutosamplerTime(10) && Control.AutosamplerProg());
            Assert.True(Control.AutosamplerStart());
            Assert.True(Control.AutosamplerInjection());
            BaseDevice.AutosamplerStatusAnwser injected = null;
            Assert.True(Wait(() =>
            {
                Control.GetAutosamplerStatus();
                Thread.Sleep(200);
                return (injected = Answer<BaseDevice.AutosamplerStatusAnwser>(BaseDevice.CommandTyp.AUTOSSTATUS,
                    a => a.Status == BaseDevice.AutosamplerStatusAnwser.AutosamplerStatus.INJECTED, 0)) != null;
            }, 6));
            Assert.Equal(3, injected.nVial);
        }

        // The pump gets its identity request and two retries' worth of time (2 x 5 s), then the
        // timeout error; the settings queued behind it are dropped by CancelAllCommands.
        [Fact]
        public void SilentDeviceRaisesTimeOutAndCancelAllCommandsEmptiesTheQueue()
        {
            SerialLine(null);
            Start(c => c.Pump = SerialPump(1));
            BaseDevice.DeviceTyp? ignored = null;
            Control.OnIgnoreDevice += typ => ignored = typ;
            Assert.True(Control.DeviceInit());
            Assert.Equal(1, Control.PumpDevice.CountCommands(BaseDevice.CommandTyp.PUMPMAX));

            Assert.True(Wait(() => Errors.Any(), 15));
            Assert.Equal(new KeyValuePair<object, BaseDevice.ErrorCode>(BaseDevice.CommandTyp.PUMPID, BaseDevice.ErrorCode.TimeOut), Errors.First());
            Assert.Equal(BaseDevice.DeviceTyp.Pump, ignored);
            Control.CancelAllCommands();
            Assert.Equal(0, Control.PumpDevice.CountCommands(BaseDevice.CommandTyp.PUMPMAX));
            Assert.False(InitReady);
        }

        [Fact]
        public void ValveTalkerSwitchesAValveAndRaisesPositionChanged()
        {
            Start(c =>
            {
                c.Valves = new ConfigurationValve();
                c.Valves.Valves.Add(new ConfigurationValveEntry { DriverDLL = Out("ValveStandIn.dll"), ConnectionString = "Positions=4" });
            });
            List<string> positions = new List<string>(), errors = new List<string>();
            Control.Valves.OnPositionChanged += (id, pos) => positions.Add(id + ":" + pos);
            Control.Valves.OnError += (code, message) => errors.Add(code + " " + message);
            // Valves only: no device to initialise, the valves' drivers are opened.
            Assert.False(Control.DeviceInit());

            Control.Valves.SetValvePosition(0, 3);
            Control.Valves.SetValveNextPosition(0, 4);
            Control.Valves.SetValveNextPosition(0, 4);
            Assert.Equal(new[] { "0:3", "0:4", "0:1" }, positions);
            Assert.Empty(errors);

            Control.Valves.SetValvePosition(0, 5);
            Control.Valves.SetValvePosition(1, 1);
            Assert.Equal(3, positions.Count);
            Assert.Equal(ValveTalker.ERROR_POSITION, int.Parse(errors[0].Split(' ')[0]));
            Assert.Equal(ValveTalker.ERROR_NO_VALVE, int.Parse(errors[1].Split(' ')[0]));
        }
    }
}
