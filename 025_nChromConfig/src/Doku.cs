/*
 * Shows the "[Documentation]" section of a configuration file as editable groups and writes edits
 * back into that file. In the file each group is a line "Header=<name>" followed by one line per
 * row. In the form it is a Panel holding a header TextBox and a delete button, followed in
 * flowLayout by a one-column DataGridView. ReadFile builds the groups, appending a default
 * template when none are found. Save_Docu rewrites the file with the groups in place of the old
 * section and keeps the rest. Edits, additions and deletions set SaveFlag on the owning
 * ChromConfig form, so Owner must be one.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Resources;

namespace nChromConfig
{
    public partial class Doku : Form
    {
        /// <summary>
        /// Counts groups created over the form's life; it is not reset when groups are reloaded, so
        /// ReadFile appends the template only while no group has ever been built.
        /// </summary>
        private int iGrid = 0;
        /// <summary>
        /// Path read at construction and rewritten by Save_Docu.
        /// </summary>
        public string mFile;
        /// <summary>
        /// Counts ReadFile calls; limits the reread after appending the template to one.
        /// </summary>
        private int iRecurs;

        /// <summary>
        /// Reads the file before mFile is set; ReadFile takes the path as its argument.
        /// </summary>
        public Doku(string Filename)
        {
            InitializeComponent();

            Bitmap bmp = new Bitmap(Properties.Resources.Docu2);
            bmp.MakeTransparent(Color.White);
            bAdd.Image = bmp;
            iRecurs = 0;
            ReadFile(Filename);

            mFile = Filename;
        }

        /// <summary>
        /// Adds one group to flowLayout and returns its grid. The Panel is added before the grid,
        /// so groups occupy pairs of controls with the Panel at the even index, which Save_Docu
        /// relies on. The header TextBox is added to the Panel before the delete button, so it is
        /// Controls[0], which Save_Docu and bRemove_Click read.
        /// </summary>
        public DataGridView AddNewItemToFlowPanel(string labeltext, string labelname, string gridname)
        {
            Bitmap bmp;
            DataGridView dataGrid = new DataGridView();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            TextBox lHeader = new TextBox();
            Panel panel = new Panel();
            Button newbutton = new Button();

            this.flowLayout.Controls.Add(panel);
            this.flowLayout.Controls.Add(dataGrid);
            panel.Controls.Add(lHeader);
            panel.Controls.Add(newbutton);

            panel.Location = new System.Drawing.Point(5, 2);
            panel.Size = new System.Drawing.Size(400, 22);
            panel.Location = new System.Drawing.Point(0, 0);

            lHeader.Text = labeltext;
            lHeader.AutoSize = false;
            lHeader.BackColor = System.Drawing.Color.LightYellow;
            lHeader.ForeColor = System.Drawing.Color.DarkBlue;
            lHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lHeader.Name = "lHeader";
            lHeader.Size = new System.Drawing.Size(376, 22);
            lHeader.TabIndex = 0;
            lHeader.Click += new System.EventHandler(CellClick);

            // The delete button sits right of the 376-pixel header inside the 400-pixel panel.
            newbutton.Location = new System.Drawing.Point(378, 0);
            newbutton.Size = new System.Drawing.Size(22, 22);
            newbutton.Click += new EventHandler(bRemove_Click);
            newbutton.Padding = new Padding(2);
            bmp = new Bitmap(Properties.Resources.x);
            bmp.MakeTransparent(Color.Fuchsia);
            newbutton.Image = bmp;
            newbutton.MouseHover += new EventHandler(gDelButton_MouseHover);

            dataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGrid.BackgroundColor = System.Drawing.Color.LightGray;
            dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGrid.ColumnHeadersVisible = false;
            dataGrid.Location = new System.Drawing.Point(5, 20);
            dataGrid.Name = "dataGrid";
            dataGrid.RowHeadersVisible = false;
            dataGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            dataGrid.Size = new System.Drawing.Size(362, 26);
            dataGrid.TabIndex = 1;
            // A single unnamed column holds one documentation line per row.
            dataGrid.Columns.Add("", "");
            dataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Each added row grows the grid by 22 pixels through Adjust_Row.
            dataGrid.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(Adjust_Row);
            
            dataGrid.CellClick += new DataGridViewCellEventHandler(CellClick);

            return dataGrid;
        }

        /// <summary>
        /// Appends a default section with four groups at the end of the file, after any existing
        /// content, so a following ReadFile finds it.
        /// </summary>
        public void AddDocus(string FileName)
        {
            StreamWriter sw = new StreamWriter(FileName, true);
            sw.WriteLine("[Documentation]");
            sw.WriteLine("Header=Mobile Phase");
            sw.WriteLine("A");
            sw.WriteLine("B");
            sw.WriteLine("C");
            sw.WriteLine("D");
            sw.WriteLine("Notes");
            sw.WriteLine("Header=Columnn Details");
            sw.WriteLine("Typ");
            sw.WriteLine("Particle Size");
            sw.WriteLine("Installed on");
            sw.WriteLine("Notes");
            sw.WriteLine("Header=Detector Details");
            sw.WriteLine("Range");
            sw.WriteLine("Wavelength");
            sw.WriteLine("Notes");
            sw.WriteLine("Header=GLP Info");
            sw.WriteLine("Last Inspection");
            sw.WriteLine("Next Inspection");
            sw.WriteLine("Checked by");
            sw.WriteLine("Notes");
            sw.Close();
        }

        /// <summary>
        /// Skips to the first line containing "[Documentation]", then builds groups. "Header="
        /// starts a group named by the text after its 7 characters, and later lines become its
        /// rows. A line containing "[" ends the section, and lines before the first header are
        /// ignored.
        /// </summary>
        public void ReadFile(string FileName)
        {
            StreamReader sr = new StreamReader(FileName);
            string line = "";
            int h = 26;
            bool bHead = false;
            DataGridView grid = null;

            // The check runs before each read, so the marker line itself is consumed and the next
            // loop starts after it; without a marker the reader is at the end and no group is
            // built.
            do
            {
                if (line.Contains("[Documentation]"))
                    break;
            }
            while ((line = sr.ReadLine()) != null); // position...

            while ((line = sr.ReadLine()) != null)
                {
                    if (line.Contains("Header="))
                    {
                        grid = AddNewItemToFlowPanel(line.Substring(7), "lHeader" + iGrid.ToString(), "dGrid" + iGrid.ToString());
                        bHead = true;
                        iGrid++;
                        line = "";
                        h = 22;
                    }
                    else
                    {
                        if (bHead)
                        {
                            if (line.Contains("["))
                                break;
                            grid.Rows.Add(line);
                            // The height is 22 plus 22 per row, e.g. 4 rows give 110; setting it
                            // here replaces the growth done by Adjust_Row.
                            h += 22;
                            grid.Size = new Size(400, h);
                        }
                    }
                }
            sr.Close();
            iRecurs++;
            // No group found: the template is appended and the file read once more; the iRecurs
            // check stops further rereads.
            if (iGrid == 0)
            {
                AddDocus(FileName);
                if (iRecurs < 2) // we mustn't loop!!
                    ReadFile(FileName);
            }
        }

        /// <summary>
        /// Writes a copy next to mFile with '~' before the file name. The copy holds the lines
        /// before "[Documentation]", then the form's groups, then the rest of the original from the
        /// next line containing "[". Finally it replaces mFile.
        /// </summary>
        public void Save_Docu()
        {
            string tFile;

            tFile = Path.GetDirectoryName(mFile) + '~' + Path.GetFileName(mFile);
            StreamReader srFile = new StreamReader(mFile);
            StreamWriter swFile = new StreamWriter(tFile);
            string line;

            if ((line = srFile.ReadLine()) != null)
            {
                // Without a "[Documentation]" line, the save is abandoned with an error message
                // and mFile is left unchanged.
                while (!line.Contains("[Documentation]"))
                {
                    swFile.WriteLine(line);
                    line = srFile.ReadLine();
                    if(line==null)
                    {
                        MessageBox.Show(ChromConfig.GetResourceString("Corrupt"), ChromConfig.GetResourceString("CantSave"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        swFile.Close();
                        srFile.Close();
                        return;
                    }
                }
            }

                line = "";

                swFile.WriteLine("[Documentation]");
                // k walks the grids at odd indices; k-1 is the matching Panel.
                for (int k = 1; k < flowLayout.Controls.Count; k+=2)
                {
                    // An empty header skips this group; later groups are still saved.
                    if ((flowLayout.Controls[k-1] as Panel).Controls[0].Text.Length == 0)
                        continue;
                    // Groups marked by bRemove_Click are left out, which removes them from the
                    // file.
                    if ((flowLayout.Controls[k-1] as Panel).Controls[0].Text.ToString() == "--deleted--")
                        continue;

                    swFile.WriteLine("Header=" + (flowLayout.Controls[k-1] as Panel).Controls[0].Text.ToString());
                    // The last row is left out; with the grid's default add-row it is the empty
                    // new-row placeholder.
                    for (int n = 0; n < (flowLayout.Controls[k] as DataGridView).RowCount-1; n++)
                    {
                        // A row whose cell has no value throws on ToString and is skipped.
                        try
                        {
                            swFile.WriteLine((flowLayout.Controls[k] as DataGridView)[0, n].Value.ToString());
                        }
                        catch { }

                    }
                }
                // The old documentation lines are dropped; copying resumes at the first later line
                // containing "[", the next section, and continues to the end.
                bool sf;
                sf = false;
                while ((line = srFile.ReadLine()) != null)
                {
 
                    if (line.Contains("["))
                        sf = true;
                    if (sf)
                        swFile.WriteLine(line);
                }

            srFile.Close();
            swFile.Close();
            // The original is deleted first because FileInfo.MoveTo fails when the target exists.
            File.Delete(mFile);
            FileInfo fi=new FileInfo(tFile);
            fi.MoveTo(mFile);
        }

        /// <summary>
        /// Adds an empty group named "New Group" with one blank row; 44 is the 22-pixel base plus
        /// one row.
        /// </summary>
        private void bAdd_Click(object sender, EventArgs e)
        {
                DataGridView grid;
                grid=AddNewItemToFlowPanel("New Group", "lHeader" + iGrid.ToString(), "dGrid" + iGrid.ToString());
                iGrid++;
                int h = 44;
                grid.Rows.Add(" ");
                grid.Size = new Size(400, h);
                (Owner as ChromConfig).SaveFlag = true;
        }

        /// <summary>
        /// Grows the grid by one 22-pixel row for each RowsAdded event.
        /// </summary>
        private void Adjust_Row(object sender, DataGridViewRowsAddedEventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            grid.Size = new Size(400, grid.Size.Height+22);
        }

        /// <summary>
        /// Deletes a group by marking its header and saving, which leaves it out of the file. It
        /// then removes all groups and reloads them from the file, so the deletion is written at
        /// once.
        /// </summary>
        private void bRemove_Click(object sender, EventArgs e)
        {
                (sender as Button).Parent.Controls[0].Text = "--deleted--";
                Save_Docu();
                // Removes from the end so indices stay valid while the collection shrinks.
                for (int n = flowLayout.Controls.Count; n > 0; n--)
                    flowLayout.Controls.RemoveAt(n - 1);
                ReadFile(mFile);
                (Owner as ChromConfig).SaveFlag = true;
        }

        private void gDelButton_MouseHover(object sender, EventArgs e)
        {
            // Shows the localized delete text as the button's tooltip on hover.
            tDelTip.SetToolTip(sender as Button, ChromConfig.GetResourceString("DelGroup"));

        }

        /// <summary>
        /// Shared by header clicks and grid cell clicks; any click marks the owner's configuration
        /// as changed.
        /// </summary>
        private void CellClick(object sender, EventArgs e)
        {
            (Owner as ChromConfig).SaveFlag = true;
        }
    }
}
