/*
 * Provides a pump settings editor as a user control. Designer-made boxes hold the cycle, flow
 * rate, pressure limits, ID and name, while a GenerellDevicePropertie control built in the
 * constructor holds the address, driver and serial port settings. Each property reads or writes
 * its control directly, so the controls are the only store of these values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SytaRio;
using SolbeVo.Configuration;
using ChrRuntime;
using RALRONEX;

using System.IO.Ports;

namespace PumpExtension
{
    public partial class PumpProperties : UserControl
    {
        //Definiton of General-Props (See Controls: Port, Baudrate, Driver, etc.)
        private GenerellDevicePropertie _GeneralProp;

        public PumpProperties()
        {
            // Must run first, since it creates the designer fields that every property below
            // reads.
            InitializeComponent();

            //GeneralProp
            _GeneralProp = new GenerellDevicePropertie();
            
            //Hide check boxes
            foreach (Control c in _GeneralProp.Controls)
            {
                // Only direct children of the embedded control are checked, so check boxes nested
                // deeper stay visible.
                if (c is CheckBox)
                    c.Hide();
            }
            // The position is in this control's coordinates, alongside the controls laid out by
            // the designer.
            _GeneralProp.Location = new System.Drawing.Point(10, 27);
            this.Controls.Add(_GeneralProp);
        }


        public int Adr
        {
            get { return _GeneralProp.Adress; }
            set { _GeneralProp.Adress = value; }
        }
        public float Cycle
        {
            // The cast to int drops any fraction, so a value set as 12.7 reads back as 12.
            get { return (int)CycleNUD.Value; }
            // NumericUpDown rejects values outside its Minimum and Maximum (here up to 1000000)
            // with ArgumentOutOfRangeException, and the same holds for every numeric setter below.
            set { CycleNUD.Value = Convert.ToDecimal((float)value); }
        }
        public string DriverDLL
        {
            get { return _GeneralProp.Driver; }
            set { _GeneralProp.Driver = value; }
        }

        public float Value
        {
            get { return (float)FlowRateNUD.Value; }
            // The flow rate keeps two decimal places and tops out at 1000.
            set { FlowRateNUD.Value = Convert.ToDecimal((float)value); }
        }
        public int Max
        {
            get { return (int)MaxPressureNUD.Value; }
            set { MaxPressureNUD.Value = Convert.ToDecimal(value); }
        }
        public int ID
        {
            get { return (int)PumpIDNUD.Value; }
            set { PumpIDNUD.Value = Convert.ToDecimal(value); }
        }

        public int Min
        {
            get { return (int)MinPressureNUD.Value; }
            set { MinPressureNUD.Value = Convert.ToDecimal(value); }
        }
        public string PumpName
        {
            get { return NameEB.Text; }
            set { NameEB.Text = value; }
        }




       public List<ConfigurationOptionalParameter> OptinalPar
        {
            get { return OptionalParameterCtrl.GetParamter(); }
            set { OptionalParameterCtrl.SetParamter(value); }
        }

       #region Port-Properties
       public int Port 
       {
           get { return _GeneralProp.Port; }
           set { _GeneralProp.Port = value; }
       }
       public int PortBaudRate
       {
           get { return _GeneralProp.BaudRate; }
           set { _GeneralProp.BaudRate = value; }
       }
       public int PortDataBits
       {
           get { return _GeneralProp.DataBits; }
           set { _GeneralProp.DataBits = value; }
       }
       public StopBits PortStopBits
       {
           get { return _GeneralProp.StopBits; }
           set { _GeneralProp.StopBits = value; }
       }
       public Parity PortParity
       {
           get { return _GeneralProp.Parity; }
           set { _GeneralProp.Parity = value; }
       }
       #endregion

    }
}
