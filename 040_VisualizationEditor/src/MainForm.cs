/*
 * Hosts the visualization editor window: a designer surface, a scaled navigator beside it, a main
 * menu for file actions, and an element palette. The palette is built from built-in element types
 * plus user elements stored in Menu.mnu in the application folder. File commands go through Open,
 * Save and New, which keep _LastSavedTo and _bChanged in step so the title bar and the
 * unsaved-change prompts stay correct. Palette clicks reach OnMenuItemClicked, which either turns
 * an ItemTag into an element for the designer or opens an editor whose result is written to
 * Menu.mnu before SetupMenu rebuilds the palette. Painting and layout share _GlassMargins and
 * _MenuHeight, so the designer is centred between the header band and the bottom glass strip.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Visualization;
using System.IO;
using System.Xml;
using LicensData;
using EvtaVan;
using System.Resources;
using System.Reflection;
namespace VisualizationEditor {
	
	/// <summary>
	/// Main editor window; the constructor dereferences User.UserLevel, so a ChromUser must be
	/// supplied.
	/// </summary>
	public class MainForm : Form {
		#region Construction / Dispose
		/// <summary>
		/// Controls and handlers are created before any file is loaded, because Open calls
		/// UpdateFormText and LocateVisualization, which use _BaseFormText and the designer and
		/// navigator controls. _BaseFormText is taken from the resource-applied title, so later
		/// titles append the file name to it rather than to an earlier name. The license is read
		/// after loading, and a user level with bCanNotSaveVisualisation switches the main menu
		/// into the same reduced mode as a demo license.
		/// </summary>
		public MainForm(string FileToLoad, ChromUser User) {
			InitializeComponent();
			// Localized string table; SetupMenu and every message box below read captions through
			// it, so it has to exist before SetupMenu runs.
			_rm = new ResourceManager("VisualizationEditor.LocalStrings.Strings", Assembly.GetExecutingAssembly());
			
			_DisignerVisalization = new DisignerVisualization();
			_DisignerVisalization.Size = new Size(400, 250);
			// OriginalSize is set equal to Size here and again whenever the size dialog changes
			// it.
			_DisignerVisalization.OriginalSize = _DisignerVisalization.Size;
			// Every designer edit raises OnChanged, which only sets _bChanged; that flag drives
			// the save prompts in New, Open and closing.
			_DisignerVisalization.OnChanged += new DisignerVisualization.Changed(_DisignerVisalization_OnChanged);
			// The navigator is bound to this designer instance; LocateVisualization later sizes it
			// from the designer's aspect ratio.
			_Navi = new NavigatorCtrl(_DisignerVisalization);

			// Palette strip at a fixed rectangle; clicks go to OnMenuItemClicked, and right-click
			// menus are filled by OnFormatItemContextMenu.
			_VisualElementMenu = new ItemMenu(this, new Rectangle(10, 320, 600, 120));
			_VisualElementMenu.OnItemClick += new ItemMenu.ItemClick(OnMenuItemClicked);
			_VisualElementMenu.OnFormatContextMenu += new ItemMenu.FormatContextMenu(OnFormatItemContextMenu);

			this.Controls.Add(_DisignerVisalization);
			this.Controls.Add(_Navi);
			
			_MainMenu = new MainMenu();
			_MainMenu.Location = new Point(0, 0);
			_MainMenu.New += new EventHandler(_MainMenu_New);
			_MainMenu.Open += new EventHandler(_MainMenu_Open);
			_MainMenu.Save += new EventHandler(_MainMenu_Save);
			_MainMenu.SaveAs += new EventHandler(_MainMenu_SaveAs);
			_MainMenu.ExportAsPicture += new EventHandler(_MainMenu_ExportAsPicture);
			_MainMenu.Exit += new EventHandler(_MainMenu_Exit);
			_MainMenu.Test += new EventHandler(_MainMenu_Test);
			_MainMenu.VisualSize += new EventHandler(_MainMenu_VisualSize);
			_MainMenu.PipeRenderOptions += new EventHandler(_MainMenu_PipeRenderOptions);
			_MainMenu.Info += new EventHandler(_MainMenu_Info);
			_MainMenu.ImportMenu += new EventHandler(_MainMenu_ImportMenu);
			this.Controls.Add(_MainMenu);
			_bChanged = false;
			
			// The palette is built before any file opens; it depends only on built-in types and
			// Menu.mnu.
			SetupMenu();
			_Licens = new Licens();
			// Both flags start cleared and are raised only by ApplyLicense or the user level
			// below; while either is set, the unsaved-change prompts are skipped.
			_bDemoVersion = false;
			_bNoSave = false;
			_LastSavedTo = null;
			_BaseFormText = this.Text;
			// Example: "plant" loads nothing, while "plant.vis" is loaded, or is offered for
			// creation if missing and loaded only when the user agrees.
			if (FileToLoad != null) {
				if(Path.HasExtension(FileToLoad)) {
					if (CreateIfNotExists(FileToLoad)) {
						Open(FileToLoad);
					}
				}
			}
			// License data is read from the application folder; ApplyLicense then maps demo and
			// student editions to demo mode.
			_Licens.LoadReprocessStationLicens(Application.StartupPath);
			ApplyLicense();
			// This restriction reuses the menu's SetDemoVersion but sets _bNoSave rather than
			// _bDemoVersion; the prompts treat both flags alike.
			if (User.UserLevel.bCanNotSaveVisualisation) {
				_bNoSave = true;
				_MainMenu.SetDemoVersion();
			}

		}

		/// <summary>
		/// Imports user elements and valves from another .mnu file. Every CostumElement and Valve
		/// node is listed unselected under its own name, and ImportMenuForm lets the user tick and
		/// rename entries. Each ticked entry is re-read from the source file by its original name
		/// and appended to the local Menu.mnu under ImportName. A source file lacking either the
		/// CostumElements or the Valves section throws on the null lookup, and the outer catch ends
		/// the import with nothing listed.
		/// </summary>
		void _MainMenu_ImportMenu(object sender, EventArgs e) {
			XmlDocument doc = new XmlDocument();
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "Visualization Elemente Source (*.mnu)|*.mnu";
			if (ofd.ShowDialog(this) == DialogResult.OK) {
				try {
					doc.Load(ofd.FileName);
					XmlNodeList xCostNodes = doc.SelectSingleNode("/Menu/CostumElements").SelectNodes("CostumElement");
					XmlNodeList xValveNodes = doc.SelectSingleNode("/Menu/Valves").SelectNodes("Valve");
					// Custom elements come first, then valves, with nArrayPos continuing across
					// both loops; for example, 3 elements and 2 valves occupy indices 0-2 and 3-4.
					ImportData[] Items = new ImportData[xCostNodes.Count + xValveNodes.Count];
					int nArrayPos = 0;
					for (int i = 0; i < xCostNodes.Count; i++) {
						Items[nArrayPos] = new ImportData();
						Items[nArrayPos].OriginalName = xCostNodes[i].Attributes["Name"].InnerText;
						Items[nArrayPos].Import = false;
						Items[nArrayPos].Type = ImportDataType.CustomElement;
						Items[nArrayPos].ImportName = Items[nArrayPos].OriginalName;
						nArrayPos++;
					}
					for (int i = 0; i < xValveNodes.Count; i++) {
						Items[nArrayPos] = new ImportData();
						Items[nArrayPos].OriginalName = xValveNodes[i].Attributes["Name"].InnerText;
						Items[nArrayPos].Import = false;
						Items[nArrayPos].Type = ImportDataType.Valve;
						Items[nArrayPos].ImportName = Items[nArrayPos].OriginalName;
						nArrayPos++;
					}
					ImportMenuForm imf = new ImportMenuForm();
					imf.ImportData = Items;
					// ImportMenuForm edits the Import and ImportName fields of these same objects,
					// so the loop below reads the user's choices straight from Items.
					if (imf.ShowDialog(this) == DialogResult.OK) {
						for (int EntryCount = 0; EntryCount < Items.Length; EntryCount++) {
							if (Items[EntryCount].Import) {
								
								if (Items[EntryCount].Type == ImportDataType.CustomElement) {
									CustomElement Element = new CustomElement();
									try {
										// The element is found again by Name in the source
										// document; an element that fails is skipped and the rest
										// of the selection continues.
										Element.Load(doc.SelectSingleNode("/Menu/CostumElements/CostumElement[@Name=\"" + Items[EntryCount].OriginalName + "\"]"));
										SaveCostumElement(Element, Items[EntryCount].ImportName);
									}
									catch (Exception ex) {
									}
								}
								else if (Items[EntryCount].Type == ImportDataType.Valve) {
									Valve Element = new Valve();
									try {
										Element.Load(doc.SelectSingleNode("/Menu/Valves/Valve[@Name=\"" + Items[EntryCount].OriginalName + "\"]"));
										SaveValve(Element, Items[EntryCount].ImportName);
									}
									catch (Exception ex) {
									}
								}
							}
						}
						// The palette is rebuilt once, after all writes, so the imported entries
						// appear.
						SetupMenu();
					}
				}
				catch (Exception e2) {
				}
			}
		}
		
		/// <summary>
		/// Demo and student editions set demo mode; any other edition leaves _bDemoVersion as the
		/// constructor cleared it.
		/// </summary>
		void ApplyLicense() {
			if ((_Licens.Version == LicensData.Licens.ChromStar7Version.DemoVersion) || (_Licens.Version == LicensData.Licens.ChromStar7Version.Student)) {
				_bDemoVersion = true;
			}
			if (_bDemoVersion) {
				_MainMenu.SetDemoVersion();
			}
		}
		/// <summary>
		/// Returns true when File exists or has just been created, and false when the user declines
		/// or creation fails. A created file holds an empty 400 x 250 visualization, the same
		/// starting size the constructor gives the designer.
		/// </summary>
		bool CreateIfNotExists(string File) {
			try {
				if (!System.IO.File.Exists(File)) {
					if (MessageBox.Show(this, _rm.GetString("CreateFileMSGPart1") + File + _rm.GetString("CreateFileMSGPart2"), "Visualization", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						VisualizationControl v = new VisualizationControl();
						v.Size = new Size(400, 250);
						v.SaveVisualization(File);
					}
					else {
						return false;
					}
				}
				return true;
			}
			catch (Exception) {
				return false;
			}
		}
		/// <summary>
		/// Starts an untitled document: clearing _LastSavedTo makes the next Save ask for a path
		/// and drops the file name from the title.
		/// </summary>
		private void New() {
			_DisignerVisalization.NewVisualization();
			_LastSavedTo = null;
			UpdateFormText();
			_bChanged = false;
		}

		/// <summary>
		/// With no remembered path, Save acts like Save As and does nothing on cancel; otherwise it
		/// overwrites _LastSavedTo without asking. _bChanged is cleared only after
		/// SaveVisualization returns, so a cancelled dialog or a failed write leaves it set, and
		/// OnFormClosing uses that to keep the form open.
		/// </summary>
		private void Save() {
			SaveFileDialog sfd = new SaveFileDialog();
			try {
				sfd.Filter = "Visualization Files (*.vis)|*.vis";
				if (_LastSavedTo == null) {
					if (sfd.ShowDialog(this) == DialogResult.OK) {
						_DisignerVisalization.SaveVisualization(sfd.FileName);
						_LastSavedTo = sfd.FileName;
						UpdateFormText();
						_bChanged = false;
					}
				}
				else {
					_DisignerVisalization.SaveVisualization(_LastSavedTo);
					_bChanged = false;
				}
			}
			catch (Exception exs) {
				
				MessageBox.Show(this, _rm.GetString("SaveErrorMsgText") + exs.Message, "Visualization", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}
		/// <summary>
		/// A non-null File is loaded directly, as at startup; null shows the open dialog. On
		/// success the path becomes the save target, the title shows it, the designer is re-centred
		/// for its loaded size and the change flag is cleared. If loading throws, the lines after
		/// it do not run and an error box is shown.
		/// </summary>
		private void Open(string File) {
			OpenFileDialog ofd = new OpenFileDialog();
			try {
				ofd.Filter = "Visualization Files (*.vis)|*.vis";
				if (File != null) {
					_DisignerVisalization.LoadVisualization(File);
					_LastSavedTo = File;
					UpdateFormText();
					LocateVisualization();
					_bChanged = false;
				}
				else {
					if (ofd.ShowDialog(this) == DialogResult.OK) {
						_DisignerVisalization.LoadVisualization(ofd.FileName);
						_LastSavedTo = ofd.FileName;
						UpdateFormText();
						LocateVisualization();
						_bChanged = false;
					}
				}
			}
			catch (Exception exf) {
				
				MessageBox.Show(this,  _rm.GetString("OpenErrorMsgText") + exf.Message, "Visualization", MessageBoxButtons.OK, MessageBoxIcon.Error);

			}
		}
		/// <summary>
		/// The title is rebuilt from the base text each time so names never pile up; for example, a
		/// path ending in plant.vis appends " - [plant.vis]".
		/// </summary>
		private void UpdateFormText() {
			this.Text = _BaseFormText;
			if (_LastSavedTo != null) {
				this.Text += " - [" + Path.GetFileName(_LastSavedTo) + "]";
			}
		}
		/// <summary>
		/// Yes/No/Cancel prompt shared by New, Open and closing; each caller decides what each
		/// answer does.
		/// </summary>
		private DialogResult ShowSaveMessage() {
			return MessageBox.Show(this, _rm.GetString("SaveMsgText"), _rm.GetString("SaveMsgCaption"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}
		void _MainMenu_Info(object sender, EventArgs e) {
			AboutBox ab = new AboutBox(_Licens);
			ab.ShowDialog(this);
		}

		#region Handle Size
		/// <summary>
		/// The size dialog starts from the current designer size. On OK, both Size and OriginalSize
		/// take the new value and the layout is redone, which may also enlarge the form. Any
		/// exception shows InvalidInput and disposes the dialog.
		/// </summary>
		void _MainMenu_VisualSize(object sender, EventArgs e) {
			VisualizationSizeForm vs = new VisualizationSizeForm();
			try {
				vs.VisualizationSize = _DisignerVisalization.Size;
				if (vs.ShowDialog(this) == DialogResult.OK) {
					_DisignerVisalization.Size = vs.VisualizationSize;
					_DisignerVisalization.OriginalSize = _DisignerVisalization.Size;
					LocateVisualization();
				}
			}
			catch (Exception exs) {
				MessageBox.Show(this,  _rm.GetString("InvalidInput"), "Visualization", MessageBoxButtons.OK, MessageBoxIcon.Error);
				vs.Dispose();
			}
		}
		#endregion
		void _MainMenu_PipeRenderOptions(object sender, EventArgs e) {
			PipeRenderOptionsForm pr = new PipeRenderOptionsForm();
			pr.ShowDialog(this);
		}

		#region Testing Area
		/// <summary>
		/// Tests the current, possibly unsaved, design by writing it to a temporary file that
		/// TestingForm is given. The file is deleted after the modal test dialog closes, and the
		/// form is then repainted.
		/// </summary>
		void _MainMenu_Test(object sender, EventArgs e) {
			try {
				string TempFile = Path.GetTempFileName();
				_DisignerVisalization.SaveVisualization(TempFile);
				TestingForm test = new TestingForm(TempFile);
				test.ShowDialog(this);
				System.IO.File.Delete(TempFile);
				this.Invalidate();
			}
			catch (Exception ext) {
				
				MessageBox.Show(this, _rm.GetString("CanNotTest") + ext.Message, "Visualization", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
		void _MainMenu_Exit(object sender, EventArgs e) {
			Close();
		}
		
		/// <summary>
		/// Writes a PNG of the designer through SaveAsPicture; errors reuse the save error text.
		/// </summary>
		void _MainMenu_ExportAsPicture(object sender, EventArgs e) {
			try {
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter = "Portable Network Graphics (*.png) | *.png";
				if (sfd.ShowDialog(this) == DialogResult.OK) {
					_DisignerVisalization.SaveAsPicture(sfd.FileName);
				}
			}
			catch (Exception exs) {
				
				MessageBox.Show(this, _rm.GetString("SaveErrorMsgText") + exs.Message, "Visualization", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}
		#endregion
		#region Menu Handling Save/Load
		/// <summary>
		/// Always asks for a path, unlike Save, and then makes that path the target for later plain
		/// saves.
		/// </summary>
		void _MainMenu_SaveAs(object sender, EventArgs e) {
			SaveFileDialog sfd = new SaveFileDialog();
			try {
				sfd.Filter = "Visualization Files (*.vis)|*.vis";
				if (sfd.ShowDialog(this) == DialogResult.OK) {
					_DisignerVisalization.SaveVisualization(sfd.FileName);
					_LastSavedTo = sfd.FileName;
					UpdateFormText();
					_bChanged = false;
				}
			}
			catch (Exception exs) {
				
				MessageBox.Show(this, _rm.GetString("SaveErrorMsgText") + exs.Message, "Visualization", MessageBoxButtons.OK, MessageBoxIcon.Error);

			}
		}
		void _MainMenu_Save(object sender, EventArgs e) {
			Save();
		}
		/// <summary>
		/// The prompt appears only when there are unsaved edits and saving is allowed; Cancel
		/// leaves the current document untouched.
		/// </summary>
		void _MainMenu_Open(object sender, EventArgs e) {
			if (_bChanged && !_bDemoVersion && !_bNoSave) {
				switch (ShowSaveMessage()) {
					case DialogResult.Cancel:
						break;
					case DialogResult.Yes:
						Save();
						Open(null);
						break;
					case DialogResult.No:
						Open(null);
						break;
				}
			}
			else {
				Open(null);
			}
		}
		/// <summary>
		/// Same prompt rules as opening; with no edits, or in demo or no-save mode, the current
		/// document is replaced without asking.
		/// </summary>
		void _MainMenu_New(object sender, EventArgs e) {
			if (_bChanged && !_bDemoVersion && !_bNoSave) {
				switch (ShowSaveMessage()) {
					case DialogResult.Cancel:
						break;
					case DialogResult.Yes:
						Save();
						New();
						break;
					case DialogResult.No:
						New();
						break;
				}
			}
			else {
				New();
			}
		}
		#endregion
		/// <summary>
		/// Also called directly after laying pipes, editing pipes or adding an element, so those
		/// actions count as edits.
		/// </summary>
		void _DisignerVisalization_OnChanged() {
			_bChanged = true;
		}

		#region Form Event Handling [On Load / On Paint / Resize]

		/// <summary>
		/// With desktop composition, the whole client area is first filled black, which composition
		/// shows as the extended frame. The part inside _GlassMargins is then painted WhiteSmoke,
		/// leaving only the margin strip as glass: 130 pixels at the bottom, set in OnLoad. Without
		/// composition, the strip is plain WhiteSmoke too. The header band is _MenuHeight high, the
		/// same offset LocateVisualization adds when centring.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e) {
			base.OnPaintBackground(e);
			if (this.WindowState != FormWindowState.Minimized) {
				Graphics graf = e.Graphics;
				if (WinApi.IsDwmIsCompositionEnabled()) {
					WinApi.FillBlackRegion(graf, this.ClientRectangle);
				}
				else {
					graf.Clear(Color.WhiteSmoke);
				}
				Rectangle GlassArea = new Rectangle(_GlassMargins.m_Left, _GlassMargins.m_Top, this.ClientRectangle.Width - _GlassMargins.m_Left - _GlassMargins.m_Right, this.ClientRectangle.Height - _GlassMargins.m_Top - _GlassMargins.m_Buttom);
				Brush DefaultBrush = new SolidBrush(Color.WhiteSmoke);
				e.Graphics.FillRectangle(DefaultBrush, GlassArea);
				#region Draw Menu header
				// A glass area of zero or negative width, as in a very narrow window, skips the
				// header band and its shadow.
				if (GlassArea.Width > 0) {
					LinearGradientBrush MenuBrush = new LinearGradientBrush(new Rectangle(GlassArea.Location, new Size(GlassArea.Width, _MenuHeight)), Color.FromArgb(241, 246, 252), Color.FromArgb(222, 234, 248), 90);
					graf.FillRectangle(MenuBrush, MenuBrush.Rectangle);
					graf.DrawLine(Pens.Silver, new PointF(MenuBrush.Rectangle.Left, MenuBrush.Rectangle.Bottom), new PointF(MenuBrush.Rectangle.Right, MenuBrush.Rectangle.Bottom));
					graf.InterpolationMode = InterpolationMode.NearestNeighbor;
					graf.PixelOffsetMode = PixelOffsetMode.HighQuality;
					// The shadow strip spans the full client width directly under the header line,
					// at the height of the shadow image.
					Rectangle ShadowPart = new Rectangle(0, (int)MenuBrush.Rectangle.Bottom, this.ClientRectangle.Width, Properties.Resources.tshadowdown.Height);
					graf.DrawImage(Properties.Resources.tshadowdown, ShadowPart);
				}
				#endregion
			}
		}
		/// <summary>
		/// Draws shadows around the designer and the navigator at the positions LocateVisualization
		/// gave them.
		/// </summary>
		void OnPaint(Object sender, PaintEventArgs e) {
			Graphics graf = e.Graphics;
			DrawShadow(graf, new Rectangle(_DisignerVisalization.Location, _DisignerVisalization.Size));
			DrawShadow(graf, new Rectangle(_Navi.Location, _Navi.Size));
		}

		/// <summary>
		/// Expands r by OffSet at the top and left and by ShadowWidth plus OffSet at the right and
		/// bottom, then draws relative to the expanded corner. It draws tiled strips along the
		/// bottom and right, plus corner images. Example: r = (10,10,100,50) becomes (8,8,107,57),
		/// with the bottom strip at (7,52,95,5) and the right strip at (102,7,5,45). The previous
		/// transform is restored at the end, so later drawing is unaffected.
		/// </summary>
		void DrawShadow(Graphics g, Rectangle r) {
			Matrix OldM, NewM;
			int ShadowWidth = 5;
			int OffSet = 2;
			r = new Rectangle(r.X - OffSet, r.Y - OffSet, r.Width + ShadowWidth + OffSet, r.Height + ShadowWidth + OffSet);
			OldM = g.Transform;
			NewM = new Matrix();
			NewM.Translate(r.X, r.Y);
			g.Transform = NewM;
			TextureBrush right = new TextureBrush(Properties.Resources.tshadowright, WrapMode.Tile);
			TextureBrush bottom = new TextureBrush(Properties.Resources.tshadowdown, WrapMode.Tile);
			// Brush textures are shifted to the strip positions so the tiles line up with the
			// strip edges rather than with the origin.
			bottom.TranslateTransform(0, r.Height - ShadowWidth);
			right.TranslateTransform(r.Width - ShadowWidth, 0);
			Rectangle DownRectangle = new Rectangle(ShadowWidth + OffSet, r.Height - ShadowWidth, r.Width - ((ShadowWidth * 2) + OffSet), ShadowWidth);
			Rectangle RightRectangle = new Rectangle(r.Width - ShadowWidth, ShadowWidth + OffSet, ShadowWidth, r.Height - ((ShadowWidth * 2) + OffSet));
			g.FillRectangle(bottom, DownRectangle);
			g.FillRectangle(right, RightRectangle);

			g.DrawImage(Properties.Resources.tshadowtopright, new Rectangle(r.Width - ShadowWidth, OffSet, ShadowWidth, ShadowWidth));
			g.DrawImage(Properties.Resources.tshadowdownright, new Rectangle(r.Width - ShadowWidth, r.Height - ShadowWidth, ShadowWidth, ShadowWidth));
			g.DrawImage(Properties.Resources.tshadowdownleft, new Rectangle(OffSet, r.Height - ShadowWidth, ShadowWidth, ShadowWidth));

			bottom.Dispose();
			right.Dispose();
			bottom = null;
			right = null;
			g.Transform = OldM;
		}


		/// <summary>
		/// Layout is skipped while minimized, when the client area is empty and the centring would
		/// give negative positions that enlarge the form.
		/// </summary>
		void OnResize(Object sender, EventArgs e) {
			if (this.WindowState != FormWindowState.Minimized) {
				LocateVisualization();
				this.Invalidate();
			}
		}
		/// <summary>
		/// Centres the designer in the glass-free area below the header and sizes the navigator to
		/// the designer's aspect ratio, with its longer side 100 pixels plus a 15 pixel strip. The
		/// designer is then shifted left by half the navigator width, and the navigator is placed 5
		/// pixels to its right. Example: an 800 x 600 client with a bottom margin of 130 gives an
		/// area of 800 x 470. A 400 x 250 designer lands at (200,126), the navigator becomes 100 x
		/// 62 and then 77 high, the designer moves to x = 150, and the navigator goes to (555,126).
		/// </summary>
		void LocateVisualization() {
			Rectangle GlassArea = new Rectangle(_GlassMargins.m_Left, _GlassMargins.m_Top, this.ClientRectangle.Width - _GlassMargins.m_Left - _GlassMargins.m_Right, this.ClientRectangle.Height - _GlassMargins.m_Top - _GlassMargins.m_Buttom);

			_DisignerVisalization.Location = new Point((GlassArea.X + GlassArea.Width / 2) - _DisignerVisalization.Width / 2, (GlassArea.Y + _MenuHeight + (GlassArea.Height - _MenuHeight) / 2) - _DisignerVisalization.Height / 2);
			if (_DisignerVisalization.Width < _DisignerVisalization.Height) {
				//Height Higher
				_Navi.Height = 100;
				_Navi.Width = (int)(_DisignerVisalization.Width * (100f / _DisignerVisalization.Height));
			}
			else {
				//Width Higher
				_Navi.Width = 100;
				_Navi.Height = (int)(_DisignerVisalization.Height * (100f / _DisignerVisalization.Width));
			}
			_DisignerVisalization.Left -= _Navi.Width / 2;
			_Navi.Height += 15;
			_Navi.Location = new Point(_DisignerVisalization.Right + 5, _DisignerVisalization.Top);



			#region Resizing Form for matching Visualization Controll Size
			// When the designer overflows, the form grows by the overflow plus 80 pixels; the
			// resize raises OnResize, which runs this layout again with the larger client area.
			if (_DisignerVisalization.Location.X < 0) {
				Width += -_DisignerVisalization.Location.X + 80;
			}
			// Vertical overflow is measured against the header; for example, Y = 20 with
			// _MenuHeight = 32 grows the form by 12 + 80 = 92 pixels.
			if (_DisignerVisalization.Location.Y < _MenuHeight) {
				Height += -(_DisignerVisalization.Location.Y - _MenuHeight) + 80;
			}
			#endregion
			this.Invalidate();
		}
		/// <summary>
		/// Releases the component container when disposing; base disposal handles the child
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Margins must be set before LocateVisualization, which subtracts them from the client
		/// area. Any layout done earlier, as when the constructor opens a file, used default zero
		/// margins and is redone here. The glass extension is requested only under composition, but
		/// the margins shape layout and painting either way.
		/// </summary>
		void OnLoad(Object sender, EventArgs e) {
			//Glass initialisieren...
			_GlassMargins = new WinApi.MARGINS();
			_GlassMargins.m_Top = 0;
			_GlassMargins.m_Left = 0;
			_GlassMargins.m_Buttom = 130;
			_GlassMargins.m_Right = 0;
			if (WinApi.IsDwmIsCompositionEnabled()) {
				WinApi.DwmExtendFrameIntoClientArea(this.Handle, ref _GlassMargins);
			}
			LocateVisualization();
		}
		#endregion
		#region Form Event Handling [On Closing]
		/// <summary>
		/// Prompts only under the same conditions as New and Open.
		/// </summary>
		void OnFormClosing(Object sender, FormClosingEventArgs e) {
			if (_bChanged && !_bDemoVersion && !_bNoSave) {
				switch (ShowSaveMessage()){
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
					case DialogResult.No:
						break;
					// Yes falls through to default and saves before closing. Closing is cancelled if
					// the save did not complete.
					default:
						Save();
						e.Cancel = _bChanged;
						break;
				}
			}
		}
		#endregion
		#region Menu Prepareing
		/// <summary>
		/// Rebuilds the whole palette from scratch, so calling it after any change to Menu.mnu
		/// shows the current contents. Each category is a parent entry with a null tag, and
		/// previews are rendered at 70 x 45.
		/// </summary>
		void SetupMenu() {
			Size ItemSize = new Size(70, 45);
			_VisualElementMenu.Items.Clear();

			#region [Pump Items]
			ItemMenu.MenuEntry PumpsEntry = new ItemMenu.MenuEntry(_rm.GetString("PumpMenu"), Properties.Resources.PumpMenu, 80, null);
			PumpsEntry.AddEntry(new ItemMenu.MenuEntry("Detector", GetItemImage(typeof(GenericDetector), ItemSize), 80, new ItemTag(ItemTag.Typ.Pump, typeof(GenericDetector))));
			PumpsEntry.AddEntry(new ItemMenu.MenuEntry(_rm.GetString("StandardPump"), GetItemImage(typeof(Pump), ItemSize), 80, new ItemTag(ItemTag.Typ.Pump, typeof(Pump))));
			PumpsEntry.AddEntry(new ItemMenu.MenuEntry(_rm.GetString("GenericAnimatedPump"), GetItemImage(typeof(GenericAnimatedPump), ItemSize), 80, new ItemTag(ItemTag.Typ.Pump, typeof(GenericAnimatedPump))));
			PumpsEntry.AddEntry(new ItemMenu.MenuEntry(_rm.GetString("PumpLabelBar"), GetItemImage(typeof(GenericPumpLabel), ItemSize), 80, new ItemTag(ItemTag.Typ.Pump, typeof(GenericPumpLabel))));
			PumpsEntry.AddEntry(new ItemMenu.MenuEntry("Dispenser", GetItemImage(typeof(Dispenser), ItemSize), 80, new ItemTag(ItemTag.Typ.Pump, typeof(Dispenser))));
			// Stored elements from the Pumps section of Menu.mnu follow the built-in pumps in this
			// category.
			LoadCostumElementMenu("Pumps", PumpsEntry, 80, ItemSize);
			_VisualElementMenu.Items.Add(PumpsEntry);
			#endregion
			#region [Bottle Items]
			ItemMenu.MenuEntry BottleEntry = new ItemMenu.MenuEntry(_rm.GetString("BottleMenu"), Properties.Resources.BottleMenu, 80, null);
			// Bottle entries use Typ.Bottle, which OnMenuItemClicked handles through its
			// Tag-is-Type test rather than a branch of its own.
			BottleEntry.AddEntry(new ItemMenu.MenuEntry(_rm.GetString("SolventBottle"), GetItemImage(typeof(SolventBottle), ItemSize), 80, new ItemTag(ItemTag.Typ.Bottle, typeof(SolventBottle))));
			BottleEntry.AddEntry(new ItemMenu.MenuEntry(_rm.GetString("WasteBottle"), GetItemImage(typeof(WasteBottle), ItemSize), 80, new ItemTag(ItemTag.Typ.Bottle, typeof(WasteBottle))));
			BottleEntry.AddEntry(new ItemMenu.MenuEntry(_rm.GetString("VarBottle"), GetItemImage(typeof(VariableBottle), ItemSize), 80, new ItemTag(ItemTag.Typ.Bottle, typeof(VariableBottle))));
			BottleEntry.AddEntry(new ItemMenu.MenuEntry("Product Bottle", GetItemImage(typeof(ProductBottle), ItemSize), 80, new ItemTag(ItemTag.Typ.Bottle, typeof(ProductBottle))));
			BottleEntry.AddEntry(new ItemMenu.MenuEntry(_rm.GetString("Beerglas"), GetItemImage(typeof(BeerBottle), ItemSize), 80, new ItemTag(ItemTag.Typ.Bottle, typeof(BeerBottle))));
			BottleEntry.AddEntry(new ItemMenu.MenuEntry(_rm.GetString("MeasuringGlass"), GetItemImage(typeof(MeasuringGlass), ItemSize), 80, new ItemTag(ItemTag.Typ.Bottle, typeof(MeasuringGlass))));

			_VisualElementMenu.Items.Add(BottleEntry);
			#endregion
			#region [Pipe Items]
			ItemMenu.MenuEntry PipesEntry = new ItemMenu.MenuEntry(_rm.GetString("PipeMenu"), Properties.Resources.PipeMenu, 80, null);
			PipesEntry.AddEntry(new ItemMenu.MenuEntry("T - Part", GetItemImage(typeof(TPart), ItemSize), 80, new ItemTag(ItemTag.Typ.Pipe, typeof(TPart))));
			PipesEntry.AddEntry(new ItemMenu.MenuEntry("Column", GetItemImage(typeof(Column), ItemSize), 80, new ItemTag(ItemTag.Typ.Pipe, typeof(Column))));
			PipesEntry.AddEntry(new ItemMenu.MenuEntry("End Point-In", GetItemImage(typeof(PipeEndPointIn), ItemSize), 80, new ItemTag(ItemTag.Typ.Pipe, typeof(PipeEndPointIn))));
			PipesEntry.AddEntry(new ItemMenu.MenuEntry("Low Pressure Gradient", GetItemImage(typeof(LowPressureGradient), ItemSize), 80, new ItemTag(ItemTag.Typ.Pipe, typeof(LowPressureGradient))));
			PipesEntry.AddEntry(new ItemMenu.MenuEntry(_rm.GetString("LayPipe"), Properties.Resources.LayPipes, 80, new ItemTag(ItemTag.Typ.Action, ItemTag.ActionTyp.LayPipes)));
			PipesEntry.AddEntry(new ItemMenu.MenuEntry(_rm.GetString("EditPipe"), Properties.Resources.EditPipes, 80, new ItemTag(ItemTag.Typ.Action, ItemTag.ActionTyp.EditPipes)));

			_VisualElementMenu.Items.Add(PipesEntry);
			#endregion
			#region [Valve Items]
			ItemMenu.MenuEntry ValveEntry = new ItemMenu.MenuEntry(_rm.GetString("ValveMenu"), Properties.Resources.ValveMenu, 80, null);
			// Built-in valves are tagged Typ.Pipe so they are created from their Type; the stored
			// valves loaded next are tagged Typ.Valve and carry a Valve instance.
			ValveEntry.AddEntry(new ItemMenu.MenuEntry(_rm.GetString("EventValve"), GetItemImage(typeof(EventValve), ItemSize), 80, new ItemTag(ItemTag.Typ.Pipe, typeof(EventValve))));
			ValveEntry.AddEntry(new ItemMenu.MenuEntry("Dispenser Valve", GetItemImage(typeof(DispenserValve), ItemSize), 80, new ItemTag(ItemTag.Typ.Pipe, typeof(DispenserValve))));
			ValveEntry.AddEntry(new ItemMenu.MenuEntry("6 Port Injector", GetItemImage(typeof(Injector6Port), ItemSize), 80, new ItemTag(ItemTag.Typ.Pipe, typeof(Injector6Port))));
			LoadValveMenu(ValveEntry, 80, ItemSize);
			// The null tag marks the create entry, which opens ValveEditor instead of placing an
			// element; it is added after the stored valves, so it comes last.
			ValveEntry.AddEntry(new ItemMenu.MenuEntry(_rm.GetString("CreateValve"), Properties.Resources.CreateValve, 80, new ItemTag(ItemTag.Typ.Valve, null)));
			_VisualElementMenu.Items.Add(ValveEntry);
			#endregion
			#region [Picture Items]
			ItemMenu.MenuEntry PictureEntry = new ItemMenu.MenuEntry( _rm.GetString("GraficMenu"), Properties.Resources.GrafikMenu, 80, null);
			// The picture entry also has a null tag; clicking it asks for an image file.
			PictureEntry.AddEntry(new ItemMenu.MenuEntry(_rm.GetString("PictureItem"), Properties.Resources.LoadPicture, 80, new ItemTag(ItemTag.Typ.Picture, null)));
			_VisualElementMenu.Items.Add(PictureEntry);
			#endregion
			#region [Sensor Items]
			ItemMenu.MenuEntry SensorEntry = new ItemMenu.MenuEntry("Sensors", Properties.Resources.Sensors, 80, null);
			SensorEntry.AddEntry(new ItemMenu.MenuEntry("Flow Sensor", GetItemImage(typeof(FlowSensor), ItemSize), 80, new ItemTag(ItemTag.Typ.Sensor, typeof(FlowSensor))));
			SensorEntry.AddEntry(new ItemMenu.MenuEntry("Activity Sensor", GetItemImage(typeof(ActivitySensor), ItemSize), 80, new ItemTag(ItemTag.Typ.Sensor, typeof(ActivitySensor))));
			_VisualElementMenu.Items.Add(SensorEntry);
			#endregion
			#region [Costum Items]
			ItemMenu.MenuEntry CostItemsEntry = new ItemMenu.MenuEntry(_rm.GetString("CostumItemMenu"), Properties.Resources.CustomItemMenu, 80, null);
			LoadCostumElementMenu("CostumElements", CostItemsEntry, 80, ItemSize);
			CostItemsEntry.AddEntry(new ItemMenu.MenuEntry(_rm.GetString("CreateCostumItem"), Properties.Resources.CreateCustomItem, 80, new ItemTag(ItemTag.Typ.Costum, null)));
			_VisualElementMenu.Items.Add(CostItemsEntry);
			#endregion
			_VisualElementMenu.SetLayer(_VisualElementMenu.Items);
			this.Invalidate();
		}

		/// <summary>
		/// Adds one entry per CostumElement child of /Menu/MenuPart in Menu.mnu, named by its Name
		/// attribute, previewed at PreviewSize and tagged Typ.Costum with the loaded element. A
		/// missing file or section, or an element that fails, ends the loop inside the try; entries
		/// added before the failure stay, and later ones are left out.
		/// </summary>
		void LoadCostumElementMenu(string MenuPart, ItemMenu.MenuEntry node, int nItemWidth, Size PreviewSize) {
			XmlDocument doc = new XmlDocument();
			try {
				doc.Load(Application.StartupPath + "\\Menu.mnu");
				XmlNodeList xNodes = doc.SelectSingleNode("/Menu/" + MenuPart).SelectNodes("CostumElement");
				foreach (XmlNode xNode in xNodes) {
					CustomElement Element = new CustomElement();
					Element.Load(xNode);
					node.AddEntry(new ItemMenu.MenuEntry(xNode.Attributes["Name"].InnerText, GetItemImage(Element, PreviewSize), nItemWidth, new ItemTag(ItemTag.Typ.Costum, Element)));
				}
			}
			catch(Exception ex) {
			
			}
		}
		/// <summary>
		/// Same pattern for /Menu/Valves; each entry carries its loaded Valve, which
		/// OnMenuItemClicked clones before placing it.
		/// </summary>
		void LoadValveMenu(ItemMenu.MenuEntry node, int nItemWidth, Size PreviewSize) {
			XmlDocument doc = new XmlDocument();
			try {
				doc.Load(Application.StartupPath + "\\Menu.mnu");
				XmlNodeList xNodes = doc.SelectSingleNode("/Menu/Valves").SelectNodes("Valve");
				foreach (XmlNode xNode in xNodes) {
					Valve Element = new Valve();
					Element.Load(xNode);
					node.AddEntry(new ItemMenu.MenuEntry(xNode.Attributes["Name"].InnerText, GetItemImage(Element, PreviewSize), nItemWidth, new ItemTag(ItemTag.Typ.Valve, Element)));
				}
			}
			catch (Exception ex) {

			}
		}
		/// <summary>
		/// Appends a valve named ValveName to Menu.mnu and rewrites the file. A missing or
		/// unreadable file yields an empty document, which gets a new Menu root. A missing Valves
		/// section makes SelectSingleNode return null, so the append throws and the section is
		/// created before appending again.
		/// </summary>
		void SaveValve(Valve v, string ValveName) {
			XmlDocument doc = new XmlDocument();
			try {
				doc.Load(Application.StartupPath + "\\Menu.mnu");
			}
			catch (Exception exc) {

			}
			if (doc.SelectSingleNode("Menu") == null) {
				doc.AppendChild(doc.CreateElement("Menu"));
			}
			XmlElement xVal = doc.CreateElement("Valve");
			xVal.Attributes.Append(doc.CreateAttribute("Name")).InnerText = ValveName;
			v.Save(doc, xVal);
			try {
				doc.SelectSingleNode("/Menu/Valves").AppendChild(xVal);
			}
			catch (Exception) {
				doc["Menu"].AppendChild(doc.CreateElement("Valves"));
				doc.SelectSingleNode("/Menu/Valves").AppendChild(xVal);
			}
			doc.Save(Application.StartupPath + "\\Menu.mnu");
		}
		/// <summary>
		/// Same write pattern as SaveValve, for the CostumElements section.
		/// </summary>
		void SaveCostumElement(CustomElement e, string Name) {
			XmlDocument doc = new XmlDocument();
			try {
				doc.Load(Application.StartupPath + "\\Menu.mnu");
			}
			catch (Exception exc) {

			}
			if (doc.SelectSingleNode("Menu") == null) {
				doc.AppendChild(doc.CreateElement("Menu"));
			}
			XmlElement xCost = doc.CreateElement("CostumElement");
			xCost.Attributes.Append(doc.CreateAttribute("Name")).InnerText = Name;
			// Docking station IDs are renumbered to their array index before saving; null slots
			// are skipped but keep their index, so stations [a, null, b] get IDs 0 and 2.
			if (e.PipeDockingStations != null) {
				for (int i = 0; i < e.PipeDockingStations.Length; i++) {
					if (e.PipeDockingStations[i] != null) {
						e.PipeDockingStations[i].ID = i;
					}
				}
			}
			e.Save(doc, xCost);
			try {
				doc.SelectSingleNode("/Menu/CostumElements").AppendChild(xCost);
			}
			catch (Exception) {
				doc["Menu"].AppendChild(doc.CreateElement("CostumElements"));
				doc.SelectSingleNode("/Menu/CostumElements").AppendChild(xCost);
			}
			doc.Save(Application.StartupPath + "\\Menu.mnu");
		}

		/// <summary>
		/// Renders a palette preview. A Type is instantiated with its parameterless constructor,
		/// and any other object is used as the element itself. For a valve, every pipe of every
		/// position is drawn first, custom pipes after recalculating their graphics, so the valve
		/// body lands on top. Images larger than OutputSize in either dimension are scaled to fit,
		/// smaller ones are returned at their own size, and any failure returns null, leaving the
		/// entry without an image.
		/// </summary>
		Image GetItemImage(object VisualizationItem, Size OutputSize) {
			try {
				BaseVisualizationElement BaseEle;
				if (VisualizationItem is Type) {
					BaseEle = (BaseVisualizationElement)Activator.CreateInstance((Type)VisualizationItem);
				}
				else {
					BaseEle = (BaseVisualizationElement)VisualizationItem;
				}
				Bitmap RetVal = new Bitmap((int)BaseEle.Bounds.Width, (int)BaseEle.Size.Height);
				Graphics grap = Graphics.FromImage(RetVal);
				grap.SmoothingMode = SmoothingMode.HighQuality;
				if (BaseEle is Valve) {
					for (int i = 0; i < (BaseEle as Valve).Positions.Length; i++) {
						foreach (Pipe p in (BaseEle as Valve).Positions[i]) {
							if (p.VisualPipe != null) {
								try {
									p.VisualPipe.CalculateGrafics();
									p.VisualPipe.DrawCostumPipe(grap, Pens.Black, Brushes.White);
								}
								catch (Exception ex) {
								}
							}
							else {
								p.Draw(grap);
							}
						}
					}
				}
				BaseEle.Draw(grap);



				if (RetVal.Width > OutputSize.Width || RetVal.Height > OutputSize.Height) {
					return GetScaledImage(RetVal, OutputSize);
				}
				else {
					return RetVal;
				}


			}
			catch (Exception) {
			}

			return null;
		}

		/// <summary>
		/// Adds context actions only to stored entries, recognised by a non-null ItemTag.Tag of
		/// type Costum or Valve; built-in and create entries get none. Valves offer Delete, while
		/// custom elements offer Delete, Edit and Duplicate. Each menu item carries the palette
		/// entry in its Tag, which the handlers read back.
		/// </summary>
		void OnFormatItemContextMenu(ItemMenu.MenuEntry Name, ContextMenuStrip Menu) {
			if (Name.Tag is ItemTag && (Name.Tag as ItemTag).Tag != null) {
				if ((Name.Tag as ItemTag).ItemTyp == ItemTag.Typ.Costum || (Name.Tag as ItemTag).ItemTyp == ItemTag.Typ.Valve) {
					ToolStripMenuItem MenuItem = new ToolStripMenuItem(_rm.GetString("VisualizationItemMenuDelete"));
					MenuItem.Click+=new EventHandler(OnDeleteItem);
					MenuItem.Tag = Name;
					Menu.Items.Add(MenuItem);
					if ((Name.Tag as ItemTag).ItemTyp == ItemTag.Typ.Costum) {
						ToolStripMenuItem MenuItem2 = new ToolStripMenuItem(_rm.GetString("VisualizationItemMenuItemEdit"));
						MenuItem2.Click += new EventHandler(OnEditItem);
						MenuItem2.Tag = Name;
						Menu.Items.Add(MenuItem2);
						ToolStripMenuItem MenuItem3 = new ToolStripMenuItem(_rm.GetString("Dublicate"));
						MenuItem3.Tag = Name;
						MenuItem3.Click += new EventHandler(OnDublicateItem);
						Menu.Items.Add(MenuItem3);
					}
				}
			}
		}
		/// <summary>
		/// Deletes the stored node whose Name attribute equals the entry text, as the load methods
		/// set it, then rewrites Menu.mnu and rebuilds the palette. A missing node makes
		/// RemoveChild throw before the save, which ends in the CanNotDeleteItem message with the
		/// file unchanged.
		/// </summary>
		void OnDeleteItem(object sender, EventArgs e) {
			try {
				ToolStripMenuItem menu = (ToolStripMenuItem)sender;
				ItemMenu.MenuEntry node = (ItemMenu.MenuEntry)menu.Tag;
				ItemTag Tag = (ItemTag)node.Tag;
				XmlDocument doc = new XmlDocument();
				if (MessageBox.Show(this, _rm.GetString("DeleteVisualizationElementPart1") + node.Text + _rm.GetString("DeleteVisualizationElementPart2"), "Visualization Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
					doc.Load(Application.StartupPath + "\\Menu.mnu");
					switch (Tag.ItemTyp) {
						case ItemTag.Typ.Valve:
							doc.SelectSingleNode("/Menu/Valves").RemoveChild(doc.SelectSingleNode("/Menu/Valves/Valve[@Name=\"" + node.Text + "\"]"));
							break;
						case ItemTag.Typ.Costum:
							doc.SelectSingleNode("/Menu/CostumElements").RemoveChild(doc.SelectSingleNode("/Menu/CostumElements/CostumElement[@Name=\"" + node.Text + "\"]"));
							break;
					}
					doc.Save(Application.StartupPath + "\\Menu.mnu");
					SetupMenu();
				}
			}
			catch (Exception exs) {
				MessageBox.Show(this, _rm.GetString("CanNotDeleteItem"), "Visualization Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Edits a stored custom element. The old node is removed and the file saved before
		/// SaveCostumElement runs, because that method reloads Menu.mnu from disk and would
		/// otherwise still find the old node beside the edited one. A cancelled editor leaves the
		/// file unchanged, and the editor can rename the element through ItemName.
		/// </summary>
		void OnEditItem(object sender, EventArgs e) {
			ToolStripMenuItem menu = (ToolStripMenuItem)sender;
			ItemMenu.MenuEntry node = (ItemMenu.MenuEntry)menu.Tag;
			ItemTag Tag = (ItemTag)node.Tag;
			XmlDocument doc = new XmlDocument();
			try {
				doc.Load(Application.StartupPath + "\\Menu.mnu");
				switch (Tag.ItemTyp) {
					case ItemTag.Typ.Costum:
						CustomElement Element = new CustomElement();
						XmlNode OldNode = doc.SelectSingleNode("/Menu/CostumElements/CostumElement[@Name=\"" + node.Text + "\"]");
						Element.Load(OldNode);
						CostumItemEditor ce = new CostumItemEditor();
						ce.CreatedElement = Element;
						ce.ItemName = node.Text;
						if (ce.ShowDialog(this) == DialogResult.OK) {
							doc.SelectSingleNode("/Menu/CostumElements").RemoveChild(OldNode);
							doc.Save(Application.StartupPath + "\\Menu.mnu");
							SaveCostumElement(ce.CreatedElement, ce.ItemName);
							SetupMenu();
						}
						break;
				}
			}
			catch (Exception exs) {
				MessageBox.Show(this, _rm.GetString("ElementEditingFailure") + exs.Message, "Visualization Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Duplicates a stored custom element by reloading it and saving it again under the entry
		/// name followed by a space and the localized Copy text; failures are ignored.
		/// </summary>
		void OnDublicateItem(object sender, EventArgs e) {
			ToolStripMenuItem menu = (ToolStripMenuItem)sender;
			ItemMenu.MenuEntry node = (ItemMenu.MenuEntry)menu.Tag;
			ItemTag Tag = (ItemTag)node.Tag;
			XmlDocument doc = new XmlDocument();
			try {
				doc.Load(Application.StartupPath + "\\Menu.mnu");
				switch (Tag.ItemTyp) {
					case ItemTag.Typ.Costum:
						CustomElement Element = new CustomElement();
						XmlNode OldNode = doc.SelectSingleNode("/Menu/CostumElements/CostumElement[@Name=\"" + node.Text + "\"]");
						Element.Load(OldNode);
						SaveCostumElement(Element, node.Text + " " + _rm.GetString("Copy"));
						SetupMenu();
						break;
				}
			}
			catch (Exception) {
			}
		}
		/// <summary>
		/// Pipe tools count as edits even if nothing is laid, since the change flag is set right
		/// after the call.
		/// </summary>
		void OnLayPipes() {
			_DisignerVisalization.LayPipes();
			_DisignerVisalization_OnChanged();
		}
		void OnEditPipes() {
			_DisignerVisalization.EditPipes();
			_DisignerVisalization_OnChanged();
		}
		/// <summary>
		/// Hands the new element to the designer for placement and marks the document changed.
		/// </summary>
		void OnAddItem(BaseVisualizationElement bve) {
			_DisignerVisalization.LetTheUserAddTheElement(bve);
			_DisignerVisalization_OnChanged();
		}
		/// <summary>
		/// Shared picture dialog; the first filter groups the common formats in one entry, followed
		/// by one entry per format.
		/// </summary>
		public static OpenFileDialog CreatePictureOpenDlg() {
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "All Image Files | *.jpg;*.jpeg;*.jpe;*.png;*.gif;*.tif;*.wmf;*.ico;";
			ofd.Filter += "|Bitmaps(*.bmp)|*.bmp";
			ofd.Filter += "|JPEG (Joint Photographic Export Group) (*.jpg;*.jpeg;*.jpe)|*.jpg;*.jpeg;*.jpe";
			ofd.Filter += "|PNG (Portable Network Graphic) (*.png)|*.png";
			ofd.Filter += "|GIF (Grafic Interchange Format) (*.gif)|*.gif";
			ofd.Filter += "|TIFF (Tag Image File Format) (*.tif)|*.tif";
			ofd.Filter += "|WMF (Windows Meta File) (*.wmf)|*.wmf";
			ofd.Filter += "|ICON (Windows Icon) (*.ico)|*.ico";
			return ofd;
		}
		/// <summary>
		/// Turns a palette click into an action; entries whose tag is not an ItemTag, such as
		/// category headers, do nothing. Stored valves and custom elements are cloned rather than
		/// placed directly. A null valve or custom tag opens the matching editor and saves the
		/// result to Menu.mnu. Only when an element was produced is it passed to OnAddItem.
		/// </summary>
		void OnMenuItemClicked(ItemMenu.MenuEntry Item) {
			BaseVisualizationElement BaseEle = null;
			ItemTag Tag = null;
			OpenFileDialog ofd = null;
			if (Item.Tag is ItemTag) {
				Tag = Item.Tag as ItemTag;
			}
			else {
				return;
			}
			// The Type test also covers Bottle and Sensor entries, which have no branch of their
			// own.
			if (Tag.ItemTyp == ItemTag.Typ.Pump || Tag.ItemTyp == ItemTag.Typ.Pipe || Tag.Tag is Type) {
				BaseEle = (BaseVisualizationElement)Activator.CreateInstance((Type)Tag.Tag);
			}
			else if (Tag.ItemTyp == ItemTag.Typ.Picture) {
				if (ofd == null) {
					ofd = CreatePictureOpenDlg();
				}
				if (ofd.ShowDialog(this) == DialogResult.OK) {
					BaseEle = new Visualization.Picture();
					(BaseEle as Picture).PictureLocation = ofd.FileName;
				}
			}
			else if (Tag.ItemTyp == ItemTag.Typ.Valve) {
				if (Tag.Tag == null) {
					ValveEditor ve = new ValveEditor();
					if (ve.ShowDialog(this) == DialogResult.OK) {
						SaveValve(ve.Valve, ve.ValveName);
						SetupMenu();
					}
				}
				else if (Tag.Tag is Valve) {
					BaseEle = (Valve)(Tag.Tag as Valve).Clone();
				}
			}
			else if (Tag.ItemTyp == ItemTag.Typ.Action) {
				if (Tag.Tag is ItemTag.ActionTyp && (ItemTag.ActionTyp)Tag.Tag == ItemTag.ActionTyp.LayPipes) {
					OnLayPipes();
				}
				if (Tag.Tag is ItemTag.ActionTyp && (ItemTag.ActionTyp)Tag.Tag == ItemTag.ActionTyp.EditPipes) {
					OnEditPipes();
				}
			}
			else if (Tag.ItemTyp == ItemTag.Typ.Costum) {
				if (Tag.Tag == null) {
					CostumItemEditor ce = new CostumItemEditor();
					if (ce.ShowDialog(this) == DialogResult.OK) {
						SaveCostumElement(ce.CreatedElement, ce.ItemName);
						SetupMenu();
					}
				}
				else if (Tag.Tag is CustomElement) {
					BaseEle = (CustomElement)(Tag.Tag as CustomElement).Clone();
				}
			}
			if (BaseEle != null) {
				OnAddItem(BaseEle);
			}
		}
		/// <summary>
		/// Fits i into s while keeping its aspect ratio: the width is filled first and, if the
		/// resulting height reaches s.Height, the height is filled instead. The picture is then
		/// centred on a transparent bitmap of size s. Example: 200 x 50 into 70 x 45 gives 70 x 17
		/// drawn at (0,14); 140 x 90 into 70 x 45 gives exactly 70 x 45 at (0,0). Returns null for
		/// a null image or on failure.
		/// </summary>
		public static Bitmap GetScaledImage(Image i, Size s) {
			if (i != null) {
				try {
					Graphics grap;
					Bitmap RetImage;
					#region Scalling Image
					int newWidth = s.Width;
					// The 100f factors cancel; the expression is newWidth / i.Width * i.Height
					// computed in float and then truncated.
					int newHeight = (int)(100f * newWidth / i.Width * i.Height / 100f);
					if (newHeight >= s.Height) {
						newHeight = s.Height;
						newWidth = (int)(100f * newHeight / i.Height * i.Width / 100f);
					}
					#endregion
					//Creating Output image and setting attributes
					RetImage = new Bitmap(s.Width, s.Height);
					grap = Graphics.FromImage((Image)RetImage);
					grap.InterpolationMode = InterpolationMode.HighQualityBicubic;
					grap.DrawImage(i, new Rectangle((s.Width / 2) - newWidth / 2, (s.Height / 2) - newHeight / 2, newWidth, newHeight));
					return RetImage;
				}
				catch (Exception) {
				}
			}
			return null;
		}
		#endregion
		#region Freeing Region
		#region [Private Data Area]
		/// <summary>
		/// Palette entry payload: ItemTyp selects the handling in OnMenuItemClicked and
		/// OnFormatItemContextMenu. Tag holds a Type, a loaded CustomElement or Valve, an
		/// ActionTyp, or null for create and picture entries.
		/// </summary>
		public class ItemTag {
			public enum Typ {
				Pump, Bottle, Pipe, Valve, Action, Picture, Costum, Sensor
			}
			public enum ActionTyp {
				LayPipes, EditPipes
			}
			public Typ ItemTyp;
			public Object Tag;
			public ItemTag(Typ ItemTyp, Object Tag) {
				this.ItemTyp = ItemTyp;
				this.Tag = Tag;
			}
		}
		/// <summary>
		/// Height of the header band, shared by the background painting and the centring in
		/// LocateVisualization.
		/// </summary>
		private const int _MenuHeight = 32;
		/// <summary>
		/// Set in OnLoad; before that, layout uses the struct's default zero margins.
		/// </summary>
		WinApi.MARGINS _GlassMargins;
		ItemMenu _VisualElementMenu;
		System.ComponentModel.IContainer components;
		ResourceManager _rm;
		MainMenu _MainMenu;
		/// <summary>
		/// Path of the current document; null means untitled, making Save ask for a path and the
		/// title show no name.
		/// </summary>
		string _LastSavedTo;
		string _BaseFormText;
		/// <summary>
		/// Unsaved-edit flag: set by designer changes and by add or pipe actions, cleared only by a
		/// completed New, Open or save.
		/// </summary>
		bool _bChanged;
		Licens _Licens;
		/// <summary>
		/// Set by a demo or student license; like _bNoSave, it suppresses the unsaved-change
		/// prompts.
		/// </summary>
		bool _bDemoVersion;
		bool _bNoSave;
		DisignerVisualization _DisignerVisalization;
		NavigatorCtrl _Navi;


		#endregion
		/// <summary>
		/// Applies the localized form resources and wires Load, Paint, FormClosing and Resize to
		/// the handlers above; double buffering keeps the custom background and shadows from
		/// flickering.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.SuspendLayout();
			// 
			// MainForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.DoubleBuffered = true;
			this.Font = null;
			this.Name = "MainForm";
			this.Load += new System.EventHandler(this.OnLoad);
			this.Paint += new PaintEventHandler(this.OnPaint);
			this.FormClosing += new FormClosingEventHandler(OnFormClosing);
			
			this.Resize += new System.EventHandler(this.OnResize);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
