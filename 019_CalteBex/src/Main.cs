/*
 * Lists the chart style files (*.zgs) in the System\Skins folder under the startup path, lets the
 * user create or delete them, and edits the selected one in a SkinProperties panel. The
 * constructor builds a ZedGraph preview and the panel, then loads each file into the list box.
 * Selecting an entry hands that skin object to the panel. Both a selection and the panel's change
 * event call ApplyOn on the preview pane and then Invalidate to redraw it. Opening and closing the
 * form are written to the audit trail under the logged-in user's name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Resources;
using System.Reflection;
using ChrVisual.ZedGraphAccessories;
using EvtaVan;
using ZedGraph;

namespace CalteBex
{
	public partial class Main : Form
	{
		private LinearGradientBrush _GradientBackground;
		/// <summary>
		/// Set to OwnerClosed in the constructor and not reassigned in this class, so OnClosed
		/// always reports that reason.
		/// </summary>
		private ModuleCloseReason _CloseReason;
		private SkinProperties _Propertie;
		private ZedGraphControl _Preview;
		private ChromUser _LoggedUser;

		private ResourceManager _rm;
			
		public Main(ChromUser user)
		{
			InitializeComponent();

			_LoggedUser = user;
			// Supplies the axis captions, dialog texts and the module name used in audit entries.
			_rm = new ResourceManager("CalteBex.Strings.Strings", Assembly.GetExecutingAssembly());

			_CloseReason = ModuleCloseReason.OwnerClosed;
			GeneralAuditTrail.ModuleOpend(_LoggedUser.Username, _rm.GetString("GeneralAuditTrailName"));

			_Preview = new ZedGraphControl();
			_Preview.Location = new Point(12, 400);
			_Preview.Size = new Size(530, 180);
			_Preview.GraphPane.IsFontsScaled = false;
			_Preview.GraphPane.IsPenWidthScaled = false;
			_Preview.GraphPane.Title.IsVisible = false;
			_Preview.BackColor = Color.Transparent;

			_Preview.GraphPane.XAxis.Title.Text = _rm.GetString("ChromatogramXAxeCaption"); ;
			_Preview.GraphPane.YAxis.Title.Text = _rm.GetString("ChromatogramYAxeCaption");
			_Preview.GraphPane.Y2Axis.Title.Text = _rm.GetString("ChromatogramY2AxeCaption");
			_Preview.GraphPane.AddCurve(_rm.GetString("Legend"), null, Color.Black);

			SkinDataGB.Controls.Add(_Preview);
			
			_Propertie = new SkinProperties(user);
			_Propertie.Location = new Point(10, 20);
			_Propertie.OnPropertieChanged += _Propertie_OnPropertieChanged;
			SkinDataGB.Controls.Add(_Propertie);

			// The brush is sized to the form at construction time and painted at a 45 degree
			// angle.
			_GradientBackground = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.FromArgb(252, 252, 254), Color.FromArgb(244, 243, 238), 45.0f);
			_Propertie.Enabled = false;

			// Creating the folder first keeps Directory.GetFiles from throwing
			// DirectoryNotFoundException on a fresh install.
			if (!Directory.Exists(Application.StartupPath + "\\System\\Skins"))
			{
				Directory.CreateDirectory(Application.StartupPath + "\\System\\Skins");
			}
			string[] files = Directory.GetFiles(Application.StartupPath + "\\System\\Skins", "*.zgs");

			ZSkin skin;

			foreach (string file in files)
			{
				skin = new ZSkin();
				skin.Load(file);
				// The path is kept on the skin so that Delete in the list can remove the file
				// later.
				skin._FileName = file;
				SkinList.Items.Add(skin);
			}
		}

		void _Propertie_OnPropertieChanged(object sender, EventArgs e)
		{
			_Propertie.Skin.ApplyOn(_Preview.GraphPane);
			_Preview.Invalidate();
		}

		private void OnPaint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			g.FillRectangle(_GradientBackground, new Rectangle(0, 0, this.Width, this.Height));
		}

		/// <summary>
		/// Public and static so it can be attached to any button; senders that are not buttons are
		/// ignored.
		/// </summary>
		public static void OnColorButtonClicked(object sender, EventArgs e)
		{
			if (sender is Button)
			{
				ColorDialog chooser = new ColorDialog();
				chooser.Color = (sender as Button).BackColor;
				if (chooser.ShowDialog((sender as Button).Parent) == DialogResult.OK)
				{
					(sender as Button).BackColor = chooser.Color;
				}
			}
		}

		private void OnNewSkinClicked(object sender, EventArgs e)
		{
			ZSkin skin;
			NewSkinForm newSkin = new NewSkinForm();
			if (newSkin.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					// A name that is already taken returns silently, with no new list entry and no
					// message.
					if (File.Exists(Application.StartupPath + "\\System\\Skins\\" + newSkin.SkinName + ".zgs"))
						return;
					skin = new ZSkin();
					skin._FileName = Application.StartupPath + "\\System\\Skins\\" + newSkin.SkinName + ".zgs";
					SkinList.Items.Add(skin);
					// Selecting the new entry raises OnSelectedSkinChanged, which binds it to the
					// panel before the file is written.
					SkinList.SelectedItem = skin;
					skin.Save(skin._FileName);
					
					GeneralAuditTrail.SkinSaved(_LoggedUser.Username, skin._FileName);

					skin.ApplyOn(_Preview.GraphPane);
					_Preview.Invalidate();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		private void OnSelectedSkinChanged(object sender, EventArgs e)
		{
			// After a delete the selection is null, so the panel is left as it is and is disabled
			// by the key handler.
			if (SkinList.SelectedItem != null)
			{
				_Propertie.Enabled = true;
				_Propertie.Skin = (SkinList.SelectedItem as ZSkin);

				_Propertie.Skin.ApplyOn(_Preview.GraphPane);
				_Preview.Invalidate();
			}
		}

		private void OnSkinListKeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && SkinList.SelectedItem != null)
			{
				if (MessageBox.Show(this, _rm.GetString("DelSkinPart1") + SkinList.SelectedItem.ToString() + _rm.GetString("DelSkinPart2"), "CalteBex", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					try
					{
						// The file is deleted first, so if this throws the list entry stays and
						// only the error is shown.
						File.Delete((SkinList.SelectedItem as ZSkin)._FileName);
						SkinList.Items.Remove(SkinList.SelectedItem);
						SkinList.SelectedItem = null;
						_Propertie.Enabled = false;
					}
					catch (Exception ex)
					{
						MessageBox.Show(this, _rm.GetString("SkinDeleteError") + ex.Message);
					}
				}
			}
		}

		private void OnClosed(object sender, FormClosedEventArgs e)
		{
			GeneralAuditTrail.ModuleClosed(_LoggedUser.Username, _rm.GetString("GeneralAuditTrailName"), _CloseReason);
		}

	}
}
