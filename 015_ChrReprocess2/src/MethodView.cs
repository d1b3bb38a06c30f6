/*
 * Hosts a method editor for a reprocessed file, plus two buttons to export the method and import
 * evaluation parameters. CreateMethod extracts the instrument configuration attached to Filename
 * into a temp file, asking the user for one and attaching it if none exists. It then builds the
 * editor from that configuration. Export goes through UpdateMethod, which saves the edited method
 * and writes an audit trail diff. Import and SaveIntegrationParameter merge calculation and
 * integration settings between the editor and another method file. Every public call except
 * GetEditingMethod and LoadedInstrument relies on CreateMethod having produced the editor.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;

using SolbeVo;
using SolbeVo.ConfigFileContainer;
using SolbeVo.Method;
using SolbeVo.Calibration;

using LorsaRia;

#endregion

namespace ChrReprocess2
{
    public class MethodView : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Localized strings come from the assembly that contains MainForm. They supply the dialog
        /// filters, the audit trail text and the chromatogram name.
        /// </summary>
        private ResourceManager rm=new ResourceManager("ChrReprocess2.Strings.Strings",typeof(MainForm).Assembly);

        #region AuditTrail
        public delegate void AddToAuditTrail(string Text);
        /// <summary>
        /// Raised only when parameters are imported. The text is the localized update message
        /// followed by the imported file's name.
        /// </summary>
        public event AddToAuditTrail OnAddToAuditTrail;
        #endregion

        #region member
        /// <summary>
        /// The working file the editor loads and saves calibration links against. Its attached
        /// configuration is read back in CreateMethod.
        /// </summary>
        private string Filename;
        /// <summary>
        /// Only used as the source name written into the export audit entry.
        /// </summary>
        private string BaseFileName;
        private bool _bOnlyView;
        private EvtaVan.ChromUser User;
        /// <summary>
        /// Null until CreateMethod succeeds, and replaced each time RefreshConfiguration runs.
        /// </summary>
        private LorsaRia.MethodCtrl MethodControl;
        private RALRONEX.ConfigFileReader Instrument=null;
        private Button ActualButton;
        private Button ImportCalcParButton;

        #endregion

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MethodView));
            this.ActualButton = new Button();
            this.ImportCalcParButton = new Button();
            this.SuspendLayout();
            // 
            // ActualButton
            // 
            resources.ApplyResources(this.ActualButton, "ActualButton");
            this.ActualButton.Name = "ActualButton";
            this.ActualButton.UseVisualStyleBackColor = true;
            this.ActualButton.Click += new EventHandler(this.OnClickActualizise);
            // 
            // ImportCalcParButton
            // 
            resources.ApplyResources(this.ImportCalcParButton, "ImportCalcParButton");
            this.ImportCalcParButton.Name = "ImportCalcParButton";
            this.ImportCalcParButton.UseVisualStyleBackColor = true;
            this.ImportCalcParButton.Click += new EventHandler(this.OnLoadIntegrationParameter);
            // 
            // MethodView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ImportCalcParButton);
            this.Controls.Add(this.ActualButton);
            this.Name = "MethodView";
            this.ResumeLayout(false);
        }

        #region Set initial Values

        /// <summary>
        /// Konstruktor der Klasse
        /// </summary>
        public MethodView(string Filename, string OriginalFileName, EvtaVan.ChromUser LoggedUser, bool bOnlyView)
        {
            InitializeComponent();

            User = LoggedUser;
            this.Filename=Filename;
            this.BaseFileName = OriginalFileName;

            _bOnlyView = bOnlyView;
            // The import button is hidden for view-only sessions. The export button stays visible
            // unless CreateMethod fails.
            ImportCalcParButton.Visible = !_bOnlyView;

            CreateMethod();
        }
        #endregion

        #region Erzeugung Methodenearbeitung

        /// <summary>
        /// ReStore returns nonzero on failure. That failure, or any exception, is turned into the
        /// fallback path that picks an instrument configuration.
        /// </summary>
        private void CreateMethod()
        {
            string InstrumentFile = null;
            string TempMethodFile = null;

            try
            {
                try
                {
                    TempMethodFile = Path.GetTempFileName();
                    if (ConfigFileStoreControl.ReStore(this.Filename, TempMethodFile) != 0)
                        throw new Exception();
                }
                catch (Exception)
                {
                    // Suche ob Konfiguration angehaengt
                    RALRONEX.InstrumentSelection FormGetInstruments = new RALRONEX.InstrumentSelection();
                    // Lists the configuration files in the application's System folder, limited to
                    // those the user may use. A null result means there is nothing to offer.
                    InstrumentFile = FormGetInstruments.LoadInstruments(Application.StartupPath + "\\System\\", User.AllowedConfigFileList);
                    if (InstrumentFile == null)
                    {

                        if (MessageBox.Show(this, "No Config file avaible, do you want to add one?", "ChrReprocess", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {

                            // The dialog result is not checked. Only whether an instrument ended
                            // up selected decides whether InstrumentFile gets set.
                            FormGetInstruments.ShowDialog(this);
                            if (FormGetInstruments.GetSelInstrument() != null)
                                InstrumentFile = FormGetInstruments.GetSelInstrument().Filename;
                        }
                        else
                            throw new Exception("No config file Avaible");

                    }
                    if (InstrumentFile == null)
                        throw new Exception("No config file avaible.");

                    // Attaches the chosen configuration to Filename. It then retries the
                    // extraction, so the rest of the method always reads the configuration from
                    // the temp file.
                    ConfigFileStoreControl.Store(Filename, InstrumentFile);

                    if (ConfigFileStoreControl.ReStore(Filename, TempMethodFile) != 0)
                        throw new Exception("Restoring after reload failed");
                }


                Instrument = new RALRONEX.ConfigFileReader(TempMethodFile);
                Instrument.ReadFile();

                // On a refresh the old editor is taken off the form and destroyed before its
                // replacement is added. This avoids two editors stacked at the origin.
                if (MethodControl != null)
                {
                    this.Controls.Remove(MethodControl);
                    MethodControl.Destroy();
                }

                MethodControl = new MethodCtrl(Instrument);
                MethodControl.LoadedFileName = Filename;
                if (_bOnlyView)
                {
                    EvtaVan.ChromUser NewUser = new EvtaVan.ChromUser();
                    NewUser.Username = User.Username;
                    // A view-only session gets a copy of the user that keeps only the name. It
                    // carries a fixed set of rights instead of the real user's rights.
                    NewUser.UserLevel = new EvtaVan.ChromUser.UserRights(false, false, false, false, false, false, false, false, false, false, false, false, true, true, true, true, true, true);
                    MethodControl.CurrentUser = NewUser;
                }
                else
                    MethodControl.CurrentUser = User;

                MethodControl.IsOnlyView = _bOnlyView;
                MethodControl.ReprocessView = true;
                MethodControl.ShowMouseOverHelps(false);

                MethodControl.SetGraficPeakTableChromatogram(Filename, rm.GetString("InsertMeName"));
                
                ((Control)MethodControl).Width += 35;
                ((Control)MethodControl).SizeChanged += new EventHandler(MethodControl_SizeChanged);

                MethodControl.IntegrationParameterChanged += new EventHandler(MethodControl_IntegrationParameterChanged);

                this.Controls.Add(MethodControl);
                // Button rights always follow the real user, even in view-only mode. Import needs
                // the reintegrate right, and export needs the right to edit or to create methods.
                ImportCalcParButton.Enabled = ((this.User.UserLevel.bCanReintegrate));
                ActualButton.Enabled = ((this.User.UserLevel.bCanEditMethod) ||
                    (this.User.UserLevel.bCanCreateMethod));
            }
            catch (Exception)
            {
                // Any failure leaves the view without a usable editor. Export is hidden, and the
                // temp file is removed right away.
                ActualButton.Hide();
                if (TempMethodFile != null)
                {
                    try
                    {
                        File.Delete(TempMethodFile);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        TempMethodFile = null;
                    }
                }
            }

            if (MethodControl != null)
                ((Control)MethodControl).Focus();

            try
            {
                // File.Exists returns false for null. After the catch path nulls TempMethodFile,
                // this cleanup does nothing. On success it deletes the temp file once the
                // configuration has already been read into Instrument.
                if (File.Exists(TempMethodFile))
                    File.Delete(TempMethodFile);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Forwards the editor's change notice to listeners with this view as the sender.
        /// </summary>
        private void MethodControl_IntegrationParameterChanged(object sender, EventArgs e)
        {
            if (OnIntegrationParamterChanged != null)
                OnIntegrationParamterChanged(this, e);
        }

        #endregion

        #region public part

        /// <summary>
        /// Rebuilds the editor from the file's attached configuration. It then reapplies the
        /// layout, because the new editor starts at default placement.
        /// </summary>
        public void RefreshConfiguration()
        {
            CreateMethod();
            // Size update
            OnSizeChanged(new EventArgs());
        }

        /// <summary>
        /// The configuration read during the last successful CreateMethod, or null before one.
        /// </summary>
        public RALRONEX.ConfigFileReader LoadedInstrument
        {
            get
            {
                return Instrument;
            }
        }
        #endregion

        #region internal editor events

        private void MethodControl_SizeChanged(object sender, EventArgs e)
        {
            OnSizeChanged(new EventArgs());
        }

        /// <summary>
        /// Places the editor at the origin, with the export button right-aligned 3 px below it and
        /// the import button 3 px to its left. Example: with an editor Right of 500, a Bottom of
        /// 400 and buttons 75 and 100 wide, export lands at (425, 403) and import at (322, 403).
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (MethodControl != null)
            {
                MethodControl.Location = new Point(0, 0);
                ActualButton.Location = new Point(MethodControl.Right - ActualButton.Width, MethodControl.Bottom + 3);
                ImportCalcParButton.Location = new Point(ActualButton.Left - ImportCalcParButton.Width - 3, ActualButton.Top);
            }
        }


        #endregion
        #region Public interface definition

        public void SetMethod(MethodContainer Method)
        {
            MethodControl.Method = Method;
            // Tells the editor the method now belongs to Filename, not to the file it was loaded
            // from.
            MethodControl.OnMethodeOpened(Filename);
        }

        public MethodContainer GetEditingMethod()
        {
            if (MethodControl == null)
                return null;
            return MethodControl.Method;
        }

        /// <summary>
        /// Enforces a method to be written to an Filename and add a entry in the audit trail
        /// </summary>
        /// <param name="FilenameToSave">Filename of the Method to be written</param>
        public void UpdateMethod(string FilenameToSave)
        {
            
            // An audit trail that fails to load stays as a new, empty trail, so the later append
            // still has somewhere to go.
            MethodAuditTrail At=new MethodAuditTrail();
            MethodContainer OldMethod = new MethodContainer() ,NewMethod = new MethodContainer();

            try
            {
                At.Load(FilenameToSave);
            }
            catch (System.Exception)
            {
            }

            // Load the old in memory
            try
            {
                // The file's content before the save is kept for the diff. If no readable method
                // exists there yet, OldMethod is null and no change entry is written.
                if (OldMethod.Load(FilenameToSave) != 0)
                    throw new System.Exception();
            }
            catch (System.Exception)
            {
                OldMethod = null;
            }

            // Save the new Method
            if ((MethodControl != null) && (MethodControl.Method != null))
            {
                // Unlike the audit steps, a failed save throws out of UpdateMethod. The caller
                // shows it to the user.
                if (MethodControl.Method.Save(FilenameToSave, true, User.Username) != 0)
                    throw new Exception("Can not update the Method");
                MethodControl.OnMethodeSaved(FilenameToSave);
            }

            // Write audit Trail
            try
            {
                if (OldMethod != null)
                {
                    // The saved file is reloaded rather than reusing the in-memory method. The
                    // diff then compares exactly what was on disk before and after.
                    if(NewMethod.Load(FilenameToSave)!=0)
                        throw new System.Exception();
                    At.ApendMethodChanged(OldMethod, NewMethod, User.Username);
                    At.Save(FilenameToSave,User.Username);
                }
            }
            catch (System.Exception)
            {
            }
        }

        public void SelectAcquiPage(int nChannel)
        {
            MethodControl.FocusOnAcqiPage(nChannel);
        }

        public void SaveMethodExtern()
        {
            // Runs the same export dialog as the button, passing null sender and args, which the
            // handler ignores.
            OnClickActualizise(null, null);
        }

        private void OnClickActualizise(object sender, EventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            try
            {
                // Suggests the editor's base method location. If that path is missing or invalid,
                // the dialog simply opens with its defaults.
                fileDialog.InitialDirectory = Path.GetDirectoryName(MethodControl.BaseMethod);
                fileDialog.FileName = Path.GetFileName(MethodControl.BaseMethod);
            }
            catch (System.Exception)
            {
            }

            fileDialog.Filter = rm.GetString("MethodFilter");

            if (fileDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    UpdateMethod(fileDialog.FileName);
                    // After the method is written, the target's calibration links are cleared and
                    // replaced by those of the working file. The exported method then carries this
                    // file's calibration.
                    CalibDataStorer.CleanAffiliation(fileDialog.FileName);
                    CalibDataStorer.CopyAffiliation(this.Filename, fileDialog.FileName);

                    MethodAuditTrail AuditTrail = new MethodAuditTrail();
                    try
                    {
                        AuditTrail.Load(fileDialog.FileName);
                    }
                    catch (System.Exception)
                    {
                    }
                    // Records that the target was exported from the original file, on top of any
                    // change entry UpdateMethod already appended. Failures to save this entry are
                    // ignored.
                    AuditTrail.ApendExportAuditTrailEntry(BaseFileName,this.User.Username);
                    try
                    {
                        AuditTrail.Save(fileDialog.FileName,this.User.Username);
                    }
                    catch (System.Exception)
                    {
                    }

                }
                catch (Exception xcp)
                {
                    MessageBox.Show(this, "Can not Update the Method: " + xcp.Message, "ChromStar Reprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        public void Destroy()
        {
            // Requires that CreateMethod produced an editor.
            MethodControl.Destroy();
        }

        public void LoadEvaluationParameter()
        {
            OnLoadIntegrationParameter(null, null);
        }
        #endregion

        #region Special Method functions
        public event EventHandler OnIntergrationParameterUpdated;
        public event EventHandler OnIntegrationParamterChanged;

        /// <summary>
        /// The chosen file may be a method or a chromatogram. Either one must load as a
        /// MethodContainer, where zero means success.
        /// </summary>
        private void OnLoadIntegrationParameter(object sender, EventArgs e)
        {
            MethodContainer MergeMethod = new MethodContainer(),EditingMethod;
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter  = rm.GetString("MethodFilter") + "|" + rm.GetString("ChromatogramFilter");

            if (fileDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    if (MergeMethod.Load(fileDialog.FileName) == 0)
                    {
                        try
                        {
                            EditingMethod = MethodControl.Method;
                            // Calculation and calibration are replaced whole. Integration is
                            // copied channel by channel over the shorter list. Example: with 3
                            // editing channels and 2 in the file, channels 0 and 1 take the file's
                            // integration and channel 2 keeps its own.
                            EditingMethod.Calc = MergeMethod.Calc;
                            EditingMethod.Calibration = MergeMethod.Calibration;
                            for (int t = 0; t < Math.Min(EditingMethod.ChannelConfig.Count,MergeMethod.ChannelConfig.Count); t++)
                                EditingMethod.ChannelConfig[t].Integration = MergeMethod.ChannelConfig[t].Integration;
                            // Reassigns the method so the editor picks up the merged settings.
                            MethodControl.Method = EditingMethod;

                            // Copy Calibration values
                            CalibDataStorer.CleanAffiliation(this.Filename);
                            // The working file's calibration links are replaced by those of the
                            // imported file, matching the calculation that was just taken over.
                            CalibDataStorer.CopyAffiliation(fileDialog.FileName, this.Filename);


                            if (OnAddToAuditTrail != null)
                                OnAddToAuditTrail(rm.GetString("MetodUpdatedAuditTrail") + Path.GetFileName(fileDialog.FileName));

                            if (this.OnIntergrationParameterUpdated != null)
                                this.OnIntergrationParameterUpdated(this, EventArgs.Empty);
                        }
                        catch (System.Exception)
                        {
                            MessageBox.Show(this, "Faiur while importing the Calculation data from the Method.", "ChromStar", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                        MessageBox.Show(this, "No method available", "ChromStar", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (System.Exception)
                {
                    MessageBox.Show(this, "Invalid format, or no permission", "ChromStar", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Writes the editor's integration settings into a method file. If the target loads, only
        /// its per-channel integration is replaced, over the shorter channel list, and the edit
        /// right is required. If it does not load, the whole current method is saved there, and the
        /// create right is required.
        /// </summary>
        public void SaveIntegrationParameter()
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            MethodContainer MergeMethod;
            bool bChangeMerge=false;

            try
            {
                fileDialog.InitialDirectory = Path.GetDirectoryName(MethodControl.BaseMethod);
                fileDialog.FileName = Path.GetFileName(MethodControl.BaseMethod);
            }
            catch (System.Exception)
            {
            }

            fileDialog.Filter = rm.GetString("MethodFilter");

            if (fileDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    MergeMethod = new MethodContainer();
                    try
                    {
                        if (MergeMethod.Load(fileDialog.FileName) != 0)
                            throw new System.Exception("Method can not be loaded");

                        for (int t = 0; t < Math.Min(MergeMethod.ChannelConfig.Count, MethodControl.Method.ChannelConfig.Count); t++)
                            MergeMethod.ChannelConfig[t].Integration = MethodControl.Method.ChannelConfig[t].Integration;

                    }
                    catch (System.Exception)
                    {
                        if (User.UserLevel.bCanCreateMethod)
                        {
                            // Saves the editor's own method object rather than a copy.
                            MergeMethod = MethodControl.Method;
                            bChangeMerge=true;
                        }
                        else
                            throw new Exception("You have no permission to create a method.");

                    }

                    if ((!bChangeMerge) && (!User.UserLevel.bCanEditMethod))
                        throw new Exception("You have no permission to change a method.");

                    // The save is attributed to the fixed name "Reprocess", not to the logged-in
                    // user, and no audit trail entry is written here.
                    if (MergeMethod.Save(fileDialog.FileName, true, "Reprocess") != 0)
                        throw new Exception("Method can not be saved");

                    

                }
                catch (Exception xcp)
                {
                    MessageBox.Show(this, "Can not Update the Method: " + xcp.Message, "ChromStar Reprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }



        }



        #endregion

        #region Helper functions
        public LorsaRia.MethodCtrl MethodCtrl
        {
            // Exposes the current editor, which is null before a successful CreateMethod.
            get { return MethodControl; }
        }
        #endregion
    }
}
