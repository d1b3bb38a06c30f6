using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using EvtaVan;
using SolbeVo.Configuration;
using SytaRio;
using System.IO;
using System.Reflection;
using System.Resources;

namespace ChrConfig
{
    /// <summary>
    /// Zeigt Knöpfe an, durch die die verschiedenen Gerätekonfigurationen auswählbar sind.
    /// </summary>
    public partial class ConfigFileMenu : UserControl
    {
        /// <summary>
        /// Delegate mit dem angezeigt wird, dass eine bestimmte Konfiguration angezeigt werden soll.
        /// </summary>
        /// <param name="File">Gerätekonfiguration</param>
        /// <param name="FileName">Dateiname der Gerätekonfiguration</param>
        public delegate void ShowConfiguration(SolbeVo.Configuration.ConfigurationFile File, String FileName);
        /// <summary>
        /// Definiert wann fallse Gerätekonfiguration angezeigt werden soll.
        /// </summary>
        public event ShowConfiguration OnShowConfiguration;

        /// <summary>
        /// Resource-Manager für die Bezeichnung der Dateien.
        /// </summary>
        private ResourceManager _rm = new ResourceManager("ChrConfig.LocalStrings.Strings", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Button, mit dem man neue Konfigurationen erzeugen kann.
        /// </summary>
        private ConfigFileControlEntry _ControlMenuEntry;
        /// <summary>
        /// Ansicht in der das Gerät dargestellt wird.
        /// </summary>
        private SytaRio.ConfigurationView _View;

        /// <summary>
        /// Nutzer, der die Anwendung benutzt.
        /// </summary>
        private ChromUser _User;
        /// <summary>
        /// Gibt an, ob die Nutzer an einem GLP Arbeitsplatz arbeiten.
        /// </summary>
        private bool _bIsGLP;


        /// <summary>
        /// Erstellt ein neues Menü zur Auswahl der Konfiguration.
        /// </summary>
        /// <param name="user">Nutzer</param>
        /// <param name="bIsGLP">Gibt an ob an einem GLP-Arbeitsplatz gearbeitet wird</param>
        public ConfigFileMenu(ChromUser user, bool bIsGLP)
        {
            InitializeComponent();

            _User = user;
            _bIsGLP = bIsGLP;

            _ControlMenuEntry = new ConfigFileControlEntry();
            _ControlMenuEntry.Click += new EventHandler(OnCreateNewInstrument);
            // The create button is added first, so in the top-down panel it stays at the top and
            // configurations are appended below it.
            InstrumentsFLP.Controls.Add(_ControlMenuEntry);
            _View = null;
        }

        /// <summary>
        /// Setzt die zugehörige Ansicht.
        /// </summary>
        /// <param name="v">Ansicht</param>
        public void SetView(SytaRio.ConfigurationView v)
        {
            // Entries created later receive _View when they are built; this loop updates only
            // those already present.
            _View = v;
            foreach (Control c in InstrumentsFLP.Controls)
            {
                if (c is ConfigFileMenuEntry)
                    (c as ConfigFileMenuEntry).AffiliatedView = v;
            }
        }

        /// <summary>
        /// Erstellt einen Dialog zur Erzeugung einer neuen Geräteonfiguration.
        /// </summary>
        /// <param name="sender">Absendet</param>
        /// <param name="e">Eventargumente</param>
        private void OnCreateNewInstrument(Object sender, EventArgs e)
        {
            NewConfigFileDlg dlg = new NewConfigFileDlg();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // A configuration is created only when the dialog ends with OK.
                CreateNewConfiguration(dlg.ConfigurationName, dlg.ImagePath);
            }
        }

