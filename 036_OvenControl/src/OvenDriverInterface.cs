using System.Windows.Forms;

namespace OvenControl
{
    /// <summary>
    /// Base of an oven driver DLL (JetStreamV22B, Mistral). OvenControler creates the subclass that
    /// a driver DLL holds; the driver reports its traffic, its errors and the oven's temperature
    /// through the three events, raised by the Call methods (public: the drivers' helper classes
    /// call them from outside).
    /// </summary>
    public abstract class OvenDriverInterface
    {
        public delegate void DeviceSend(string DeviceCommunication);
        public delegate void TemperatureChanged(float fNewTemperature);

        public event DeviceSend OnDeviceSend;
        public event DeviceSend OnDeviceError;
        public event TemperatureChanged OnTemperatureChanged;

        /// <summary>
        /// Opens the oven with the parameter string of the driver's input control ("Port(n)").
        /// </summary>
        public abstract void Open(string Parameter);
        public abstract void Close();
        public abstract void SetTemperature(float fTemp);

        /// <summary>
        /// The driver's own settings control, shown in the configurator's plug-in page.
        /// </summary>
        public abstract Control GetInput();
        public abstract string GetInputParameter(Control c);
        public abstract void SetInputParameter(Control c, string Input);
        public abstract string DriverName { get; }

        public void CallDeviceSend(string DeviceCommunication)
        {
            if (OnDeviceSend != null)
                OnDeviceSend(DeviceCommunication);
        }

        public void CallDeviceError(string DeviceCommunication)
        {
            if (OnDeviceError != null)
                OnDeviceError(DeviceCommunication);
        }

        public void CallTemperatureChanged(float fNewTemperature)
        {
            if (OnTemperatureChanged != null)
                OnTemperatureChanged(fNewTemperature);
        }
    }
}
