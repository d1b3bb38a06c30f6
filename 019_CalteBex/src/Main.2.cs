using System.Windows.Forms;

using EvtaVan;
using CalteBex;
using ChrVisual;

namespace CalteBex {
	/// <summary>
	/// This class is the main class for the skin administration.
	/// It contains the user object and the data file.
	/// </summary>
	partial class Main : ChrForm {

		/// <summary>
		/// The data file containing the Skin objects.
		/// </summary>
		private SkinFile SkinData;

		/// <summary>
		/// The user object with the current user who has sucessfully logged in.
		/// </summary>
		private ChromUser User;

		/// <summary>
		/// Constructor needs the user, who is logged in.
		/// </summary>
		/// <param name="User">The current user.</param>
		public Main(ChromUser User) {
			InitializeComponent();

			// Reload the data file
			this.SkinData = new SkinFile();

			// Set the user
			this.User = User;

			// Show the admin control with skins
			ShowSkinAdminCtrl();
		}

		/// <summary>
		/// Creates a new SkinAdminCtrl and displays it.
		/// </summary>
		private void ShowSkinAdminCtrl() {
			// The control gets the same SkinFile and user held by this form, so edits made there
			// act on this form's data.
			SkinAdminCtrl Ctrl = new SkinAdminCtrl(this.SkinData, this.User);
			// Clearing first keeps only one control in the panel if this method is called again.
			this.MainPanel.Controls.Clear();
			this.MainPanel.Controls.Add(Ctrl);
			Ctrl.Dock = DockStyle.Fill;
		}

	}
}
