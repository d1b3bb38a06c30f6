/*
 * Holds the main form's private state as instance fields: controllers for recent files and recent
 * analyses, a start-up file path, the integration and transformation toolbar forms, the logged
 * user, the last opened folder, the comparison windows, the licence object, the close reason and
 * the GLP flag.
 */
using System;
using System.Linq;

using RALRONEX;
using LicensData;
using ChrPlug;

namespace ChrReprocess2
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Variables
        private RecentFileControler _RecentFiles = null;
        private RecentFileControler _RecentAnalysis = null;
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        private String FileToLoadAtStart = "";
        private IntegrationToolBarForm integrationToolBar = null;
        private TransformationToolBarForm TransformationTB = null;
        private EvtaVan.ChromUser LoggedUser;
        private string LastOpenedFoulder = "";
        private CompareModule.CompareModule _CompareModule = null; // second windows for comparing chromatogram from different channels
        private CompareSpectraForm _CompareSpectraModule = null;  // second windows for comparing spectra from different channels        
        private LicensData.Licens _Licens = null;
        /// <summary>
        /// Starts as NotClosed.
        /// </summary>
        private EvtaVan.ModuleCloseReason _CloseReason = EvtaVan.ModuleCloseReason.NotClosed;
        private Boolean isGlp = false; //selects GLP features
        #endregion
    }
}
