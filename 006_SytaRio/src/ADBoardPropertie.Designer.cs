namespace SytaRio
{
    partial class ADBoardPropertie
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private ExitButton ExitButton;
        private ADCSourcePropertie ADCSourcePropertieControl;
        private System.Windows.Forms.Button OKButt;
        private System.Windows.Forms.Label TitleLBL;
        private System.Windows.Forms.Label FirmwareLBL;
        private System.Windows.Forms.Label FirmwareVersionLBL;



    }
}
