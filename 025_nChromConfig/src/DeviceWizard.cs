/*
 * Scans serial ports COM1 to COM15 for instrument nodes, shows what answered in a tree, and passes
 * a chosen port's devices to the parent ChromConfig form. Loading the form or pressing the search
 * button clears the result arrays and starts a 10 ms timer. On each tick a state machine takes one
 * step on the current port: open it, send "#s!", collect "DEVICE" lines for node addresses, then
 * ask each address for its Id and read a type digit from the answer. When the port number leaves
 * the 1..15 range, the timer stops and FillTreeView builds the tree. It also adds a "use port"
 * button for each port where a type was read; Use_Port_Click writes slot, port and address into
 * the parent set by SetParent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

namespace nChromConfig
{
    public partial class DeviceWizard : Form
    {
        /// <summary>
        /// The scan runs while PortNo is below this value, so COM1 to COM15 are probed; it also
        /// sizes the port rows and the per-port device columns of the result arrays.
        /// </summary>
        private const int MAXPORTS = 16;
        /// <summary>
        /// Steps of the per-port handshake driven by timer1_Tick; each tick runs one step.
        /// </summary>
        enum eSearchStatus
        {
            Idle =0, Init, WaitInit, AskId, WaitId
        }
        public DeviceWizard()
        {
            InitializeComponent();
            devices = new int[MAXPORTS, MAXPORTS];
            deviceTypes = new int[MAXPORTS, MAXPORTS];
            ports = new int[MAXPORTS];
            bInstfound = new bool[MAXPORTS];

        }
        /// <summary>
        /// Current step of the scan; Idle means the next tick tries to open COM&lt;PortNo&gt;.
        /// </summary>
        eSearchStatus eS;
        /// <summary>
        /// deviceCount is the number of addresses parsed for the current port; PortNo is the COM
        /// number being probed, and reaching 0 or MAXPORTS ends the scan.
        /// </summary>
        int deviceCount=0, PortNo=0;
        /// <summary>
        /// COM numbers that could be opened, in scan order; FillTreeView stops at the first 0
        /// entry, which bSearchDev_Click provides by clearing the array.
        /// </summary>
        int[] ports;
        /// <summary>
        /// portcount is the next free slot in ports; queryDevice is the index of the device whose
        /// Id is being asked on the current port.
        /// </summary>
        int portcount, queryDevice;
        /// <summary>
        /// Node addresses per port: the row is the COM number minus 1, the column is the order in
        /// which the DEVICE lines arrived; a 0 ends a row.
        /// </summary>
        int[,] devices;
        /// <summary>
        /// Number of consecutive ticks in which the port returned no text.
        /// </summary>
        int waitCount;
        /// <summary>
        /// Text gathered from the port since the last command was written.
        /// </summary>
        string szAnswer;
        /// <summary>
        /// Type digit per port and device, same layout as devices; 0 means none was read.
        /// </summary>
        int[,] deviceTypes;
        /// <summary>
        /// Set for a port once any Id answer yielded a numeric type; it decides whether the port
        /// gets a "use port" button.
        /// </summary>
        bool[] bInstfound;
        private ChromConfig MyParent;

        /// <summary>
        /// Starts a scan as soon as the form opens.
        /// </summary>
        private void DeviceWizzard_Load(object sender, EventArgs e)
        {
            bSearchDev_Click(null, null);
        }

        /// <summary>
        /// Runs one step of the scan per tick. A port is closed and PortNo advanced only when all
        /// its devices were asked or it stayed silent, so each port is handled over many ticks.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            String InitStr, szAnsw,szDevLine;
            int IndDevCount;

            if (PortNo < MAXPORTS && PortNo>0)  // until we have scanned all COM-Ports
            {
                switch (eS)
                {
                    case eSearchStatus.Idle: // search through port list
                        try
                        {
                            // Open throws when the port does not exist or cannot be opened, which
                            // lands in the catch below and moves on to the next number.
                            serialPort.PortName = "COM" + PortNo.ToString();
                            serialPort.Open();
                            eS = eSearchStatus.Init;
                            ports[portcount++] = PortNo; // collect available COM ports
                            queryDevice = 0;
                        }
                        catch // if can not open port: must be plugged off...
                        {
                            // Only a failed Open leaves the state at Idle; a failure after the
                            // state moved to Init sets PortNo to 0, which ends the scan on the
                            // next tick.
                            if(eS==eSearchStatus.Idle)
                            {
                                PortNo++;
                                serialPort.Close();
                            }
                            else
                                PortNo = 0;
                        }
                        break;

                    case eSearchStatus.Init: // send init
                        // Asks the port to list its nodes; the answer is collected in WaitInit.
                        InitStr = "#s!";
                        serialPort.Write(InitStr);
                        szAnswer = "";
                        waitCount = 0;
                        eS = eSearchStatus.WaitInit;
                        break;

                    case eSearchStatus.WaitInit: // find dev lines "DEVICE i>"
                        szAnsw = serialPort.ReadExisting();
                        if(szAnsw.Length>0)
                        {
                            szAnswer+=szAnsw;
                        }
                        else
                            waitCount++;
                        // Parsing starts only after more than 40 ticks without new text, at least
                        // 0.4 s of silence at the 10 ms interval, so that the whole list has
                        // arrived.
                        if(waitCount>40)
                        {
                            // Each pass takes one "DEVICE" line: the character 7 places after the
                            // start of "DEVICE" is the address, so "DEVICE 3>" gives 3, then 10
                            // characters are dropped to move past it. Only single-digit addresses
                            // are read.
                            do
                            {
                                try
                                {
                                    IndDevCount = szAnswer.IndexOf("DEVICE");
                                    szAnswer = szAnswer.Substring(IndDevCount);
                                    szDevLine = szAnswer.Substring(7, 1);
                                    waitCount = 0;
                                    devices[PortNo - 1, deviceCount] = Convert.ToInt32(szDevLine);
                                    deviceCount++;
                                    szAnswer = szAnswer.Substring(10);
                                }
                                catch
                                {
                                    // The loop ends by exception: when no further "DEVICE" is
                                    // found, IndexOf returns -1 and Substring throws, or the
                                    // character read is not a digit.
                                    eS = eSearchStatus.AskId;
                                }
                            } while (eS == eSearchStatus.WaitInit);
                        }
                        break;

                    case eSearchStatus.AskId: // send "get-id"

                        if (devices[PortNo - 1, deviceCount] == 16)
                        {
                            // if this node is an RS485-Bus, suppose it is for USB-Bitrate-Converter and set type 9 = RS
                            deviceTypes[PortNo - 1, queryDevice] = 9;
                            queryDevice++;
                            if (queryDevice < deviceCount)
                                eS = eSearchStatus.AskId;
                            else
                            {
                                serialPort.Close();
                                PortNo++;
                                deviceCount = 0;
                                eS = eSearchStatus.Idle;
                            }

                        }
                        // Sends the Id request to the current device's address, e.g. address 3
                        // gives "#3Id!".
                        InitStr = "#" + devices[PortNo - 1, queryDevice].ToString() + "Id!";
                        serialPort.Write(InitStr);
                        szAnswer = "";
                        waitCount = 0;
                        eS = eSearchStatus.WaitId;
                        break;

                    case eSearchStatus.WaitId: // wait for result

                        szAnsw = serialPort.ReadExisting();
                        if (szAnsw.Length > 0)
                        {
                            szAnswer += szAnsw;

                            // A '>' marks a complete answer; the type is the single character at
                            // position 17, and an answer of 17 characters or fewer gives type 0.
                            if (szAnswer.Contains(">"))
                            {
                                szDevLine = "0";
                                if (szAnswer.Length > 17)
                                    szDevLine = szAnswer.Substring(17, 1);
                                waitCount = 0;
                                // A non-digit at that position throws and is ignored, leaving the
                                // type at 0 and the port flag unchanged.
                                try
                                {
                                    deviceTypes[PortNo - 1, queryDevice] = Convert.ToInt32(szDevLine);
                                    bInstfound[PortNo - 1] = true;
                                }
                                catch
                                {
                                }
                                // Moves to the next address of this port, or closes the port and
                                // resets for the next COM number once all have been asked.
                                queryDevice++;

                                if (queryDevice < deviceCount)
                                    eS = eSearchStatus.AskId;
                                else
                                {
                                    serialPort.Close();
                                    PortNo++;
                                    deviceCount = 0;
                                    eS = eSearchStatus.Idle;
                                }
                            }
                        }
                        else
                        {
                            waitCount++;
                            // A silent device closes the port and moves to the next one without
                            // querying the remaining devices; deviceCount is reset for the next port.
                            if (waitCount > 40)
                            {
                                serialPort.Close();
                                waitCount = 0;
                                deviceCount = 0;
                                PortNo++;
                                eS = eSearchStatus.Idle;
                            }
                        }
                        break;
                }
            }
            else // complete --> end timer and fill treeview.
            {
                // Reached when PortNo is 0 or has reached MAXPORTS.
                FillTreeView();
                timer1.Enabled = false;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds one root node per opened port and one child per stored address. Each child is
        /// labelled with a resource string for its type plus the address, e.g. type 2 at address 3
        /// gives the "Pump" text followed by 3. Root nodes use image 10 and children use their type
        /// as image index, which lines up with the DeviceImage keys. Ports with bInstfound set also
        /// get a toolbar button whose Tag is the index into ports, not the COM number.
        /// </summary>
        public void FillTreeView()
        {
            int p;
            String sdev;
            int n = 0;

            while(ports[n] > 0) // fill treeview with ports as root
            {
                TreeNode node = new TreeNode();
                node.Text = ChromConfig.GetResourceString("CommPort")+ports[n];
                node.ImageIndex=10;  // take RS-symbol here
                PorttreeView.Nodes.Add(node);

                p = 0;
                // Children stop at the first 0 address, since the arrays are zero-filled before
                // each scan.
                while (devices[ports[n] - 1, p] > 0)
                {
                    sdev = "";
                    switch (deviceTypes[ports[n] - 1, p])
                    {
                        case 1:
                            sdev = ChromConfig.GetResourceString("DAC");
                            break;
                        case 2:
                            sdev = ChromConfig.GetResourceString("Pump");
                            break;
                        case 3:
                            sdev = ChromConfig.GetResourceString("Det");
                            break;
                        case 4:
                            sdev = ChromConfig.GetResourceString("ADC");
                            break;
                        case 5:
                            sdev = ChromConfig.GetResourceString("Auto");
                            break;
                        case 6:
                            sdev = ChromConfig.GetResourceString("Oven");
                            break;
                        case 7:
                            sdev = ChromConfig.GetResourceString("Coll");
                            break;
                        // Any other type, including 9 set for RS485 nodes in AskId, is labelled
                        // unknown.
                        default:
                            sdev = ChromConfig.GetResourceString("Unknown");
                            break;
                    }

                    TreeNode node2 = new TreeNode();
                    sdev += devices[ports[n] - 1, p];
                    node2.Text = sdev;
                    node2.ImageIndex = deviceTypes[ports[n] - 1, p];
                    node.Nodes.Add(node2);
                    p++;
                }
                node.ExpandAll();

                if (bInstfound[ports[n] - 1])
                {
                    ToolStripButton tb = new ToolStripButton();
                    tb.AutoSize = false;
                    tb.Image = Properties.Resources.RS;
                    tb.ImageTransparentColor = Color.Silver;
                    tb.Name = "bUseCom" + ports[n];
                    tb.Size = new Size(100, 20);
                    tb.Text = ChromConfig.GetResourceString("UsePort")+ports[n];
                    // Use_Port_Click reads this index back to find the COM number and the device
                    // rows.
                    tb.Tag = n;
                    tb.TextAlign = ContentAlignment.MiddleRight;
                    tb.Click += new EventHandler(Use_Port_Click);
                    toolStrip1.Items.Add(tb);
                }
                n++;
            }
        }


        /// <summary>
        /// Clears the tree and result arrays, sets 9600 baud, 8 data bits, one stop bit and no
        /// handshake, and starts the timer at COM1; the wait cursor stays until the scan ends.
        /// </summary>
        private void bSearchDev_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            PorttreeView.Nodes.Clear();

            for (int n = 0; n < MAXPORTS; n++)
            {
                ports[n] = 0;
                for (int k = 0; k < MAXPORTS; k++)
                {
                    devices[k, n] = 0;
                    deviceTypes[k, n] = 0;
                }
            }
            PortNo = 1;
            serialPort.Handshake = Handshake.None;
            serialPort.BaudRate = 9600;
            serialPort.StopBits = StopBits.One;
            serialPort.DataBits = 8;
            portcount = 0;
            eS = eSearchStatus.Idle;
            deviceCount = 0;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Must be called before a "use port" button is clicked, since Use_Port_Click writes
        /// through this reference.
        /// </summary>
        public void SetParent(ChromConfig parent)
        {
            MyParent = parent;
        }

        /// <summary>
        /// Clears the port of five parent slots, then gives each device of the chosen port a slot
        /// by type: pump 0, autosampler 1, detector 2. Any other non-zero type gets the next slot
        /// from 3 up, in device order. For each slot the COM number and device address are written.
        /// Example: types 3, 2, 6 on COM4 give the detector slot 2, the pump slot 0 and the type-6
        /// device slot 3, all on port 4.
        /// </summary>
        private void Use_Port_Click(object sender, EventArgs e)
        {
            int p=0;
            int qetype=4;

            for (int k = 0; k < 5; k++)
                MyParent.setRsPort(0, k);

            int adr;
            adr=Convert.ToInt32((sender as ToolStripButton).Tag.ToString());
            for (int n = 0; n < MAXPORTS; n++)
            {
                switch (deviceTypes[ports[adr]-1, n])
                {
                    case 2:
                        p = 1;
                        break;
                    case 5:
                        p = 2;
                        break;
                    case 3:
                        p = 3;
                        break;
                    // Empty columns are skipped by the p > 0 test below.
                    case 0:
                        p = 0;
                        break;
                    default:
                        p = qetype++;
                        break;
                }
                if (p > 0)
                {
                    MyParent.setRsPort(ports[adr], p-1);
                    MyParent.setMultAdr(devices[ports[adr] - 1, n], p-1);
                }
            }

            // Offers to close the wizard once the settings are written.
            if (MessageBox.Show(ChromConfig.GetResourceString("wClose"),
                        ChromConfig.GetResourceString("Wiz"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                Form.ActiveForm.Close();
        }

        /// <summary>
        /// Keeps the device icon when a node is selected, instead of the tree's default selected
        /// image.
        /// </summary>
        private void On_Selection_Tree(object sender, TreeViewEventArgs e)
        {
            (sender as TreeView).SelectedNode.SelectedImageIndex = (sender as TreeView).SelectedNode.ImageIndex;
        }
    }
}
