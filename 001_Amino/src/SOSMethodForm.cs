/*
 * Shows a top-most countdown dialog with an image, caption and description, and plays a sound when
 * it appears. It raises OnTimeEllapsed either when the countdown runs out or when Start is pressed
 * before then. The constructor prepares a one-second timer and preloads the sound, and the Shown
 * event starts both. Cancel stops the timer and closes without raising the event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Media;

namespace Amino {
public class SOSMethodForm : System.Windows.Forms.Form {
    private System.ComponentModel.IContainer components = null;
    Button StartSOSButt;
    Button CancelButt;
    PictureBox ErrorImagePB;
    Label ErrorCaptionLBL;
    Label ErrorTextLBL;
    Label TimeToLoadLBL;

    public delegate void TimeEllapsed();
    private TimeEllapsed _timeEllapsed;
    int _EllapsedTime;
    Timer _EllapseTimer;
    SoundPlayer _PressureSound;
    ResourceManager _rm;


    public SOSMethodForm(Image i, string FormTitle, string Caption, string Description, int EllapsedTime, string Sound) {
        InitializeComponent();
        this._rm = new ResourceManager("Amino.LocalStrings.Strings", Assembly.GetExecutingAssembly());
        this.ErrorImagePB.Image = i;        
        this.Text = FormTitle;
        this.ErrorCaptionLBL.Text = Caption;
       
        this.ErrorTextLBL.Text = Description;
        this._EllapsedTime = EllapsedTime;
        this._EllapseTimer = new Timer();
        this._EllapseTimer.Interval = 1000;
        this._EllapseTimer.Tick += new EventHandler(OnTimerTick);
        this.TimeToLoadLBL.Text = this._rm.GetString("TimeToSOSStart1") + this._EllapsedTime.ToString() + this._rm.GetString("TimeToSOSStart2");
        // If creating or loading the player fails, the error is swallowed, leaving _PressureSound
        // null or unloaded. OnShow's own try then keeps a missing sound from stopping the
        // countdown.
        try {
            this._PressureSound = new SoundPlayer(Sound);
            this._PressureSound.Load();
        }
        catch (Exception exc2) {
        }
    }

    private void OnTimerTick(Object sender, EventArgs e) {
        try {
            // Any exception from Invoke is discarded, so a tick never throws.
            this.Invoke(new TimeEllapsed(OnInvokeTimerTick));
        }
        catch (Exception exc) {

        }
    }
    private void OnShow(Object sender, EventArgs e) {
        try {
            this._PressureSound.Play();
        }
        catch (Exception exc1) {
        }
        this._EllapseTimer.Start();
    }
    private void OnInvokeTimerTick() {
        this.TimeToLoadLBL.Text = this._rm.GetString("TimeToSOSStart1") + this._EllapsedTime.ToString() + this._rm.GetString("TimeToSOSStart2");
        // For example, with 10 seconds the first tick shows 10 and leaves 9. The eleventh tick
        // shows 0, drops the counter to -1, stops the timer and raises the event, about 11 seconds
        // after the form was shown.
        if (--this._EllapsedTime < 0) {
            this._EllapseTimer.Stop();            
            if (this._timeEllapsed != null) {
                this._timeEllapsed();
            }
        }
    }

    public event SOSMethodForm.TimeEllapsed OnTimeEllapsed {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            this._timeEllapsed += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            this._timeEllapsed -= value;
        }
    }

    protected override void Dispose(bool disposing) {
        if (disposing && (this.components != null)) {
            this.components.Dispose();
        }
        // The timer is not registered in components, so it is stopped and disposed here
        // explicitly.
        if (disposing && (this._EllapseTimer != null)) {
            this._EllapseTimer.Stop();
            this._EllapseTimer.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.StartSOSButt = new System.Windows.Forms.Button();
        this.CancelButt = new System.Windows.Forms.Button();
        this.ErrorImagePB = new System.Windows.Forms.PictureBox();
        this.ErrorCaptionLBL = new System.Windows.Forms.Label();
        this.ErrorTextLBL = new System.Windows.Forms.Label();
        this.TimeToLoadLBL = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.ErrorImagePB)).BeginInit();
        this.SuspendLayout();
        // 
        // StartSOSButt
        // 
        this.StartSOSButt.Location = new System.Drawing.Point(130, 150);
        this.StartSOSButt.Name = "StartSOSButt";
        this.StartSOSButt.Size = new System.Drawing.Size(139, 26);
        this.StartSOSButt.TabIndex = 0;
        this.StartSOSButt.Text = "Start SOS Method now";
        this.StartSOSButt.UseVisualStyleBackColor = true;
        this.StartSOSButt.Click += new System.EventHandler(this.StartSOSButt_Click);
        // 
        // CancelButt
        // 
        this.CancelButt.Location = new System.Drawing.Point(275, 150);
        this.CancelButt.Name = "CancelButt";
        this.CancelButt.Size = new System.Drawing.Size(99, 26);
        this.CancelButt.TabIndex = 1;
        this.CancelButt.Text = "Cancel";
        this.CancelButt.UseVisualStyleBackColor = true;
        this.CancelButt.Click += new System.EventHandler(this.CancelButt_Click);
        // 
        // ErrorImagePB
        // 
        this.ErrorImagePB.Location = new System.Drawing.Point(12, 12);
        this.ErrorImagePB.Name = "ErrorImagePB";
        this.ErrorImagePB.Size = new System.Drawing.Size(80, 80);
        this.ErrorImagePB.TabIndex = 2;
        this.ErrorImagePB.TabStop = false;
        // 
        // ErrorCaptionLBL
        // 
        this.ErrorCaptionLBL.AutoSize = true;
        this.ErrorCaptionLBL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ErrorCaptionLBL.Location = new System.Drawing.Point(110, 12);
        this.ErrorCaptionLBL.Name = "ErrorCaptionLBL";
        this.ErrorCaptionLBL.Size = new System.Drawing.Size(61, 16);
        this.ErrorCaptionLBL.TabIndex = 3;
        this.ErrorCaptionLBL.Text = "Caption";
        // 
        // ErrorTextLBL
        // 
        this.ErrorTextLBL.Location = new System.Drawing.Point(113, 41);
        this.ErrorTextLBL.Name = "ErrorTextLBL";
        this.ErrorTextLBL.Size = new System.Drawing.Size(261, 56);
        this.ErrorTextLBL.TabIndex = 4;
        this.ErrorTextLBL.Text = "label1";
        // 
        // TimeToLoadLBL
        // 
        this.TimeToLoadLBL.AutoSize = true;
        this.TimeToLoadLBL.Location = new System.Drawing.Point(110, 115);
        this.TimeToLoadLBL.Name = "TimeToLoadLBL";
        this.TimeToLoadLBL.Size = new System.Drawing.Size(195, 13);
        this.TimeToLoadLBL.TabIndex = 5;
        this.TimeToLoadLBL.Text = "SOS-Methode wird in 10 sek. geladen...";
        // 
        // SOSMethodForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(386, 188);
        this.Controls.Add(this.TimeToLoadLBL);
        this.Controls.Add(this.ErrorTextLBL);
        this.Controls.Add(this.ErrorCaptionLBL);
        this.Controls.Add(this.ErrorImagePB);
        this.Controls.Add(this.CancelButt);
        this.Controls.Add(this.StartSOSButt);
        this.DoubleBuffered = true;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SOSMethodForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Error Caption";
        this.TopMost = true;
        this.Shown += new EventHandler(this.OnShow);
        ((System.ComponentModel.ISupportInitialize)(this.ErrorImagePB)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    private void StartSOSButt_Click(object sender, EventArgs e) {
        // Enabled is read before stopping, so the event fires only while the countdown is still
        // pending. If the countdown already ran out, subscribers were notified by the tick and are
        // not called a second time.
        bool pending = this._EllapseTimer.Enabled;
        this._EllapseTimer.Stop();
        if (pending && this._timeEllapsed != null) {
            this._timeEllapsed();
        }
        this.Close();
    }

    /// <summary>
    /// Stopping first ensures no later tick raises the event after the user chose to cancel.
    /// </summary>
    private void CancelButt_Click(object sender, EventArgs e) {
        this._EllapseTimer.Stop();
        this.Close();
    }
}
}
