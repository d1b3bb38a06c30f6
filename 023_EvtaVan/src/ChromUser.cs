using System;
using System.Collections.Generic;

namespace EvtaVan
{
    /// <summary>
    /// A user of the user database (<see cref="UserCtrl"/>): name, password, signum, lock state,
    /// the instrument configurations he may use and his rights.
    /// </summary>
    public class ChromUser
    {
        /// <summary>
        /// The rights of a user. A "bCanNot…"/"bNot…" right is a restriction: true forbids.
        /// </summary>
        public class UserRights
        {
            public bool bCanRecord;
            public bool bCanEditMethod;
            public bool bCanCreateMethod;
            public bool bCanReintegrate;
            public bool bCanEditConfigFile;
            public bool bIsUserAdmin;
            public bool bCanChangePassword;
            public bool bCanCleanUpMethodHistory;
            public bool bCanDeleteChromatogram;
            public bool bCanEditTimeTable;
            public bool bCanEditIntegrationParameter;
            public bool bCanEditPeakTable;
            public bool bCanCalibrate;
            public bool bNotAllowedToEditLocalFiles;
            public bool bCanNotEditGeneralMethodPage;
            public bool bCanNotEditMethodDocumentation;
            public bool bCanNotSaveSequence;
            public bool bCanNotSaveReport;
            public bool bCanNotSaveVisualisation;

            /// <summary>No rights and no restrictions.</summary>
            public UserRights()
            {
            }

            /// <summary>
            /// All rights in the order of the user administration. Creating methods goes with
            /// editing them, as the administration sets both from one check box.
            /// </summary>
            public UserRights(bool bCanRecord, bool bCanEditMethod, bool bCanReintegrate, bool bCanEditConfigFile,
                bool bIsUserAdmin, bool bCanChangePassword, bool bCanCleanUpMethodHistory, bool bCanDeleteChromatogram,
                bool bCanEditTimeTable, bool bCanEditIntegrationParameter, bool bCanEditPeakTable, bool bCanCalibrate,
                bool bNotAllowedToEditLocalFiles, bool bCanNotEditGeneralMethodPage, bool bCanNotEditMethodDocumentation,
                bool bCanNotSaveSequence, bool bCanNotSaveReport, bool bCanNotSaveVisualisation)
            {
                this.bCanRecord = bCanRecord;
                this.bCanEditMethod = this.bCanCreateMethod = bCanEditMethod;
                this.bCanReintegrate = bCanReintegrate;
                this.bCanEditConfigFile = bCanEditConfigFile;
                this.bIsUserAdmin = bIsUserAdmin;
                this.bCanChangePassword = bCanChangePassword;
                this.bCanCleanUpMethodHistory = bCanCleanUpMethodHistory;
                this.bCanDeleteChromatogram = bCanDeleteChromatogram;
                this.bCanEditTimeTable = bCanEditTimeTable;
                this.bCanEditIntegrationParameter = bCanEditIntegrationParameter;
                this.bCanEditPeakTable = bCanEditPeakTable;
                this.bCanCalibrate = bCanCalibrate;
                this.bNotAllowedToEditLocalFiles = bNotAllowedToEditLocalFiles;
                this.bCanNotEditGeneralMethodPage = bCanNotEditGeneralMethodPage;
                this.bCanNotEditMethodDocumentation = bCanNotEditMethodDocumentation;
                this.bCanNotSaveSequence = bCanNotSaveSequence;
                this.bCanNotSaveReport = bCanNotSaveReport;
                this.bCanNotSaveVisualisation = bCanNotSaveVisualisation;
            }
        }

        /// <summary>A user with no name, no password and no rights.</summary>
        public ChromUser()
        {
            Username = "";
            Password = "";
            Signum = "";
            UserLevel = new UserRights();
        }

        public string Username { get; set; }

        public string Password { get; set; }

        public string Signum { get; set; }

        /// <summary>The user is locked until this time (after too many wrong passwords).</summary>
        public DateTime LockedTo { get; set; }

        /// <summary>File names of the instrument configurations the user may use.</summary>
        public List<string> AllowedConfigFileList { get; set; }

        public UserRights UserLevel { get; set; }

        /// <summary>When the password was last set; in GLP mode it expires a year later.</summary>
        public DateTime PasswordInputDate { get; set; }

        /// <summary>Marks the password as set now.</summary>
        public void UpdatePasswordInputDate()
        {
            PasswordInputDate = DateTime.Now;
        }
    }
}
