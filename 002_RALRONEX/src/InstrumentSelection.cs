/*
 * Presents a fixed dialog that lists instrument configuration files from a folder as clickable
 * picture buttons and records which one the user clicked. LoadInstruments collects the files
 * through GetConfigurationFiles, optionally keeps only allowed file names, and either returns a
 * lone path at once or reads each file with ConfigFileReader and adds a panel through
 * AddNewInstrument. Each panel's button is named after its file name, so OnInstrumentClick can
 * match the clicked button's Name against m_Instruments, store that reader and close the form.
 * Callers read the result afterwards with GetSelInstrument.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text;
using System.Collections.Generic;
using SolbeVo.Configuration;
using System.Reflection;
using System.Resources;

namespace RALRONEX
{
    public partial class InstrumentSelection : Form
    {
        /// <summary>
        /// Holds every panel added by AddNewInstrument; it is created in InitializeMyComponents.
        /// </summary>
        ArrayList m_InstrumentPanels;
        /// <summary>
        /// Localized captions come from the RALRONEX.Strings.Strings resources embedded in this
        /// assembly.
        /// </summary>
        ResourceManager rm = new ResourceManager("RALRONEX.Strings.Strings", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Creates a instrument dialog
        /// </summary>
        public InstrumentSelection()
        {
            // InitializeComponent creates m_InstrumentFlowPanel and InitializeMyComponents creates
            // the panel list, and AddNewInstrument needs both.
            InitializeComponent();
            InitializeMyComponents();      
        }

        public string LoadInstruments(string Path, List<string> AllowedFileNames)
        {
            // Passing false means a folder with exactly one matching file returns that path
            // without filling the dialog.
            return LoadInstruments(Path, AllowedFileNames, false);
        }

        /// <summary>
        /// Loads the instruments inside the folder "Path" as a selection. 
        /// </summary>
        /// <param name="Path"></param>
        /// <returns>Null (the instruments were added for selection), or the file of the only instrument.</returns>
        public string LoadInstruments(string Path, List<string> AllowedFileNames, bool bShowAllways)
        {
            // Errors outside the per-file loop, such as a folder that Directory.GetFiles cannot
            // list, end in an error box and a null return.
            try
            {
                string []strFiles = GetConfigurationFiles(Path);
                List<string> tmp = new List<string>();   
                
                // Sized from the unfiltered count, so after filtering the trailing entries keep
                // default null fields and never match a click.
                m_Instruments = new InstrumentStruct[strFiles.Length];

                // A null list means no filtering. Matching compares the bare file name exactly, so
                // "A.chromconfig" matches "C:\x\A.chromconfig" but not "a.chromconfig".
                if (AllowedFileNames != null)
                {
                    foreach (string file in strFiles)
                    {
                        string name = System.IO.Path.GetFileName(file);
                        foreach (string allowedname in AllowedFileNames)
                        {
                            if (allowedname == name)
                            {
                                tmp.Add(file);
                                break;
                            }
                        }
                    }
                    // Copying back keeps the files in the order GetConfigurationFiles found them.
                    strFiles = new string[tmp.Count];
                    for (int f = 0; f < tmp.Count; f++)
                    {
                        strFiles[f] = tmp[f];
                    }                    
                }

                // Returns the lone path without reading it or adding a panel. When zero files
                // remain, the loop does nothing and null comes back with an empty dialog.
                if (strFiles.Length == 1 && !bShowAllways)
                {
                    return strFiles[0];
                }
                for (int i = 0; i < strFiles.Length; i++)
                {
                    // A file that fails to load shows a message with the localized caption, and
                    // the loop goes on with the next file.
                    try
                    {
                        Image img;

                        // The reader and name are stored before ReadFile, so a file whose read
                        // throws still has an entry in m_Instruments but no panel.
                        m_Instruments[i].Instrument = new ConfigFileReader(strFiles[i]);
                        m_Instruments[i].InstrumentName = System.IO.Path.GetFileName(strFiles[i]);
                        m_Instruments[i].Instrument.ReadFile();

                        if (m_Instruments[i].Instrument.GetView() != null)
                        {
                            // The picture is tried as stored, then resolved against the startup
                            // folder through ConfigurationFile.GetPath, then by bare file name in
                            // the startup folder, and finally the embedded default image is used.
                            try
                            {
                                img = Image.FromFile(m_Instruments[i].Instrument.GetView().strPicture);
                            }
                            catch (Exception)
                            {
                                try
                                {
                                    img = Image.FromFile(ConfigurationFile.GetPath(Application.StartupPath, m_Instruments[i].Instrument.GetView().strPicture));
                                }
                                catch (Exception)
                                {
                                    try
                                    {
                                        img = Image.FromFile(Application.StartupPath + "\\" + System.IO.Path.GetFileName(m_Instruments[i].Instrument.GetView().strPicture));
                                    }
                                    catch (Exception)
                                    {
                                        img = Properties.Resources.DefaultInstrumentImage;
                                    }
                                }
                            }

                        }
                        else
                        {
                            Bitmap NoImg = Properties.Resources.DefaultInstrumentImage;
                            img = (Image)NoImg;
                        }

                        // The label is the file name with its extension; it becomes the button's
                        // Name that OnInstrumentClick matches on.
                        AddNewInstrument(System.IO.Path.GetFileName(strFiles[i]), img);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message, rm.GetString("FailurInConfigFile"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "ChrRuntime", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return null;
        }

        static public string[] GetConfigurationFiles(string Path)
        {
            // Results list the "*.chromconfig" files first and then those with
            // ConfigurationFile._EXTENSTION, and exceptions from Directory.GetFiles reach the
            // caller.
            string[] Files = Directory.GetFiles(Path, "*.chromconfig");

            string[] Files2 = Directory.GetFiles(Path, "*" + ConfigurationFile._EXTENSTION);

            string[] all = new string[Files.Length + Files2.Length];
            for (int i = 0; i < Files.Length; i++)
            {
                all[i] = Files[i];
            }

            for (int i = 0; i < Files2.Length; i++)
            {
                all[i + Files.Length] = Files2[i];
            }

            return all;
        }

        private void OnInstrumentClick(object sender, EventArgs e)
        {
            // The whole array is scanned, so if several entries share the name the last one wins;
            // with no match the earlier selection stays. The form closes in either case.
            foreach (InstrumentStruct c in m_Instruments)
            {
                if (c.InstrumentName == (sender as Button).Name)
                {
                    m_SelectetInstrument = c.Instrument;
                }
            }
            Close();
        }

        public ConfigFileReader GetSelInstrument()
        {
            // Null until a button has been clicked.
            return m_SelectetInstrument;
        }

        private void InitializeMyComponents()
        {
            m_InstrumentPanels = new ArrayList();
        }

        /// <summary>
        /// Adds a new instrument.
        /// </summary>
        /// <param name="LabelText">The name of the instrument</param>
        /// <param name="img">The image of the instrument</param>
        public void AddNewInstrument(string LabelText, Image img)
        {
            Panel newPanel = NewInstrumentPanel(LabelText, img);
            // Each panel goes into the tracking list and into the flow panel that shows it.
            m_InstrumentPanels.Add(newPanel);
            m_InstrumentFlowPanel.Controls.Add(newPanel);
        }

        /// <summary>
        /// Creates a new panel which contains a cliackable instrument image and text.
        /// </summary>
        /// <param name="LabelText">The name of the instrument</param>
        /// <param name="img">The image of the instrument</param>
        private Panel NewInstrumentPanel(string LabelText, Image img)
        {
            // sets the main control element
            Panel OuterPanel = new Panel();

            // The instrument image stuff: 

            Button InstrumentImage = new Button();

            // Sets the picture size an scale it to this area. 
            OuterPanel.Size = new Size(225, 200);
            InstrumentImage.Size = new Size(150, 150);
            // Centers the button horizontally: 225 / 2 - 150 / 2 = 112 - 75 = 37.
            InstrumentImage.Location = new Point(OuterPanel.Size.Width / 2 - InstrumentImage.Width / 2, 0);
            InstrumentImage.Name = LabelText;
            // GetScaledInstrumentImage returns null when scaling fails, leaving the button without
            // a picture.
            InstrumentImage.Image = (Image)GetScaledInstrumentImage(img, InstrumentImage.Size);
            // add the event handler
            InstrumentImage.Click += new EventHandler(OnInstrumentClick);

            // The instrument text stuff:

            Label InstrumentName = new Label();
            InstrumentName.Text = Path.GetFileNameWithoutExtension(LabelText);
            InstrumentName.Location = new Point(0, InstrumentImage.Height + 5);
            // The label takes the space under the button: 200 - (150 + 5) = 45 pixels high.
            InstrumentName.Size = new Size(OuterPanel.Size.Width, OuterPanel.Height - (InstrumentImage.Height + 5));
            InstrumentName.TextAlign = ContentAlignment.TopCenter;
            InstrumentName.Font = new Font("Arial", 14);

            // Addd it to the main control element.
            OuterPanel.Controls.Add(InstrumentImage);
            OuterPanel.Controls.Add(InstrumentName);

            return OuterPanel;
        }

        /// <summary>
        /// Creates a right scaled instrument image
        /// </summary>
        private Bitmap GetScaledInstrumentImage(Image i, Size s)
        {
            // if we have an image
            if (i != null)
            {
                try
                {
                    int width = s.Width;
                    // Fits the image inside s while keeping its aspect ratio. A 300x200 image in
                    // 150x150 gives width 150 and height 150 / 300 * 200 = 100, which fits.
                    int height = (int)((float)width / (float)i.Width * (float)i.Height);

                    // Too tall, so height is fixed instead. A 100x400 image first gives height
                    // 600, so height becomes 150 and width 150 / 400 * 100 = 37 after truncation.
                    if (height >= s.Height)
                    {
                        height = s.Height;
                        width = (int)((float)height / (float)i.Height * (float)i.Width);
                    }

                    // scale the image
                    Bitmap image = new Bitmap(s.Width, s.Height);

                    Graphics d = Graphics.FromImage(image);
                    d.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    // The scaled image is centered in a bitmap of the full target size, e.g. the
                    // 150x100 case is drawn at (0, 25).
                    d.DrawImage(i, new Rectangle(s.Width / 2 - width / 2, s.Height / 2 - height / 2, width, height));
                    return image;
                }
                catch (Exception)
                {
                }
            }

            // there is no image, do nothing.
            return null;
        }

        /// <summary>
        /// Pairs a loaded reader with the file name that its button is named after.
        /// </summary>
        public struct InstrumentStruct
        {
            public ConfigFileReader Instrument;
            public String InstrumentName;
        }

        /// <summary>
        /// Returns the same array that LoadInstruments filled, including default entries.
        /// </summary>
        public InstrumentStruct[] Instruemts
        {
            get
            {
                return m_Instruments;
            }
        }

        InstrumentStruct[] m_Instruments;
        FlowLayoutPanel m_InstrumentFlowPanel;
        GroupBox groupBox1;
        ConfigFileReader m_SelectetInstrument;
    }
}
