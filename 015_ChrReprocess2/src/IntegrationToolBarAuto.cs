using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChrReprocess2
{
    /// <summary>
    /// The automatic integration page of the integration tool window: a button for the method's
    /// parameter page, one ParameterButton per integration parameter that is edited on the chart,
    /// and Confirm/Discard for that edit. Every action is passed on through the events below.
    /// </summary>
    public class IntegrationToolBarAuto : UserControl
    {
        public event EventHandler EditIntegrationParameter;
        public event EventHandler EditGraficSlopeSenseParameter;
        public event EventHandler EditGraficMaxBaselineParameter;
        public event EventHandler EditGraficSkimRatioParameter;
        public event EventHandler EditGraficFilterFactorParameter;
        public event EventHandler EditGraficInhibitParameter;
        public event EventHandler EditGraficNegativeParameter;
        public event EventHandler EditGraficReferenceAreaParameter;
        public event EventHandler ConfirmParameter;
        public event EventHandler DiscardParameter;

        private Button ParameterPageButt;
        private Button ConfirmButt;
        private Button DiscardButt;
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings", typeof(IntegrationToolBarAuto).Assembly);

        public IntegrationToolBarAuto()
        {
            this.Size = new Size(160, 300);
            this.ParameterPageButt = new Button();
            this.ParameterPageButt.Text = rm.GetString("IntegrationParameterPage");
            this.ParameterPageButt.Bounds = new Rectangle(3, 3, 150, 24);
            this.ParameterPageButt.Click += delegate(object sender, EventArgs e) { Raise(EditIntegrationParameter, sender); };
            this.Controls.Add(this.ParameterPageButt);
            int y = 34;
            AddParameter("ParameterSlopeSensitivity", ref y, delegate(object sender, EventArgs e) { Raise(EditGraficSlopeSenseParameter, sender); });
            AddParameter("ParameterMaxBaseline", ref y, delegate(object sender, EventArgs e) { Raise(EditGraficMaxBaselineParameter, sender); });
            AddParameter("ParameterSkimRatio", ref y, delegate(object sender, EventArgs e) { Raise(EditGraficSkimRatioParameter, sender); });
            AddParameter("ParameterFilterFactor", ref y, delegate(object sender, EventArgs e) { Raise(EditGraficFilterFactorParameter, sender); });
            AddParameter("ParameterInhibit", ref y, delegate(object sender, EventArgs e) { Raise(EditGraficInhibitParameter, sender); });
            AddParameter("ParameterNegative", ref y, delegate(object sender, EventArgs e) { Raise(EditGraficNegativeParameter, sender); });
            AddParameter("ParameterReferenceArea", ref y, delegate(object sender, EventArgs e) { Raise(EditGraficReferenceAreaParameter, sender); });
            this.ConfirmButt = new Button();
            this.ConfirmButt.Text = rm.GetString("ParameterConfirm");
            this.ConfirmButt.Bounds = new Rectangle(3, y + 6, 73, 24);
            this.ConfirmButt.Click += delegate(object sender, EventArgs e) { EditingExternalCanceled(); Raise(ConfirmParameter, sender); };
            this.Controls.Add(this.ConfirmButt);
            this.DiscardButt = new Button();
            this.DiscardButt.Text = rm.GetString("ParameterDiscard");
            this.DiscardButt.Bounds = new Rectangle(80, y + 6, 73, 24);
            this.DiscardButt.Click += delegate(object sender, EventArgs e) { EditingExternalCanceled(); Raise(DiscardParameter, sender); };
            this.Controls.Add(this.DiscardButt);
            EditingExternalCanceled();
        }

        private void AddParameter(string Key, ref int y, EventHandler Clicked)
        {
            Label Name = new Label();
            Name.Text = rm.GetString(Key);
            Name.Bounds = new Rectangle(3, y, 125, 20);
            Name.TextAlign = ContentAlignment.MiddleLeft;
            ParameterButton Button = new ParameterButton();
            Button.Location = new Point(134, y + 4);
            Button.Cursor = Cursors.Hand;
            Button.Click += delegate(object sender, EventArgs e)
            {
                ConfirmButt.Enabled = DiscardButt.Enabled = true;
                Clicked(sender, e);
            };
            Controls.Add(Name);
            Controls.Add(Button);
            y += 24;
        }

        private void Raise(EventHandler Handler, object sender)
        {
            if (Handler != null)
                Handler(sender, EventArgs.Empty);
        }

        /// <summary>The host ended the chart edit itself (saved or discarded): Confirm and Discard are off again.</summary>
        public void EditingExternalCanceled()
        {
            ConfirmButt.Enabled = false;
            DiscardButt.Enabled = false;
        }
    }
}
