/*
 * Edits the pump section of a configuration file: a main connection panel, pressure, flow and
 * cycle limits, option checkboxes, and an optional high-pressure gradient with up to three extra
 * pump connections. BeforShow copies the values from the shared configuration into the controls.
 * The type combo box's handler then widens the control and stacks one connection panel per pump on
 * a side panel, or narrows it back for a single pump. OKButt_Click writes every value back and
 * raises OnHideMe. OnPaint draws the main panel and, in gradient modes, the side panel, using the
 * bounds that LayoutMultiPump records.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using SolbeVo.Configuration;
using System.Resources;
using System.IO.Ports;
using System.Reflection;
using System.Drawing.Drawing2D;

namespace SytaRio
{
	public partial class PumpPropertie : UserControl, ConfigurationPropertieControl
	{
		/// <summary>
		/// Shared configuration: read in BeforShow, written in OKButt_Click.
		/// </summary>
		private ConfigurationFile _Config;

		public PumpPropertie(ConfigurationFile cfg)
		{
			InitializeComponent();

			// The designer width becomes the fixed width of the main panel; the control only grows
			// beyond it for gradient modes.
			_nDrawingWidth = this.Width;
			StartLocation = Point.Empty;

			// Set before the items exist so that the state matches the first item; the handler is
			// attached only after SelectedIndex = 0, so that assignment triggers no layout.
			_CurrentSelection = PumpComboBoxTyp.PumpTyp.LowHardwareHigh;

			//Setup the Gui
			_Config = cfg;

			PumpTypCB.Items.Add(new PumpComboBoxTyp(PumpComboBoxTyp.PumpTyp.LowHardwareHigh));
			PumpTypCB.Items.Add(new PumpComboBoxTyp(PumpComboBoxTyp.PumpTyp.BinarySoftwareHight));
			PumpTypCB.Items.Add(new PumpComboBoxTyp(PumpComboBoxTyp.PumpTyp.TernarySoftwareHight));
			PumpTypCB.Items.Add(new PumpComboBoxTyp(PumpComboBoxTyp.PumpTyp.QuaternarySoftwareHight));
			PumpTypCB.SelectedIndex = 0;
			PumpTypCB.SelectedIndexChanged += new EventHandler(PumpTypCB_SelectedIndexChanged);

			// Only three extra panels are needed because the designer's DevicePropertie serves as
			// pump A in every mode.
			_AdditionalHighPressurePumps = new GenerellDevicePropertie[3];
			for (int i = 0; i < _AdditionalHighPressurePumps.Length; ++i)
			{
				_AdditionalHighPressurePumps[i] = new GenerellDevicePropertie();
				_AdditionalHighPressurePumps[i].Visible = false;
				_AdditionalHighPressurePumps[i].Height = 77;
				// Each extra panel is created hidden and stays hidden until LayoutMultiPump
				// positions it.
				_AdditionalHighPressurePumps[i].Adress = 1;
				Controls.Add(_AdditionalHighPressurePumps[i]);
			}
			// These colors tie each extra pump to its caption letter below.
			_AdditionalHighPressurePumps[0].ForeColor = Color.DarkRed;
			_AdditionalHighPressurePumps[1].ForeColor = Color.DarkBlue;
			_AdditionalHighPressurePumps[2].ForeColor = Color.DarkGreen;

			_HighPressurePumpCaptions = new Label[4];
			for (int i = 0; i < _HighPressurePumpCaptions.Length; ++i)
			{
				_HighPressurePumpCaptions[i] = new Label();
				// Produces "A:" to "D:" for indices 0 to 3.
				_HighPressurePumpCaptions[i].Text = "" + (char)((int)'A' + (int)i) +":";
				_HighPressurePumpCaptions[i].Visible = false;

				_HighPressurePumpCaptions[i].Font = new Font(_HighPressurePumpCaptions[i].Font.FontFamily,
					_HighPressurePumpCaptions[i].Font.Size, FontStyle.Bold);

				Controls.Add(_HighPressurePumpCaptions[i]);
			}
			// Caption A keeps the default color because pump A is DevicePropertie; captions B to D
			// take the colors of extra pumps 0 to 2.
			_HighPressurePumpCaptions[1].ForeColor = _AdditionalHighPressurePumps[0].ForeColor;
			_HighPressurePumpCaptions[2].ForeColor = _AdditionalHighPressurePumps[1].ForeColor;
			_HighPressurePumpCaptions[3].ForeColor = _AdditionalHighPressurePumps[2].ForeColor;

			// The gradient is built over the control's size at this point, before any gradient
			// layout resizes it.
			SetupBackground();
		}

		/// <summary>
		/// Re-lays out the control when the pump type changes; it also runs when
		/// SelectHighhPressureGradient changes the selection from code.
		/// </summary>
		private void PumpTypCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				PumpComboBoxTyp.PumpTyp newType = (PumpTypCB.SelectedItem as PumpComboBoxTyp)._Typ;

				// Returning early matters, because both layout methods change Width, Height and
				// Location relative to the previous selection; applying one twice would shrink or
				// grow the control twice.
				if (_CurrentSelection == newType)
					return;

				if (newType == PumpComboBoxTyp.PumpTyp.LowHardwareHigh)
				{
					LayoutSinglePump();
				}
				else
				{
					LayoutMultiPump(newType);
				}
				_CurrentSelection = newType;
			}
			catch (Exception)
			{
				// On any failure the single-pump layout is applied, but _CurrentSelection keeps
				// its old value.
				LayoutSinglePump();
			}

			Invalidate();
		}

		/// <summary>
		/// Moves pump A back to its home slot in the main panel and hides the extra pumps.
		/// </summary>
		private void LayoutSinglePump()
		{
			DevicePropertie.Location = new Point(4, 56);
			DevicePropertie.Show();
			// Undoes LayoutMultiPump's resize only when leaving a gradient mode: it restores the
			// recorded location and width and gives back the height removed earlier.
			if (_CurrentSelection != PumpComboBoxTyp.PumpTyp.LowHardwareHigh)
			{
				Location = StartLocation;
				Width = _nDrawingWidth;
				Height += DevicePropertie.Height;
			}
			for (int i = 0; i < _AdditionalHighPressurePumps.Length;++i)
				_AdditionalHighPressurePumps[i].Hide();
		}

		/// <summary>
		/// Resizes the control for a gradient and stacks the connection panels for newType
		/// vertically, centred on the side panel.
		/// </summary>
		private void LayoutMultiPump(PumpComboBoxTyp.PumpTyp newType)
		{
			if (_CurrentSelection == PumpComboBoxTyp.PumpTyp.LowHardwareHigh)
			{
				// Only the first switch from single mode resizes. Shrinking by one panel height
				// and moving down by half of it keeps the vertical centre unchanged. A switch
				// between gradient modes keeps the current size.
				Width = 550;
				Height -= DevicePropertie.Height;
				Location = new Point(Location.X, Location.Y + DevicePropertie.Height / 2);
			}
			// nPumps counts all high-pressure pumps including DevicePropertie, so it is one more
			// than the enum value.
			int nPumps = 0;
			switch (newType)
			{
					case PumpComboBoxTyp.PumpTyp.BinarySoftwareHight:
					nPumps = 2;
					break;
				case PumpComboBoxTyp.PumpTyp.TernarySoftwareHight:
					nPumps = 3;
					break;
				case PumpComboBoxTyp.PumpTyp.QuaternarySoftwareHight:
					nPumps = 4;
					break;

			}

            // Everything is hidden first, so a switch from quaternary to binary leaves no stale
            // panels showing.
            for (int i = 0; i < _HighPressurePumpCaptions.Length; ++i)
                _HighPressurePumpCaptions[i].Hide();

            for (int i = 0; i < _AdditionalHighPressurePumps.Length; ++i)
                _AdditionalHighPressurePumps[i].Hide();

            for (int i = 0; i < nPumps; ++i)
            {
                // Centres the stack on the control. For example, with Height 400 and panel height
                // 77, binary gives y = 123 and 203; quaternary gives 200 - 154 - 6 + i*80, so 40,
                // 120, 200 and 280. Each panel is followed by a 3-pixel gap.
                Point startPos = new Point(_nDrawingWidth + 40, (int) (Height / 2.0f - ((nPumps) / 2.0f) * DevicePropertie.Height + i * (DevicePropertie.Height + 3) - (nPumps - 2) * 3));
                // The first slot always holds DevicePropertie, and its top becomes the top of the
                // painted side panel.
                if (i == 0)
                {
                    DevicePropertie.Location = startPos;
                    _HighPressurePanelTop = startPos.Y;
                }
                else
				{
                    // Slot i uses extra pump i - 1, because slot 0 belongs to DevicePropertie.
                    _AdditionalHighPressurePumps[i - 1].Location = startPos;
                    _AdditionalHighPressurePumps[i - 1].Visible = true;
                    _AdditionalHighPressurePumps[i - 1].Show();
                }
                // Updated each pass, so after the loop it holds the bottom of the last panel. It
                // assumes every panel has DevicePropertie's height.
                _HighPressurePanelBottom = startPos.Y + DevicePropertie.Height;

                // The caption sits 30 pixels left of its panel, centred on the panel vertically.
                _HighPressurePumpCaptions[i].Location = new Point(_nDrawingWidth + 10, startPos.Y + DevicePropertie.Height / 2 - _HighPressurePumpCaptions[i].Height / 2);
                _HighPressurePumpCaptions[i].Visible = false;
                _HighPressurePumpCaptions[i].Show();
            }
		}

		/// <summary>
		/// Creates the brushes that OnPaint uses: a vertical gradient for the main panel and a
		/// solid fill for the side panel.
		/// </summary>
		void SetupBackground()
		{
			_Background = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.White, Color.White, 90);
			ColorBlend cb = new ColorBlend();
			// With these stops the top 4.5% is the darker header color, which changes to the body
			// color between 4.5% and 5.5% and stays there to the bottom.
			cb.Positions = new float[] { 0, 0.045f, 0.055f, 1};
			cb.Colors = new Color[] {Color.FromArgb(240, 39, 126, 158),
									Color.FromArgb(240, 39, 126, 158),
									Color.FromArgb(240, 184, 197, 204),
                                    Color.FromArgb(240, 184, 197, 204)};
			_HightPressurePanelBackground = new SolidBrush(Color.FromArgb(240, 184, 197, 204));

			(_Background as LinearGradientBrush).InterpolationColors = cb;
		}

		/// <summary>
		/// Paints the backgrounds only; the child controls draw themselves on top.
		/// </summary>
		private void OnPaint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.HighQuality;
			// The main panel always spans just _nDrawingWidth, so it keeps its size when the
			// control widens for a gradient.
			ConfigurationView.DrawRoundedRectangle(g, 0, 0, _nDrawingWidth, Height, 35, _Background, null);

			// The side panel runs from the main panel's right edge to the control's right edge,
			// between the bounds that LayoutMultiPump recorded.
			if (_CurrentSelection != PumpComboBoxTyp.PumpTyp.LowHardwareHigh)
			{
				ConfigurationView.DrawRoundedRectangle(g, _nDrawingWidth, _HighPressurePanelTop, 
					Width - _nDrawingWidth, _HighPressurePanelBottom - _HighPressurePanelTop, 35, _HightPressurePanelBackground, null);

				Pen p = new Pen(Color.FromArgb(150, Color.White), 1);
				p.DashStyle = DashStyle.Dot;

				// Smoothing is turned off so the one-pixel dotted separators stay crisp.
				g.SmoothingMode = SmoothingMode.Default;
				// A separator goes under every pump except the last: one in binary mode, two in
				// ternary and three in quaternary. It starts 30 pixels left of the panel so it
				// also runs under the caption.
				g.DrawLine(p, DevicePropertie.Left - 30, DevicePropertie.Bottom + 3, DevicePropertie.Right, DevicePropertie.Bottom + 3);
				if (_CurrentSelection == PumpComboBoxTyp.PumpTyp.TernarySoftwareHight
					|| _CurrentSelection == PumpComboBoxTyp.PumpTyp.QuaternarySoftwareHight)
				{
					g.DrawLine(p, _AdditionalHighPressurePumps[0].Left - 30, _AdditionalHighPressurePumps[0].Bottom + 3,
						_AdditionalHighPressurePumps[0].Right, _AdditionalHighPressurePumps[0].Bottom + 3);

					if (_CurrentSelection == PumpComboBoxTyp.PumpTyp.QuaternarySoftwareHight)
					{
						g.DrawLine(p, _AdditionalHighPressurePumps[1].Left - 30, _AdditionalHighPressurePumps[1].Bottom + 3,
							_AdditionalHighPressurePumps[1].Right, _AdditionalHighPressurePumps[1].Bottom + 3);
					}
				}
				p.Dispose();				
			}
		}

		void OnExitClicked(object sender, EventArgs e)
		{
			HideMe();
		}

		#region ConfigurationPropertieControl Members

		/// <summary>
		/// Fills the controls from _Config.Pump and locks editing when bReprocessView is true. If
		/// Pump is null nothing is filled and no message appears.
		/// </summary>
		public void BeforShow(bool bReprocessView)
		{
			// The first position shown is kept as the home location that LayoutSinglePump
			// restores.
			if (StartLocation == Point.Empty)
				StartLocation = Location;

			bool bErr = false;
			// Fill the gui elements with the values of the pump
			if (_Config.Pump != null)
			{
				#region Main Pump
				// Each value gets its own try block, so one bad value does not stop the rest. The
				// failures are collected in bErr and reported in a single message.
				try
				{ DevicePropertie.Port = _Config.Pump.Port; }
				catch (Exception)
				{ bErr = true; }
				try
				{ DevicePropertie.Adress = _Config.Pump.Adr; }
				catch (Exception)
				{ bErr = true; }
				try
				{ DevicePropertie.NetChannel = _Config.Pump.IsNetChannel; }
				catch (Exception)
				{ bErr = true; }
				try
				{ DevicePropertie.Driver = _Config.Pump.DriverDLL; }
				catch (Exception)
				{ bErr = true; }
				try
				{ DevicePropertie.BaudRate = _Config.Pump.PortBaudRate; }
				catch (Exception)
				{ bErr = true; }
				try
				{ DevicePropertie.RTSEnabled = _Config.Pump.RTSEnabled; }
				catch (Exception)
				{ bErr = true; }
				try
				{ DevicePropertie.DataBits= _Config.Pump.PortDataBits; }
				catch (Exception)
				{ bErr = true; }
				try
				{ DevicePropertie.StopBits = _Config.Pump.PortStopBits; }
				catch (Exception) { bErr = true; }
				try
				{ DevicePropertie.Parity = _Config.Pump.PotParity; }
				catch (Exception)
				{ bErr = true; }
				try
				{ DevicePropertie.Network = _Config.Pump.IsNetwork; }
				catch (Exception)
				{ bErr = true; }
				try
				{ DevicePropertie.NetwortAdress = _Config.Pump.NetwortkAdress; }
				catch (Exception)
				{ bErr = true; }
				try
				{ DevicePropertie.NetworkPort = _Config.Pump.NetworkPort; }
				catch (Exception)
				{ bErr = true; }

				
				// These checkbox assignments have no try block, so an exception here leaves
				// BeforShow without reaching the message.
				RecordPumpPressureCB.Checked = _Config.Pump.RecordPressure;
				ConfirmSolventChangeCB.Checked = _Config.Pump.ConfirmSolvent;
				IsIsocraticCB.Checked = _Config.Pump.IsIsocratic;

				// NumericUpDown.Value throws when a value lies outside Minimum..Maximum. For
				// example, a stored Max of 20000 exceeds MaxPressureNUD's limit of 10000. Only
				// this field is reset to 0 on failure; the others keep their previous value.
				try
				{ EqualStopNUD.Value = (decimal)_Config.Pump.EqualibrationStop; }
				catch (Exception) { EqualStopNUD.Value = 0; bErr = true; }
				try
				{ MinPressureNUD.Value = _Config.Pump.Min; }
				catch (Exception) { bErr = true; }
				try
				{ MaxPressureNUD.Value = _Config.Pump.Max; }
				catch (Exception) { bErr = true; }
				try
				{ FlowRateNUD.Value = (decimal)_Config.Pump.Value; }
				catch (Exception) { bErr = true; }
				try
				{ CycleNUD.Value = (decimal)_Config.Pump.Cycle; }
				catch (Exception) { bErr = true; }
				try
				{ OptionalParameterCtrl.SetParamter(_Config.Pump.OptinalPar); }
				catch (Exception) { bErr = true; }

				// The entry count is the number of extra pumps: none is a single pump, 1 is binary,
				// 2 is ternary, 3 is quaternary. A larger count leaves the selection unchanged.
				// Entries beyond the third fail inside the try and only set bErr.
				if (_Config.Pump.HighPressureData == null || _Config.Pump.HighPressureData.Count == 0)
					SelectHighhPressureGradient(PumpComboBoxTyp.PumpTyp.LowHardwareHigh);
				// Each SelectHighhPressureGradient call may fire the type handler, so the layout
				// is already rebuilt before the connection values are copied in.
				if (_Config.Pump.HighPressureData != null)
				{
					if (_Config.Pump.HighPressureData.Count == 1)
						SelectHighhPressureGradient(PumpComboBoxTyp.PumpTyp.BinarySoftwareHight);
					else
						if (_Config.Pump.HighPressureData.Count == 2)
							SelectHighhPressureGradient(PumpComboBoxTyp.PumpTyp.TernarySoftwareHight);
						else
							if (_Config.Pump.HighPressureData.Count == 3)
								SelectHighhPressureGradient(PumpComboBoxTyp.PumpTyp.QuaternarySoftwareHight);

					for (int i = 0; i < _Config.Pump.HighPressureData.Count; ++i)
					{
						try
						{
							_AdditionalHighPressurePumps[i].Port = _Config.Pump.HighPressureData[i].Port;
							_AdditionalHighPressurePumps[i].Adress = _Config.Pump.HighPressureData[i].Adr;
							_AdditionalHighPressurePumps[i].NetChannel = _Config.Pump.HighPressureData[i].IsNetChannel;
							_AdditionalHighPressurePumps[i].Driver = _Config.Pump.HighPressureData[i].DriverDLL;
							_AdditionalHighPressurePumps[i].BaudRate = _Config.Pump.HighPressureData[i].PortBaudRate;
							_AdditionalHighPressurePumps[i].DataBits = _Config.Pump.HighPressureData[i].PortDataBits;
							_AdditionalHighPressurePumps[i].StopBits = _Config.Pump.HighPressureData[i].PortStopBits;
							_AdditionalHighPressurePumps[i].Parity = _Config.Pump.HighPressureData[i].PotParity;
							_AdditionalHighPressurePumps[i].RTSEnabled = _Config.Pump.HighPressureData[i].RTSEnabled;
							_AdditionalHighPressurePumps[i].Network = _Config.Pump.HighPressureData[i].IsNetwork;
							_AdditionalHighPressurePumps[i].NetwortAdress = _Config.Pump.HighPressureData[i].NetwortkAdress;
							_AdditionalHighPressurePumps[i].NetworkPort = _Config.Pump.HighPressureData[i].NetworkPort;
						}
						catch (Exception)
						{ bErr = true; }
					}
				}
				#endregion

				// The reprocess view only disables inputs; the values stay visible.
				DevicePropertie.ReprocessView = bReprocessView;
				RecordPumpPressureCB.Enabled = !bReprocessView;
				MinPressureNUD.Enabled = !bReprocessView;
				MaxPressureNUD.Enabled = !bReprocessView;
				FlowRateNUD.Enabled = !bReprocessView;
				CycleNUD.Enabled = !bReprocessView;
				PumpTypCB.Enabled = !bReprocessView;
				IsIsocraticCB.Enabled = !bReprocessView;
				OptionalParameterCtrl.Enabled = !bReprocessView;
				for (int i = 0; i < _AdditionalHighPressurePumps.Length; ++i)
					_AdditionalHighPressurePumps[i].ReprocessView = bReprocessView;


			}
			if (bErr)
				MessageBox.Show(this, "Invalid Values");
		}

		/// <summary>
		/// Selects the combo box item of type t. If t is already selected or no item matches, the
		/// selection and the layout stay unchanged.
		/// </summary>
		private void SelectHighhPressureGradient(PumpComboBoxTyp.PumpTyp t)
		{
			for (int i = 0; i < PumpTypCB.Items.Count; ++i)
			{
				if (PumpTypCB.Items[i] is PumpComboBoxTyp
					&& (PumpTypCB.Items[i] as PumpComboBoxTyp)._Typ == t)
				{
					// Setting SelectedItem raises SelectedIndexChanged, which performs the layout.
					PumpTypCB.SelectedItem = PumpTypCB.Items[i];
					break;
				}
			}
		}

		public event ConfigurationElementManager.HidePropertie OnHideMe;

		public bool IsOnlyFunction()
		{
			// This control doesn't have any function only settings
			return false;
		}

		#endregion

		/// <summary>
		/// Asks the owner to hide this control, through whatever handlers are attached to OnHideMe.
		/// </summary>
		void HideMe()
		{
			if (OnHideMe != null)
				OnHideMe(this);
		}


		/// <summary>
		/// Writes every control value to _Config.Pump in order. If any step throws, the values
		/// written before it stay in the configuration and only a message is shown.
		/// </summary>
		private void OKButt_Click(object sender, EventArgs e)
		{
			// Save all the settings back to the configuration file
			try
			{
				_Config.Pump.Port = DevicePropertie.Port;
				_Config.Pump.Adr = DevicePropertie.Adress;
				_Config.Pump.IsNetChannel = DevicePropertie.NetChannel;
				_Config.Pump.DriverDLL = DevicePropertie.Driver;
				_Config.Pump.RecordPressure = RecordPumpPressureCB.Checked;
				_Config.Pump.PortBaudRate = DevicePropertie.BaudRate;
				_Config.Pump.PortDataBits = DevicePropertie.DataBits;
				_Config.Pump.PortStopBits = DevicePropertie.StopBits;
				_Config.Pump.PotParity = DevicePropertie.Parity;
				_Config.Pump.RTSEnabled = DevicePropertie.RTSEnabled;
				_Config.Pump.IsNetwork = DevicePropertie.Network;
				_Config.Pump.NetwortkAdress = DevicePropertie.NetwortAdress;
				_Config.Pump.NetworkPort = DevicePropertie.NetworkPort;
				_Config.Pump.ConfirmSolvent = ConfirmSolventChangeCB.Checked;
				_Config.Pump.IsIsocratic = IsIsocraticCB.Checked;
				_Config.Pump.EqualibrationStop = (float)EqualStopNUD.Value;
				// The decimal-to-int cast drops any fraction toward zero; these boxes show no
				// decimal places.
				_Config.Pump.Min = (int)MinPressureNUD.Value;
				_Config.Pump.Max = (int)MaxPressureNUD.Value;
				_Config.Pump.Value = (float)FlowRateNUD.Value;
				_Config.Pump.Cycle = (float)CycleNUD.Value;
				_Config.Pump.OptinalPar = OptionalParameterCtrl.GetParamter();

				//Setup/create high pressure gradient pumps
				if (_CurrentSelection != PumpComboBoxTyp.PumpTyp.LowHardwareHigh)
				{
					// A new list replaces the stored one, sized by the current type: binary needs
					// 1 entry, ternary 2 and quaternary 3.
					_Config.Pump.HighPressureData = new List<ConfigurationHightPressureEntry>();

					if (_CurrentSelection == PumpComboBoxTyp.PumpTyp.BinarySoftwareHight)
					{
						_Config.Pump.HighPressureData.Add(new ConfigurationHightPressureEntry());
					}
					else
						if (_CurrentSelection == PumpComboBoxTyp.PumpTyp.TernarySoftwareHight)
						{
							_Config.Pump.HighPressureData.Add(new ConfigurationHightPressureEntry());
							_Config.Pump.HighPressureData.Add(new ConfigurationHightPressureEntry());
						}
						else
							if (_CurrentSelection == PumpComboBoxTyp.PumpTyp.QuaternarySoftwareHight)
							{
								_Config.Pump.HighPressureData.Add(new ConfigurationHightPressureEntry());
								_Config.Pump.HighPressureData.Add(new ConfigurationHightPressureEntry());
								_Config.Pump.HighPressureData.Add(new ConfigurationHightPressureEntry());
							}

					// Entry i is filled from extra pump i, so the order matches what BeforShow
					// reads back.
					for (int i = 0; i < _Config.Pump.HighPressureData.Count; ++i)
					{
						_Config.Pump.HighPressureData[i].Port = _AdditionalHighPressurePumps[i].Port;
						_Config.Pump.HighPressureData[i].Adr = _AdditionalHighPressurePumps[i].Adress;
						_Config.Pump.HighPressureData[i].IsNetChannel = _AdditionalHighPressurePumps[i].NetChannel;
						_Config.Pump.HighPressureData[i].DriverDLL = _AdditionalHighPressurePumps[i].Driver;
						_Config.Pump.HighPressureData[i].PortBaudRate = _AdditionalHighPressurePumps[i].BaudRate;
						_Config.Pump.HighPressureData[i].PortDataBits = _AdditionalHighPressurePumps[i].DataBits;
						_Config.Pump.HighPressureData[i].PortStopBits = _AdditionalHighPressurePumps[i].StopBits;
						_Config.Pump.HighPressureData[i].PotParity = _AdditionalHighPressurePumps[i].Parity;
						_Config.Pump.HighPressureData[i].RTSEnabled = _AdditionalHighPressurePumps[i].RTSEnabled;
						_Config.Pump.HighPressureData[i].IsNetwork = _AdditionalHighPressurePumps[i].Network;
						_Config.Pump.HighPressureData[i].NetwortkAdress = _AdditionalHighPressurePumps[i].NetwortAdress;
						_Config.Pump.HighPressureData[i].NetworkPort = _AdditionalHighPressurePumps[i].NetworkPort;
					}
				}
				else
					_Config.Pump.HighPressureData = null;

				// Called directly rather than through HideMe.
				OnHideMe(this);
			}
			catch (Exception)
			{
				MessageBox.Show(this, "Invalid Values, correct them ");
			}
		}

		#region members

		/// <summary>
		/// Fill for the side panel behind the extra pumps.
		/// </summary>
		Brush _HightPressurePanelBackground;
		Brush _Background;
		Label[] _HighPressurePumpCaptions;
		GenerellDevicePropertie[] _AdditionalHighPressurePumps;
		/// <summary>
		/// Width of the main panel: the designer width, recorded once in the constructor.
		/// </summary>
		int _nDrawingWidth;
		/// <summary>
		/// Home location, stays Point.Empty until BeforShow first runs.
		/// </summary>
		Point StartLocation;

		/// <summary>
		/// The layout that is currently applied, compared against the new choice so each resize
		/// happens only once.
		/// </summary>
		PumpComboBoxTyp.PumpTyp _CurrentSelection;
		#endregion

		/// <summary>
		/// Vertical bounds of the painted side panel, set by LayoutMultiPump.
		/// </summary>
		int _HighPressurePanelTop;
		int _HighPressurePanelBottom;
		#region Helper Classes
		/// <summary>
		/// Combo box item that pairs a pump type with its localized display text.
		/// </summary>
		private class PumpComboBoxTyp
		{
			public enum PumpTyp
			{
				/// <summary>
				/// Each value equals the number of extra pumps and thus the HighPressureData count
				/// that BeforShow and OKButt_Click use.
				/// </summary>
				LowHardwareHigh = 0,
				BinarySoftwareHight = 1,
				TernarySoftwareHight = 2,
				QuaternarySoftwareHight = 3
			}
			public PumpTyp _Typ;
			private System.Resources.ResourceManager _rm;

			public PumpComboBoxTyp(PumpTyp t)
			{
				_rm = new ResourceManager("SytaRio.LocalStrings.Strings", Assembly.GetExecutingAssembly());
				_Typ = t;
			}

			/// <summary>
			/// The combo box calls this for its display text. It looks the text up by a fixed
			/// resource key for each type.
			/// </summary>
			public override string ToString()
			{
				try
				{
					switch (_Typ)
					{
						case PumpTyp.LowHardwareHigh:
							return _rm.GetString("PumpTypLowPressureOrHardwareHighPressure");
						case PumpTyp.BinarySoftwareHight:
							return _rm.GetString("PumpTypBinaryHighPressure");
						case PumpTyp.TernarySoftwareHight:
							return _rm.GetString("PumpTypTernaryHighPressure");
						case PumpTyp.QuaternarySoftwareHight:
							return _rm.GetString("PumpTypQuaternaryHighPressure");
					}
				}
				catch (Exception)
				{ }
				// Returned when the lookup throws or _Typ matches no case.
				return "#Error";
			}
		}
		#endregion
	}
}
