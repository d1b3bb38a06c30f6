namespace LorsaRia
{
    partial class MethodCtrl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MethodCtrl));
            this.TabPictures = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // TabPictures
            // 
            this.TabPictures.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TabPictures.ImageStream")));
            this.TabPictures.TransparentColor = System.Drawing.Color.Fuchsia;
            // The seven .bmp images are not in the tree: blank placeholders stand in for them.
            for (int i = this.TabPictures.Images.Count; i < 7; i++)
                this.TabPictures.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.TabPictures.Images.SetKeyName(0, "AS.bmp");
            this.TabPictures.Images.SetKeyName(1, "Chromatogramm.bmp");
            this.TabPictures.Images.SetKeyName(2, "doku.bmp");
            this.TabPictures.Images.SetKeyName(3, "info.bmp");
            this.TabPictures.Images.SetKeyName(4, "Run.bmp");
            this.TabPictures.Images.SetKeyName(5, "sample.bmp");
            this.TabPictures.Images.SetKeyName(6, "Waage.bmp");
            // 
            // MethodCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MethodCtrl";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ImageList TabPictures;
    }
}
