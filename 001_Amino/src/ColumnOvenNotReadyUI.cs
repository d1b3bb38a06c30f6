/*
 * A Windows Forms control that shows how long the column oven should take to reach a target
 * temperature. Each reading passed to SetTemperatureInput goes into a TemperatureForecast. The
 * forecast time is then handed to UpdateStatusValue on the control's own thread through Invoke.
 * That method builds the status label from localized string pieces. If the forecaster throws, the
 * label is asked to show dashes instead of a time.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Reflection;

namespace Amino
{
    public class ColumnOvenNotReadyUI : UserControl
    {
        delegate void CallVoidTimeSpanBoolFunc(TimeSpan t, bool b);
        /// <summary>
        /// Keeps every reading added so far and is asked for a fresh forecast after each one.
        /// </summary>
        private TemperatureForecast _TempForecaster;
        /// <summary>
        /// Target temperature; it is passed to the forecaster and also written into the status
        /// text.
        /// </summary>
        private float _InitTemperature;
        ResourceManager _rm;

        private System.ComponentModel.IContainer components = null;
        private Label StatusValueLBL;
        private Label label1;
        private Label TitleLBL;
        private PictureBox IconPB;

        public ColumnOvenNotReadyUI(float InitTemperature)
        {
            InitializeComponent();
            _rm = new ResourceManager("Amino.LocalStrings.Strings", Assembly.GetExecutingAssembly());
            _InitTemperature = InitTemperature;
            _TempForecaster = new TemperatureForecast();
        }

        public void SetTemperatureInput(float CurrentTemperature)
        {
            _TempForecaster.AddTemperature(CurrentTemperature);
            try
            {
                // Invoke runs UpdateStatusValue on the thread that owns the control, so readings
                // may arrive from another thread; true marks the forecast as usable.
                this.Invoke(new CallVoidTimeSpanBoolFunc(UpdateStatusValue), new object[] { _TempForecaster.ForceastTemperature(_InitTemperature), true });
            }
            catch (Exception)
            {
                //not enough readings to give anything resembling a reliable estimate
                this.Invoke(new CallVoidTimeSpanBoolFunc(UpdateStatusValue), new object[] { null, false });
            }
        }

        private void UpdateStatusValue(TimeSpan t, bool bInvalid)
        {
            // With zero whole minutes and zero seconds and a usable forecast, the label turns
            // green and no countdown is shown.
            if (((int)t.TotalMinutes == 0) && (t.Seconds == 0))
            {
                if (bInvalid)
                {
                    //already heated up
                    StatusValueLBL.Text = _rm.GetString("TemperatureForecasteReady");
                    StatusValueLBL.ForeColor = Color.Green;
                    return;
                }
            }
            //set the label
            StatusValueLBL.Text = _rm.GetString("TemperatureForecastePart1") + _InitTemperature.ToString() + _rm.GetString("TemperatureForecastePart2");

            if (bInvalid)
            {
                // Squaring then taking the square root gives the absolute value, so -3 minutes
                // shows as "3 min"; with no whole minutes, 0:42 shows only "42s".
                if ((int)t.TotalMinutes != 0)
                    StatusValueLBL.Text += ((int)Math.Sqrt((Math.Pow((int)t.TotalMinutes, 2)))).ToString() + " min ";
                StatusValueLBL.Text += ((int)Math.Sqrt((Math.Pow(t.Seconds, 2)))).ToString() + "s";
            }
            else
            {
                StatusValueLBL.Text += "--min --s";
            }
            StatusValueLBL.ForeColor = Color.Black;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnOvenNotReadyUI));
            this.StatusValueLBL = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.TitleLBL = new System.Windows.Forms.Label();
            this.IconPB = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.IconPB)).BeginInit();
            this.SuspendLayout();
            // 
            // StatusValueLBL
            // 
            this.StatusValueLBL.AccessibleDescription = null;
            this.StatusValueLBL.AccessibleName = null;
            resources.ApplyResources(this.StatusValueLBL, "StatusValueLBL");
            this.StatusValueLBL.Font = null;
            this.StatusValueLBL.Name = "StatusValueLBL";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // TitleLBL
            // 
            this.TitleLBL.AccessibleDescription = null;
            this.TitleLBL.AccessibleName = null;
            resources.ApplyResources(this.TitleLBL, "TitleLBL");
            this.TitleLBL.Name = "TitleLBL";
            // 
            // IconPB
            // 
            this.IconPB.AccessibleDescription = null;
            this.IconPB.AccessibleName = null;
            resources.ApplyResources(this.IconPB, "IconPB");
            this.IconPB.BackgroundImage = null;
            this.IconPB.Font = null;
            this.IconPB.Image = Images.ColumnOvenWarning;
            this.IconPB.ImageLocation = null;
            this.IconPB.Name = "IconPB";
            this.IconPB.TabStop = false;
            // 
            // ColumnOvenNotReadyUI
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.StatusValueLBL);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TitleLBL);
            this.Controls.Add(this.IconPB);
            this.Font = null;
            this.Name = "ColumnOvenNotReadyUI";
            ((System.ComponentModel.ISupportInitialize)(this.IconPB)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
