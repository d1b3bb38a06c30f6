/*
 * Builds a small panel of three labelled spin boxes, one per setting, placed in code 40 pixels
 * apart with scaling turned off. Callers read and write the boxes only through the int properties,
 * which convert to and from the controls' decimal Value.
 */
using System.Windows.Forms;
using System.Drawing;
using GamePortStart.Properties;

namespace GamePortStart
{
	/// <summary>
	/// Benutzeroberfläche zur Konfiguration des GamePort Start Plug Ins
	/// </summary>
	internal class ConfigurationProperties : UserControl
	{
		#region CONSTRUCTORS
		public ConfigurationProperties()
		{
			// Layout is suspended while the six child controls are added and sized, then resumed
			// at the end without forcing a layout pass.
			SuspendLayout();

			Label LabelJoystick = new Label();
			LabelJoystick.Text = Resource.ConfigJoystickNo;
			LabelJoystick.Size = new Size(150, 23);
			LabelJoystick.Location = new Point(0, 10);
			Controls.Add(LabelJoystick);

			_JoystickNo = new NumericUpDown();
			_JoystickNo.TextAlign = HorizontalAlignment.Right;
			_JoystickNo.Size = new Size(30, 20);
			_JoystickNo.Location = new Point(160, 10);
			_JoystickNo.Minimum = 0;
			_JoystickNo.Minimum = 0;
			Controls.Add(_JoystickNo);

			Label LabelButton = new Label();
			LabelButton.Text = Resource.ConfigButtonNo;
			LabelButton.Size = new Size(150, 23);
			LabelButton.Location = new Point(0, 50);
			Controls.Add(LabelButton);

			_ButtonkNo = new NumericUpDown();
			_ButtonkNo.TextAlign = HorizontalAlignment.Right;
			_ButtonkNo.Size = new Size(30, 20);
			_ButtonkNo.Location = new Point(160, 50);
			// Buttons count from 1: the runtime tests the mask 2^(button - 1).
			_ButtonkNo.Minimum = 0;
			_ButtonkNo.Minimum = 1;
			Controls.Add(_ButtonkNo);

			Label LabelValve = new Label();
			LabelValve.Text = Resource.ConfigValveID;
			LabelValve.Size = new Size(150, 23);
			LabelValve.Location = new Point(0, 90);
			Controls.Add(LabelValve);

			_ValveID = new NumericUpDown();
			_ValveID.TextAlign = HorizontalAlignment.Right;
			_ValveID.Size = new Size(30, 20);
			_ValveID.Location = new Point(160, 90);
			_ValveID.Minimum = 0;
			_ValveID.Minimum = 0;
			Controls.Add(_ValveID);

			this.AutoScaleDimensions = new System.Drawing.SizeF(95F, 95F);
			// Scaling is off, so the pixel sizes and positions above stay as written on any DPI.
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			// Wide enough for the spin boxes at x 160 (a UserControl is 150 x 150 unless told).
			Size = new Size(200, 115);
			ResumeLayout(false);
		}
		#endregion

		#region PROPERTIES
		public int JoystickNo
		{
			set
			{
				// Setting Value outside the box's Minimum..Maximum range throws
				// ArgumentOutOfRangeException. No Maximum is set here, so the NumericUpDown
				// default of 100 applies to all three boxes.
				_JoystickNo.Value = value;
			}

			get
			{
				return (int)_JoystickNo.Value;
			}
		}

		public int ButtonkNo
		{
			set
			{
				// The lower bound for this box is 1, so assigning 0 throws.
				_ButtonkNo.Value = value;
			}

			get
			{
				return (int)_ButtonkNo.Value;
			}
		}

		public int ValveID
		{
			set
			{
				_ValveID.Value = value;
			}

			get
			{
				return (int)_ValveID.Value;
			}
		}
		#endregion

		#region VARIABLES
		private NumericUpDown _JoystickNo;
		private NumericUpDown _ButtonkNo;
		private NumericUpDown _ValveID;
		#endregion
	}
}