        /// <summary>
        /// Erstellt eine neue Geräteonfiguration.
        /// </summary>
        /// <param name="FileName">Dateiname der Gerätekonfiguration</param>
        /// <param name="ImagePath">Pfad zu einem Darstellungsbild</param>
        public void CreateNewConfiguration(String FileName, String ImagePath)
        {
            ConfigFileMenuEntry e = null;
            // Any directory and extension the caller gives are stripped and the configuration
            // extension is appended. For example "C:\tmp\Column.bak" becomes "Column" plus
            // ConfigurationFile._EXTENSTION.
            FileName = Path.GetFileNameWithoutExtension(FileName) + ConfigurationFile._EXTENSTION;
            // An existing file of that name is never overwritten; the user is told and nothing is
            // created.
            if (System.IO.File.Exists(Application.StartupPath + "\\System\\" + FileName))
            {
                MessageBox.Show(this, _rm.GetString("FileAllreadyExitsPart1") + FileName + _rm.GetString("FileAllreadyExitsPart2"), "Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ConfigurationFile iFile = new ConfigurationFile();
            iFile.CalculationSettings = new ConfigurationCalculationSettings();
            iFile.Directories = new ConfigurationDirectories();
            iFile.Directories.DataDirectory = Application.StartupPath + "\\Data";
            if (ImagePath != null)
            {
                if (System.IO.File.Exists(ImagePath))
                    try
                    { 
                        // File.Copy is called without overwrite, so it throws when an image of
                        // that name already exists in the System folder. The catch then drops the
                        // picture and the configuration is created without one.
                        System.IO.File.Copy(ImagePath, Application.StartupPath + "\\System\\" + System.IO.Path.GetFileName(ImagePath)); 
                        // From here on only the bare file name is kept, so the picture is
                        // referenced relative to the System folder. For example "D:\pics\gc.png"
                        // becomes "gc.png".
                        ImagePath = System.IO.Path.GetFileName(ImagePath); 
                    }
                    catch (Exception) 
                    { 
                        ImagePath = null; 
                    }
                else
                    ImagePath = null;
                // A view entry is written only when the copy succeeded; a missing or failed image
                // leaves View unset.
                if (ImagePath != null)
                    iFile.View = new SolbeVo.Configuration.ConfigurationView(ImagePath);
            }
            try
            {
                iFile.Save(Application.StartupPath + "\\System\\" + FileName);
                // If Save or the entry constructor throws, e stays null, no entry is added and the
                // selection at the end is skipped.
                e = new ConfigFileMenuEntry(Application.StartupPath + "\\System\\" + FileName, _User.Username == "SuperUser", _bIsGLP);
                e.AffiliatedView = _View;
                e.Width = InstrumentsFLP.Width;
                e.Click += new EventHandler(InstrumentChanged);
                e.OnNeedUpdate += new ConfigFileMenuEntry.ConfigFileEvent(newElement_OnNeedUpdate);
                e.OnDeleteMe += new ConfigFileMenuEntry.ConfigFileEvent(newElement_OnDeleteMe);
                e.OnSaved += new ConfigFileMenuEntry.ConfigFileEvent(newElement_OnSaved);
                InstrumentsFLP.Controls.Add(e);
            }
            catch (Exception)
            {
            }

            EnableAutoScroll();

            // Selection goes through InstrumentChanged, so unsaved changes of the previously
            // selected entry are asked about first. On Cancel the new entry stays in the list but
            // is not selected.
            if (e != null)
                InstrumentChanged(e, new EventArgs());
        }

        /// <summary>
        /// Ereignis gibt an, dass die Gerätekonfiguration gespeichert wurde.
        /// </summary>
        /// <param name="c">Button auf dem gedrückt wurde</param>
        private void newElement_OnSaved(ConfigFileMenuEntry c)
        {
            // The audit entry is written before the view's change flag is cleared.
            GeneralAuditTrail.ConfigurationSaved(_User.Username, c.LoadedFileName);
            if (_View != null)
                _View.Changed = false;
        }

        /// <summary>
        /// Ereignis gibt an, dass die Gerätekonfiguration gelöscht werden soll.
        /// </summary>
        /// <param name="c">Button auf dem gedrückt wurde</param>
        private void newElement_OnDeleteMe(ConfigFileMenuEntry c)
        {
            Boolean bFoundNew = false;
            try
            {
                if (MessageBox.Show(this, _rm.GetString("DeletePart1") + Path.GetFileName(c.LoadedFileName) + _rm.GetString("DeletePart2"), "Configurator", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Pending changes of the selected configuration are discarded before deleting.
                    // The replacement entry below is selected directly, not through
                    // InstrumentChanged, so no save prompt appears.
                    Boolean bWasSelected = c.SelectMe;
                    if (bWasSelected)
                        _View.Changed = false;
                    System.IO.File.Delete(c.LoadedFileName);
                    InstrumentsFLP.Controls.Remove(c);
                    // Only ConfigFileMenuEntry items count; the first remaining one becomes the
                    // selection when the deleted entry was selected.
                    foreach (Control cc in InstrumentsFLP.Controls)
                    {
                        if (cc is ConfigFileMenuEntry)
                        {
                            bFoundNew = true;
                            if (!bWasSelected)
                                break;
                            (cc as ConfigFileMenuEntry).SelectMe = true;
                            if (OnShowConfiguration != null)
                                OnShowConfiguration((cc as ConfigFileMenuEntry).MyConfiguration, (cc as ConfigFileMenuEntry).LoadedFileName);
                            break;
                        }
                    }
                    // With no configuration left, the view is hidden instead of showing an empty
                    // configuration.
                    if (!bFoundNew)
                        if(_View != null)
                            (_View as Control).Hide();
                }
            }
            catch (Exception)
            {
                // Any exception, including one from File.Delete, ends up here; in that case the
                // entry stays in the list.
                MessageBox.Show(this, _rm.GetString("DeleteError"), "Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Ereignis gibt an, dass die Gerätekonfiguration aktualisiert werden soll.
        /// </summary>
        /// <param name="c">Button auf dem gedrückt wurde</param>
        private void newElement_OnNeedUpdate(ConfigFileMenuEntry c)
        {
            // Only the selected entry forwards its update to the view; updates from other entries
            // are ignored.
            if (c.SelectMe)
                if (OnShowConfiguration != null)
                    OnShowConfiguration(c.MyConfiguration, c.LoadedFileName);
        }

        /// <summary>
        /// Erzeugt neue Buttons aus allen Gerätekonfigurationen in einem Verzeichnis.
        /// </summary>
        /// <param name="Dir">Zu öffnendes Verzeichnis</param>
        /// <param name="PreSelection">Dateiname der Gerätekonfiguration, die ausgewählt werden soll</param>
        public void LoadDirectory(String Dir, String PreSelection)
        {
            // Files that fail to load are reported one by one and skipped, so one bad file does
            // not stop the rest.
            String[] files = Directory.GetFiles(Dir, "*" + ConfigurationFile._EXTENSTION);
            ConfigFileMenuEntry newElement;
            foreach (String file in files)
            {
                try
                {
                    newElement = new ConfigFileMenuEntry(file, _User.Username == "SuperUser", _bIsGLP);
                    newElement.AffiliatedView = _View;
                    newElement.Width = InstrumentsFLP.Width;
                    newElement.Click += new EventHandler(InstrumentChanged);
                    newElement.OnNeedUpdate += new ConfigFileMenuEntry.ConfigFileEvent(newElement_OnNeedUpdate);
                    newElement.OnDeleteMe += new ConfigFileMenuEntry.ConfigFileEvent(newElement_OnDeleteMe);
                    newElement.OnSaved += new ConfigFileMenuEntry.ConfigFileEvent(newElement_OnSaved);
                    InstrumentsFLP.Controls.Add(newElement);
                }
                catch (Exception ex)
                { MessageBox.Show(_rm.GetString("LoadErrorPart1") + Path.GetFileName(file) + _rm.GetString("LoadErrorPart2") + ex.Message); }
            }
            // The selection is made after all entries exist so that PreSelection can match any
            // file in the directory.
            SelectFirstConfiguration(PreSelection);
            EnableAutoScroll();
        }

        private void EnableAutoScroll()
        {
            // The count includes the create button, so scrolling starts at five configurations
            // plus the button.
            InstrumentsFLP.AutoScroll = InstrumentsFLP.Controls.Count > 5;
        }

        /// <summary>
        /// Anzahl der verfügbaren Gerätekonfigurationen.
        /// </summary>
        public Int32 InstrumentCount
        {
            get
            {
                // The create button is not a ConfigFileMenuEntry and is left out of the count.
                Int32 count = 0;
                for (Int32 i = 0; i < InstrumentsFLP.Controls.Count; i++)
                {
                    if (InstrumentsFLP.Controls[i] is ConfigFileMenuEntry)
                        count++;
                }
                return count;
            }
        }

        /// <summary>
        /// Wählt die erste Gerätekonfiguration aus.
        /// </summary>
        /// <param name="PreSelection">Dateiname der Gerätekonfiguration, die ausgewählt werden soll</param>
        private void SelectFirstConfiguration(String PreSelection)
        {
            ConfigFileMenuEntry cfme1 = null;
            ConfigFileMenuEntry cfme2 = null;
            foreach (Control cc in InstrumentsFLP.Controls)
            {
                if (cc is ConfigFileMenuEntry)
                {
                    // Matching uses the file name only and ignores case, so "C:\a\GC1.x" matches a
                    // preselection of "gc1.x".
                    if ((cfme2 == null) && (PreSelection != null) && (Path.GetFileName((cc as ConfigFileMenuEntry).LoadedFileName).ToUpper() == Path.GetFileName(PreSelection).ToUpper()))
                    {
                        cfme2 = cc as ConfigFileMenuEntry;
                        break;
                    }
                    if (cfme1 == null)
                        cfme1 = cc as ConfigFileMenuEntry;
                    // An entry that is already selected and comes before the match keeps the
                    // selection; the method then returns without raising OnShowConfiguration.
                    if ((cc as ConfigFileMenuEntry).SelectMe)
                        return;
                }
            }
            // cfme2 can only be set when PreSelection is not null, so a match wins and otherwise
            // the first entry is used.
            if ((PreSelection != null) && (cfme2 != null))
                cfme1 = cfme2;
            if (cfme1 != null)
            {
                cfme1.SelectMe = true;
                if (OnShowConfiguration != null)
                {
                    OnShowConfiguration(cfme1.MyConfiguration, cfme1.LoadedFileName);
                }
            }
        }

        /// <summary>
        /// Zeigt die verfügbaren Gerätekonfigurationen an.
        /// </summary>
        public ControlCollection FlowLayoutItems
        {
            get
            {
                return InstrumentsFLP.Controls;
            }
        }

        /// <summary>
        /// Anzeigen einer Gerätekonfiguration.
        /// </summary>
        /// <param name="sender">Absendet</param>
        /// <param name="e">Eventargumente</param>
        private void InstrumentChanged(Object sender, EventArgs e)
        {
            DialogResult selection;
            foreach (Control cc in InstrumentsFLP.Controls)
            {
                if (cc is ConfigFileMenuEntry && (cc as ConfigFileMenuEntry).SelectMe)
                {
                    // The prompt appears only when the view reports changes and the selected entry
                    // is Saveable; otherwise it is deselected silently.
                    if ((_View != null) && (_View.Changed && (cc as ConfigFileMenuEntry).Saveable))
                    {
                        selection = MessageBox.Show(this, _rm.GetString("ConfigurationChangedPart1") + Path.GetFileName((cc as ConfigFileMenuEntry).LoadedFileName) + _rm.GetString("ConfigurationChangedPart2"), "Configurator",
                             MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        switch (selection)
                        {
                            case DialogResult.No:
                                break;
                            case DialogResult.Yes:
                                (cc as ConfigFileMenuEntry).Save();
                                _View.Changed = false;
                                break;
                            // Cancel returns before the sender is selected, so the old selection
                            // stays.
                            case DialogResult.Cancel:
                                return;
                        }
                    }
                    (cc as ConfigFileMenuEntry).SelectMe = false;
                }
            }
            (sender as ConfigFileMenuEntry).SelectMe = true;

            if (OnShowConfiguration != null)
                OnShowConfiguration((sender as ConfigFileMenuEntry).MyConfiguration, (sender as ConfigFileMenuEntry).LoadedFileName);
        }

        /// <summary>
        /// Aufräumen im Falle des Schließens.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
