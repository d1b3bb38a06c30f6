/*
 * Runs a dialog where the user builds a draw condition from a list of comparisons. Each comparison
 * is made from a left term, a comparison (Smaler, Equal, Greater) and a right term, and some terms
 * also take a number. Every combo box or number change is written into _CurrentCondition and shown
 * in the preview label. The add button wraps that comparison into the list; from the second entry
 * on, a second dialog asks how it joins the previous one. The Condition property loads the list
 * from a DrawCondition and builds a new DrawCondition from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace VisualizationEditor
{
   public class ConditionForm : Form
   {
      #region Designer
      private IContainer components;
      private GroupBox ConditionGB;
      private ComboBox Term2CB;
      private ComboBox ConjuntionCB;
      private ComboBox Term1CB;
      private Button OkButt;
      private ListBox ConditionList;
      private Label ConditionPreviewLBL;
      private Button AddButton;
      private Label Term2LBL;
      private Label ConjunctionLBL;
      private Label Term1LBL;
      private Button CancelButt;
      private Label ConditionPreviewCaptionLBL;

      /// <summary>
      /// Disposes the designer component container when the form is disposed explicitly, then lets
      /// the base Form release its own resources.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Designer-style setup: texts, sizes and positions come from the form's resource file
      /// through ApplyResources. It also wires the three combo boxes, the add button and the list's
      /// key handler to the methods below.
      /// </summary>
      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(ConditionForm));
         ConditionGB = new GroupBox();
         ConditionPreviewCaptionLBL = new Label();
         ConditionPreviewLBL = new Label();
         AddButton = new Button();
         Term2LBL = new Label();
         ConjunctionLBL = new Label();
         Term1LBL = new Label();
         Term2CB = new ComboBox();
         ConjuntionCB = new ComboBox();
         Term1CB = new ComboBox();
         OkButt = new Button();
         ConditionList = new ListBox();
         CancelButt = new Button();
         ConditionGB.SuspendLayout();
         SuspendLayout();
         // ConditionGB
         resources.ApplyResources(ConditionGB, "ConditionGB");
         ConditionGB.Controls.Add(ConditionPreviewCaptionLBL);
         ConditionGB.Controls.Add(ConditionPreviewLBL);
         ConditionGB.Controls.Add(AddButton);
         ConditionGB.Controls.Add(Term2LBL);
         ConditionGB.Controls.Add(ConjunctionLBL);
         ConditionGB.Controls.Add(Term1LBL);
         ConditionGB.Controls.Add(Term2CB);
         ConditionGB.Controls.Add(ConjuntionCB);
         ConditionGB.Controls.Add(Term1CB);
         ConditionGB.Name = "ConditionGB";
         ConditionGB.TabStop = false;
         // ConditionPreviewCaptionLBL
         resources.ApplyResources(ConditionPreviewCaptionLBL, "ConditionPreviewCaptionLBL");
         ConditionPreviewCaptionLBL.Name = "ConditionPreviewCaptionLBL";
         // ConditionPreviewLBL
         resources.ApplyResources(ConditionPreviewLBL, "ConditionPreviewLBL");
         ConditionPreviewLBL.Name = "ConditionPreviewLBL";
         // AddButton
         resources.ApplyResources(AddButton, "AddButton");
         AddButton.Name = "AddButton";
         AddButton.UseVisualStyleBackColor = true;
         AddButton.Click += new EventHandler(OnAddCurrentCondition);
         // Term2LBL
         resources.ApplyResources(Term2LBL, "Term2LBL");
         Term2LBL.Name = "Term2LBL";
         // ConjunctionLBL
         resources.ApplyResources(ConjunctionLBL, "ConjunctionLBL");
         ConjunctionLBL.Name = "ConjunctionLBL";
         // Term1LBL
         resources.ApplyResources(Term1LBL, "Term1LBL");
         Term1LBL.Name = "Term1LBL";
         // Term2CB
         resources.ApplyResources(Term2CB, "Term2CB");
         Term2CB.DropDownStyle = ComboBoxStyle.DropDownList;
         Term2CB.FormattingEnabled = true;
         Term2CB.Name = "Term2CB";
         Term2CB.SelectedIndexChanged += new EventHandler(OnTerm2Changed);
         // ConjuntionCB
         resources.ApplyResources(ConjuntionCB, "ConjuntionCB");
         ConjuntionCB.DropDownStyle = ComboBoxStyle.DropDownList;
         ConjuntionCB.FormattingEnabled = true;
         ConjuntionCB.Name = "ConjuntionCB";
         ConjuntionCB.SelectedIndexChanged += new EventHandler(OnConjunctionChanged);
         // Term1CB
         resources.ApplyResources(Term1CB, "Term1CB");
         Term1CB.DropDownStyle = ComboBoxStyle.DropDownList;
         Term1CB.FormattingEnabled = true;
         Term1CB.Name = "Term1CB";
         Term1CB.SelectedIndexChanged += new EventHandler(OnTerm1Changed);
         // OkButt
         resources.ApplyResources(OkButt, "OkButt");
         OkButt.Name = "OkButt";
         OkButt.UseVisualStyleBackColor = true;
         // ConditionList
         resources.ApplyResources(ConditionList, "ConditionList");
         ConditionList.FormattingEnabled = true;
         ConditionList.Name = "ConditionList";
         ConditionList.KeyUp += new KeyEventHandler(OnConditionListKeyUp);
         // CancelButt
         resources.ApplyResources(CancelButt, "CancelButt");
         CancelButt.Name = "CancelButt";
         CancelButt.UseVisualStyleBackColor = true;
         // ConditionForm
         resources.ApplyResources(this, "$this");
         AutoScaleMode = AutoScaleMode.Font;
         Controls.Add(CancelButt);
         Controls.Add(ConditionList);
         Controls.Add(OkButt);
         Controls.Add(ConditionGB);
         FormBorderStyle = FormBorderStyle.FixedSingle;
         MaximizeBox = false;
         Name = "ConditionForm";
         ConditionGB.ResumeLayout(false);
         ConditionGB.PerformLayout();
         ResumeLayout(false);
      }
      #endregion

      #region Init
      public ConditionForm()
      {
         InitializeComponent();
         // The controls are added again after InitializeComponent. Adding a control that already
         // has a parent moves it, so ConditionPreviewCaptionLBL, which was created inside
         // ConditionGB, ends up directly on the form.
         Controls.Add(ConditionGB);
         Controls.Add(CancelButt);
         Controls.Add(OkButt);
         Controls.Add(ConditionPreviewCaptionLBL);
         Controls.Add(ConditionList);

         // set OK and Cancel buttons
         AcceptButton = OkButt;
         // With these results set, pressing Enter or clicking OK closes the modal dialog with OK,
         // and Escape or Cancel closes it with Cancel, without extra click handlers.
         AcceptButton.DialogResult = DialogResult.OK;
         CancelButton = CancelButt;
         CancelButton.DialogResult = DialogResult.Cancel;
         // initialize variables
         _InputParam = new List<Control>();
         _ConditionItems = new List<ConditionListItem>();
         _CurrentCondition = new Visualization.DrawCondition.Condition();
         // add the items to the combo boxes
         FillTermBox(Term1CB, true);
         FillTermBox(Term2CB, false);
         // fill the conjunction combo box
         ConjuntionCB.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.Conjunction.Smaler, "Smaler"));
         ConjuntionCB.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.Conjunction.Equal, "Equal"));
         ConjuntionCB.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.Conjunction.Greater, "Greater"));
         // create the two input controls for additional parameters
         _InputParam.Add(CreateInputControl());
         // Index 0 is the number input for the left term and index 1 is for the right term;
         // ProcessSelectChangeEvent relies on this order.
         _InputParam.Add(CreateInputControl());
         ConditionGB.Controls.Add(_InputParam[0]);
         ConditionGB.Controls.Add(_InputParam[1]);
         (_InputParam[0].Controls[1] as NumericUpDown).ValueChanged += new EventHandler(Term1ValueChanged);
         (_InputParam[1].Controls[1] as NumericUpDown).ValueChanged += new EventHandler(Term2ValueChanged);
         // define the location
         _InputParam[0].Location = new Point(Term1CB.Right + 10, Term1CB.Top);
         // The panels share ConditionGB with the combo boxes, so these coordinates place each
         // panel 10 pixels to the right of its combo box.
         _InputParam[1].Location = new Point(Term2CB.Right + 10, Term2CB.Top);
         // The panels stay hidden until a term that needs a number is chosen.
         HideAllInputParameter();
      }

      /// <summary>
      /// Stores the typed number on the currently selected right-hand item, so the number comes
      /// back when that item is selected again. It then rebuilds the right term and refreshes the
      /// preview.
      /// </summary>
      void Term2ValueChanged(object sender, EventArgs e)
      {
         if (Term2CB.SelectedItem is TermComboBoxItem)
         {
            (Term2CB.SelectedItem as TermComboBoxItem).Value = (float)((sender as NumericUpDown).Value);
            UpdateTerm2();
            DisplayTerm();
         }
      }

      /// <summary>
      /// Left-hand counterpart of Term2ValueChanged. It also runs when ProcessSelectChangeEvent
      /// sets the box's value.
      /// </summary>
      void Term1ValueChanged(object sender, EventArgs e)
      {
         if (Term1CB.SelectedItem is TermComboBoxItem)
         {
            (Term1CB.SelectedItem as TermComboBoxItem).Value = (float)((sender as NumericUpDown).Value);
            UpdateTerm1();
            DisplayTerm();
         }
      }

      /// <summary>
      /// Combo box entry that pairs an enum value, either ConditionValue or Conjunction, with a
      /// display name. Value keeps the last number entered for this entry.
      /// </summary>
      class TermComboBoxItem
      {
         public TermComboBoxItem(object Term, string TermName)
         {
            this.Term = Term;
            this.TermName = TermName;
         }
         public override string ToString()
         {
            return TermName;
         }
         public object Term;
         public string TermName;
         public float Value;
      };

      #region Variables

      /// <summary>
      /// Two panels, each holding a label and a NumericUpDown, built by CreateInputControl.
      /// </summary>
      List<Control> _InputParam;
      /// <summary>
      /// The comparison being edited; it is replaced by a new instance after each add and after the
      /// Condition setter runs.
      /// </summary>
      Visualization.DrawCondition.Condition _CurrentCondition;
      /// <summary>
      /// Kept in step with ConditionList: it holds the same objects in the same order, and both are
      /// rebuilt together.
      /// </summary>
      List<ConditionListItem> _ConditionItems;

      /// <summary>
      /// List entry that wraps one comparison together with the conjunction that links it to the
      /// next entry. Name is the text the ListBox shows.
      /// </summary>
      class ConditionListItem
      {
         public ConditionListItem(Visualization.DrawCondition.ConditionConjuntion Data, string Name)
         {
            this.Data = Data;
            this.Name = Name;
         }
         public Visualization.DrawCondition.ConditionConjuntion Data;
         public string Name;

         public override string ToString()
         {
            return Name;
         }
      }
      #endregion
      #endregion

      private void HideAllInputParameter()
      {
         foreach (Control C in _InputParam)
         {
            C.Hide();
         }
      }

      /// <summary>
      /// The panel is exactly as tall as the numeric box and 100 pixels wide. A 40-pixel label on
      /// the left leaves 60 pixels for the numeric box.
      /// </summary>
      private Panel CreateInputControl()
      {
         Panel Panel = new Panel();
         Label Label = new Label();
         NumericUpDown NumericInput = new NumericUpDown();
         Panel.Controls.Add(Label);
         Panel.Controls.Add(NumericInput);
         Panel.Height = NumericInput.Height;
         Panel.Width = 100;

         Label.Location = new Point(0, 0);
         Label.Size = new Size(40, Panel.Height);
         Label.TextAlign = ContentAlignment.MiddleLeft;

         NumericInput.Location = new Point(Label.Size.Width, 0);
         NumericInput.Size = new Size(Panel.Width - NumericInput.Location.X, NumericInput.Height);
         return Panel;
      }

      /// <summary>
      /// If the condition's ToString throws, for example on a half-filled condition, the exception
      /// is ignored and the preview keeps its previous text.
      /// </summary>
      private void DisplayTerm()
      {
         try
         {
            ConditionPreviewLBL.Text = _CurrentCondition.ToString();
         }
         catch (Exception e)
         {
         }
      }

      /// <summary>
      /// Order matters here: the number panel is set up first, then the condition is rebuilt from
      /// the selection, then the preview is refreshed.
      /// </summary>
      private void OnTerm1Changed(object sender, EventArgs e)
      {
         ProcessSelectChangeEvent(sender as ComboBox, 0);
         UpdateTerm1();
         DisplayTerm();
      }

      /// <summary>
      /// When the combo box has no selection, as after ResetComboBoxes, the cast gives null and
      /// reading Term throws. The catch below ignores it and leaves LeftCondition as it was.
      /// </summary>
      private void UpdateTerm1()
      {
         try
         {
            _CurrentCondition.LeftCondition = (Visualization.DrawCondition.ConditionValue)((Term1CB.SelectedItem as TermComboBoxItem).Term);
            if (_CurrentCondition.LeftCondition == Visualization.DrawCondition.ConditionValue.ValvePosition ||
              _CurrentCondition.LeftCondition == Visualization.DrawCondition.ConditionValue.PumpFlow ||
              _CurrentCondition.LeftCondition == Visualization.DrawCondition.ConditionValue.PumpPressure ||
              _CurrentCondition.LeftCondition == Visualization.DrawCondition.ConditionValue.AutosamplerVial ||
              _CurrentCondition.LeftCondition == Visualization.DrawCondition.ConditionValue.AutosamplerInjection ||
              _CurrentCondition.LeftCondition == Visualization.DrawCondition.ConditionValue.AutosamplerInjecting)
            {
               // For terms that name a device, the number is added to the enum value itself, so
               // the ID becomes part of the term. For example, with Valve Position selected and 3
               // entered, LeftCondition becomes ValvePosition + 3. The cast to int drops any
               // fraction.
               _CurrentCondition.LeftCondition += (int)(Term1CB.SelectedItem as TermComboBoxItem).Value;
            }
         }
         catch (Exception e)
         {
         }
      }

      /// <summary>
      /// Sets up the number panel at InputIndex for the selected term. Value gets a "Value:" box
      /// from 0 to 100000 with 2 decimals, device terms get an "ID:" box from 0 to 999 with no
      /// decimals, and any other term hides the panel.
      /// </summary>
      private void ProcessSelectChangeEvent(ComboBox cb, int InputIndex)
      {
         if (cb.SelectedItem is TermComboBoxItem)
         {
            TermComboBoxItem TermCBItem = (TermComboBoxItem)cb.SelectedItem;
            if (TermCBItem.Term is Visualization.DrawCondition.ConditionValue)
            {
               Visualization.DrawCondition.ConditionValue ConditionValue = (Visualization.DrawCondition.ConditionValue)(TermCBItem.Term);
               if (ConditionValue == Visualization.DrawCondition.ConditionValue.Value)
               {
                  _InputParam[InputIndex].Controls[0].Text = "Value:";
                  // The stored number is assigned before the new range is set. If it lies outside
                  // the box's current range the assignment throws, the exception is ignored, and
                  // the box keeps its old value.
                  try
                  {
                     (_InputParam[InputIndex].Controls[1] as NumericUpDown).Value = (decimal)(float)TermCBItem.Value;
                  }
                  catch
                  {
                  }
                  (_InputParam[InputIndex].Controls[1] as NumericUpDown).Minimum = 0;
                  (_InputParam[InputIndex].Controls[1] as NumericUpDown).Maximum = 100000;
                  (_InputParam[InputIndex].Controls[1] as NumericUpDown).DecimalPlaces = 2;
                  _InputParam[InputIndex].Show();
               }
               else if (ConditionValue == Visualization.DrawCondition.ConditionValue.PumpFlow ||
                 ConditionValue == Visualization.DrawCondition.ConditionValue.PumpPressure||
                 ConditionValue == Visualization.DrawCondition.ConditionValue.ValvePosition ||
                 ConditionValue == Visualization.DrawCondition.ConditionValue.AutosamplerInjection ||
                 ConditionValue == Visualization.DrawCondition.ConditionValue.AutosamplerInjecting ||
                 ConditionValue == Visualization.DrawCondition.ConditionValue.AutosamplerVial)
               {
                  // The six device terms here are the same ones that UpdateTerm1 and UpdateTerm2
                  // offset by the ID.
                  _InputParam[InputIndex].Controls[0].Text = "ID:";
                  try
                  {
                     (_InputParam[InputIndex].Controls[1] as NumericUpDown).Value = (decimal)(float)TermCBItem.Value;
                  }
                  catch
                  {
                  }
                  (_InputParam[InputIndex].Controls[1] as NumericUpDown).Minimum = 0;
                  (_InputParam[InputIndex].Controls[1] as NumericUpDown).Maximum = 999;
                  (_InputParam[InputIndex].Controls[1] as NumericUpDown).DecimalPlaces = 0;
                  _InputParam[InputIndex].Show();
               }
               else
                  _InputParam[InputIndex].Hide();
            }
         }
      }

      /// <summary>
      /// Right-hand counterpart of OnTerm1Changed, using panel index 1.
      /// </summary>
      private void OnTerm2Changed(object sender, EventArgs e)
      {
         ProcessSelectChangeEvent(sender as ComboBox, 1);
         UpdateTerm2();
         DisplayTerm();
      }

      /// <summary>
      /// Works like UpdateTerm1, but the right side can also hold a plain number.
      /// </summary>
      private void UpdateTerm2()
      {
         try
         {
            _CurrentCondition.RightCondition = (Visualization.DrawCondition.ConditionValue)((Term2CB.SelectedItem as TermComboBoxItem).Term);
            if (_CurrentCondition.RightCondition == Visualization.DrawCondition.ConditionValue.ValvePosition ||
              _CurrentCondition.RightCondition == Visualization.DrawCondition.ConditionValue.PumpFlow ||
              _CurrentCondition.RightCondition == Visualization.DrawCondition.ConditionValue.PumpPressure ||
              _CurrentCondition.RightCondition == Visualization.DrawCondition.ConditionValue.AutosamplerVial ||
              _CurrentCondition.RightCondition == Visualization.DrawCondition.ConditionValue.AutosamplerInjection ||
              _CurrentCondition.RightCondition == Visualization.DrawCondition.ConditionValue.AutosamplerInjecting)
            {
               _CurrentCondition.RightCondition += (int)(Term2CB.SelectedItem as TermComboBoxItem).Value;
            }
            else if (_CurrentCondition.RightCondition == Visualization.DrawCondition.ConditionValue.Value)
            {
               // A plain number is stored in the condition's Value field, not added to the term.
               // For example, Value with 12.5 entered sets Value to 12.5 and RightCondition to
               // Value.
               _CurrentCondition.Value = (Term2CB.SelectedItem as TermComboBoxItem).Value;
            }
         }
         catch (Exception e)
         {
         }
      }

      private void OnConjunctionChanged(object sender, EventArgs e)
      {
         // Clearing the selection gives null here, so the last chosen conjunction stays on the
         // condition.
         if (ConjuntionCB.SelectedItem as TermComboBoxItem != null)
         {
            _CurrentCondition.Conjunction = ((Visualization.DrawCondition.Conjunction)((ConjuntionCB.SelectedItem as TermComboBoxItem).Term));
            DisplayTerm();
         }
      }

      /// <summary>
      /// Both boxes get the same terms, except that Always is offered only on the left side and
      /// Value only on the right side.
      /// </summary>
      private void FillTermBox(ComboBox cb, bool bLeft)
      {
         cb.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.ConditionValue.AcquisitionRunning, "Acquistion running"));
         cb.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.ConditionValue.MouseOver, "Mouse Over"));
         cb.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.ConditionValue.MouseDown, "Mouse Down"));
         cb.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.ConditionValue.SolvA, "Solvent A"));
         cb.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.ConditionValue.SolvB, "Solvent B"));
         cb.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.ConditionValue.SolvC, "Solvent C"));
         cb.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.ConditionValue.SolvD, "Solvent D"));
         cb.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.ConditionValue.Flowing, "Flowing"));
         if (bLeft == true)
            cb.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.ConditionValue.Always, "Always"));
         if (bLeft == false)
            cb.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.ConditionValue.Value, "Value"));
         cb.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.ConditionValue.ValvePosition, "Valve Position"));
         cb.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.ConditionValue.PumpFlow, "Pump Flow"));
         cb.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.ConditionValue.PumpPressure, "Pump Pressure"));
         cb.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.ConditionValue.AutosamplerInjecting, "Autosampler Injecting"));
         cb.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.ConditionValue.AutosamplerVial, "Autosampler Vial"));
         cb.Items.Add(new TermComboBoxItem(Visualization.DrawCondition.ConditionValue.AutosamplerInjection, "Autosampler Injection"));
      }

      /// <summary>
      /// Wraps the current comparison as a new list entry. If entries already exist, the chosen
      /// joining conjunction is stored on the previous last entry; cancelling that dialog returns
      /// before anything is added. All names are then rebuilt, the editor is cleared and the combo
      /// boxes are reset.
      /// </summary>
      private void OnAddCurrentCondition(object sender, EventArgs e)
      {
         Visualization.DrawCondition.ConditionConjuntion Conj = new Visualization.DrawCondition.ConditionConjuntion(_CurrentCondition);
         if (_ConditionItems.Count > 0)
         {
            ConditionConjuntionForm F = new ConditionConjuntionForm();
            if (F.ShowDialog(this) == DialogResult.OK)
            {
               _ConditionItems[_ConditionItems.Count - 1].Data.FurtherConditionConjunction = F.Conjuntion;
            }
            else
               return;
         }
         _ConditionItems.Add(new ConditionListItem(Conj, null));
         SetConditionItemsNames();
         ConditionList.Items.Clear();
         for (int i = 0; i < _ConditionItems.Count; ++i)
            ConditionList.Items.Add(_ConditionItems[i]);
         // Gives the next comparison a new Condition object, so further edits start from scratch.
         _CurrentCondition = new Visualization.DrawCondition.Condition();
         DisplayTerm();
         // Clearing the selections raises SelectedIndexChanged on each box. The handlers then find
         // no item and change nothing.
         ResetComboBoxes();
      }

      private void ResetComboBoxes()
      {
         Term1CB.SelectedItem = null;
         Term2CB.SelectedItem = null;
         ConjuntionCB.SelectedItem = null;
      }

      /// <summary>
      /// Shows each entry as its comparison in parentheses, followed by two tabs and its
      /// conjunction to the next entry. The last entry has no next entry, so it gets no
      /// conjunction; with three entries, only the first two show one.
      /// </summary>
      private void SetConditionItemsNames()
      {
         for (int i = 0; i < _ConditionItems.Count; ++i)
         {
            _ConditionItems[i].Name = "(" + _ConditionItems[i].Data.Condition.ToString() + ")";
            if (_ConditionItems.Count > 1 && i < _ConditionItems.Count - 1)
            {
               _ConditionItems[i].Name += "\t\t" + _ConditionItems[i].Data.FurtherConditionConjunction.ToString();
            }
         }
      }
      #region Properties
      /// <summary>
      /// The setter replaces the list with the conditions of the given DrawCondition and clears the
      /// editor. The getter returns a new DrawCondition built from the list entries.
      /// </summary>
      public Visualization.DrawCondition Condition
      {
         set
         {
            _ConditionItems.Clear();
            for (int i = 0; i < value.Conditions.Count; ++i)
            {
               // Names start as null and are filled in by SetConditionItemsNames right after the
               // loop.
               _ConditionItems.Add(new ConditionListItem(value.Conditions[i], null));
            }
            SetConditionItemsNames();
            ConditionList.Items.Clear();
            for (int i = 0; i < _ConditionItems.Count; ++i)
               ConditionList.Items.Add(_ConditionItems[i]);
            _CurrentCondition = new Visualization.DrawCondition.Condition();
            DisplayTerm();
            ResetComboBoxes();
         }
         get
         {
            Visualization.DrawCondition Condition = new Visualization.DrawCondition();
            for (int i = 0; i < _ConditionItems.Count; ++i)
            {
               Condition.Conditions.Add(_ConditionItems[i].Data);
            }
            // An empty list is returned as one Always Equal Always comparison joined with And, so
            // callers never receive an empty DrawCondition.
            if (Condition.Conditions.Count == 0)
               Condition.Conditions.Add(new Visualization.DrawCondition.ConditionConjuntion(new Visualization.DrawCondition.Condition(Visualization.DrawCondition.ConditionValue.Always, Visualization.DrawCondition.Conjunction.Equal, Visualization.DrawCondition.ConditionValue.Always), Visualization.DrawCondition.ConditionConjunction.And));
            return Condition;
         }
      }
      #endregion

      /// <summary>
      /// The Delete key removes the selected entry from both the backing list and the ListBox.
      /// Names are not rebuilt here.
      /// </summary>
      private void OnConditionListKeyUp(object sender, KeyEventArgs e)
      {
         Keys key = e.KeyCode;
         if (key == Keys.Delete)
         {
            _ConditionItems.Remove((ConditionListItem)ConditionList.SelectedItem);
            ConditionList.Items.Remove(ConditionList.SelectedItem);
         }
      }
   }
}
