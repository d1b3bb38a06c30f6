// Stand-in for a valve's driver DLL (the valve maker's driver and the valve are not here): a valve
// with the number of positions its connection string names ("Positions=n", 6 when not given) that
// keeps the position it is switched to and refuses one it does not have. Configure it as a valve's
// driver: <Valve Driver="ValveStandIn.dll" Connection="Positions=10" />.
using System;
using ChrRuntime.DeviceControl;

namespace ValveStandIn
{
    public class StandInValve : ValveTalker.Driver
    {
        private int _nPositions = 6;

        private int _nPosition;

        public override void Open(string Connection)
        {
            if (Connection != null && Connection.StartsWith("Positions="))
                _nPositions = int.Parse(Connection.Substring(10));
        }

        public override void SetPosition(int nPosition)
        {
            if (nPosition < 1 || nPosition > _nPositions)
                throw new ArgumentOutOfRangeException("nPosition", "The valve has positions 1 to " + _nPositions);
            _nPosition = nPosition;
        }

        public override void Close()
        {
        }
    }
}
