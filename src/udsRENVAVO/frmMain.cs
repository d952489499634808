/*
 * Drives a J2534 pass-through interface over ISO 15765 on 29-bit CAN from a WinForms window. It
 * lists installed J2534 tools, asks the unit at address 25 for its list of installed units, then
 * connects to one unit or to every listed unit, reads identification and fault codes, and can
 * clear them. Each request is written as hex text, turned into bytes, given the 4-byte CAN ID by
 * SendIso15765, and matched by RecvCanMsg, which strips the ID and skips pending replies. The
 * SendID/RecID fields are shared by every send, filter and receive, so each path sets them before
 * calling cihazaBaglan. The required order is OpenJ2534, then cihazaBaglan (protocol, filter,
 * session), then reads. Full scans run off the UI thread, so screen updates go through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using J2534;
using AutoUpdaterDotNET;
using System.Threading.Tasks;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Text;
namespace udsRENVAVO
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// g_J2534Device and bInterfaceSelected are only set in cmbDevices_SelectedIndexChanged;
        /// g_J2534Device keeps the index of the chosen tool in the combo box.
        /// </summary>
        private static int g_J2534Device = -1;
        private static bool bInterfaceSelected = false;
        /// <summary>
        /// Stays null until OpenJ2534 creates it, which is why disconnect, form closing and the
        /// picture double-click use null-conditional calls on it.
        /// </summary>
        public J2534Device device;
        public J2534Connection con = new J2534Connection();
        private bool conState = false;
        private J2534Connection.Iso15765Recv iso15765Obj = new J2534Connection.Iso15765Recv();
        private PassThruMsg rawMessage = new PassThruMsg();
        /// <summary>
        /// Request and reply CAN IDs used by every send, filter and receive. Requests follow "18DA"
        /// + unit address + "F1" and replies follow "18DAF1" + address, so address 3D gives these
        /// defaults. Every connect path overwrites both before calling cihazaBaglan.
        /// </summary>
        private uint SendID = 0x18DA3DF1;
        private uint RecID = 0x18DAF13D;
        private byte[] durumKodu = new byte[1];
        /// <summary>
        /// Timeouts in milliseconds: writeTimeout goes to device.WriteTimeout and readTimeOut is
        /// passed as the read timeout, both inside StartISO15765.
        /// </summary>
        private int writeTimeout = 300;
        private int readTimeOut = 500;
        private string sonucResponse = "";
        /// <summary>
        /// Passed to clsDosya.writeLog and replaced by its return value. Each new scan, connect or
        /// erase sets it back to false first.
        /// </summary>
        private bool print_header = false;
        /// <summary>
        /// Pause in milliseconds placed between requests in several places.
        /// </summary>
        private const int beklemeSuresi = 100;
        /// <summary>
        /// siraNo numbers the log lines and grows by one per fault code. listRow numbers the
        /// visible list rows and is adjusted in AppendTextToView.
        /// </summary>
        private int siraNo = 1;
        private string strHex = "";
        private string strDesc = "";
        int listRow = 1;
        /// <summary>
        /// Holds the hex text from the 22 F1 00 read, and is used for the database lookup and the
        /// log. When that read fails it holds the returned error text instead.
        /// </summary>
        private string variant = "";
        /// <summary>
        /// Fault records from the last reply parsed by cmdErrorList, four bytes each (three code
        /// bytes and one status byte).
        /// </summary>
        private List<byte[]> arızakodlari = null;
        /// <summary>
        /// Entries of the form hex address, comma, then the trimmed four-character ASCII name,
        /// built by createCGWList and handed to db.fill_ecuTable. It is cleared only when another
        /// device is chosen.
        /// </summary>
        private List<string> cgwList = new List<string>();
        private string ecuName = "";
        clsDosya dosya = new clsDosya();
        renvavoMERCEDES.clsDatabase db = new renvavoMERCEDES.clsDatabase();
        /// <summary>
        /// errcodefile and cozumDosyasi are rebuilt for each fault code from the ErrorCode folder
        /// under workingDirectory.
        /// </summary>
        private string errcodefile = string.Empty;
        private string cozumDosyasi = string.Empty;
        private string workingDirectory = Path.GetDirectoryName(Application.ExecutablePath);
        private string masaustuYolu = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        /// <summary>
        /// Set only for the unit named BS: the first three characters of the looked-up unit name.
        /// </summary>
        string selectBS = string.Empty;

        /// <summary>
        /// Filled by sendCommand22 from identification reads and copied into every log line written
        /// by cmdErrorList.
        /// </summary>
        string OrginalVIN = string.Empty;
        string CurrentVIN = string.Empty;
        string HWNumber = string.Empty;
        string SWNumber = string.Empty;
        string SoftwareName = string.Empty;
        string SerialNumber = string.Empty;

        public frmMain()
        {
            // Turns off the WinForms cross-thread check for all controls in the process, so
            // control access from the scan worker is not reported as an error.
            Control.CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Starts the update check against the configured feed and stores downloads next to the
            // executable.
            AutoUpdater.InstalledVersion = new Version("2.1.0.1");
            AutoUpdater.Start("https://updates.example/update/MBTruck/autoUpdater.xml");
            AutoUpdater.DownloadPath = Application.StartupPath;

            panel1.Visible = false;
            btnAutscan.Enabled = false;
            btnConnect.Enabled = false;
            btnerrErase.Enabled = false;
            var assm = typeof(frmMain).Assembly;
            var name = assm.GetName();
            var ver = name.Version;
            this.Text += "  Version :" + ver;
            // Loads the variant table before the tool list, because later fault lookups call
            // db.filter_variantTable.
            db.fill_variantTable();
            fill_deviceComboBox();

            btnerrErase.Enabled = false;
            btnAutscan.Enabled = true;
            btnConnect.Enabled = true;
            // device is still null here, so disconnect only resets conState. setStartingValues
            // then clears the list, text boxes and counters.
            disconnect();
            setStartingValues();
            txtState.Text = "Ready...";

        }
        /// <summary>
        /// Writes the bottom status line from any thread.
        /// </summary>
        private void SetText(string text)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.txtState.InvokeRequired)
            {
                // Re-enters this method on the UI thread. Invoke waits until the update has run.
                SetTextCallback d = new SetTextCallback(SetText);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                this.txtState.Text = text;
            }
        }

        private delegate void SetTextCallback(string text);
        private delegate void SetTextCallbackDevice(string text);
        private delegate void SetTextCallbackSolver(string text);
        /// <summary>
        /// Has the same six parameters as AppendTextToView so a worker-thread call can pass all of
        /// them through Invoke.
        /// </summary>
        private delegate void SetTextCallbackV(string State, string responseUnit, string responseDesCription, string cozumDosyasi = "", string bgColor = "White", string fColor = "Black");

        /// <summary>
        /// Adds a line to the tool-info box. Failures are only written to the console.
        /// </summary>
        private void AppendTextToDevice(string strText)
        {
            try
            {
                strText += "\r\n";
                if (this.txtDevice.InvokeRequired)
                {
                    SetTextCallbackDevice d = new SetTextCallbackDevice(AppendTextToDevice);
                    this.Invoke(d, new object[] { strText });
                }
                else
                {
                    this.txtDevice.AppendText(strText);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("frmMain:AppendTextToDevice " + ex.Message);
            }
        }
        /// <summary>
        /// Adds one row to the fault list with columns: number, status, code, description and the
        /// hidden solution-file path (column width 0). Rows are numbered by listRow.
        /// </summary>
        private void AppendTextToView(string State, string responseUnit, string responseDesCription, string cozumDosyasi = "", string bgColor = "White", string fColor = "Black")
        {
            ListViewItem listView = null;
            try
            {
                // InvokeRequired required compares the thread ID of the
                // calling thread to the thread ID of the creating thread.
                // If these threads are different, it returns true.
                if (this.listView1.InvokeRequired)
                {
                    SetTextCallbackV d = new SetTextCallbackV(AppendTextToView);
                    this.Invoke(d, new object[] { State, responseUnit, responseDesCription, cozumDosyasi, bgColor, fColor });
                }
                else
                {
                    // Red rows get no number and leave listRow unchanged after the increment
                    // below. For example, after rows 1 and 2 listRow is 3; a red row keeps it at
                    // 3, so the next normal row is numbered 3.
                    if ("Red" == fColor)
                    {
                        listView = new ListViewItem(new[] { "", State, responseUnit, responseDesCription, cozumDosyasi });
                        listRow--;
                    }
                    else
                    {
                        listView = new ListViewItem(new[] { listRow.ToString(), State, responseUnit, responseDesCription, cozumDosyasi });
                    }

                    // Colours are looked up by name, such as "Gray", "White" or "Red".
                    listView.BackColor = System.Drawing.Color.FromName(bgColor);
                    listView.ForeColor = System.Drawing.Color.FromName(fColor);
                    listView1.Items.Add(listView);
                    listRow++;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("frmMain:AppendTextToView " + ex.Message);
            }

        }

        /// <summary>
        /// Appends a line to the unit-info box, switching to the UI thread when needed.
        /// </summary>
        private void AppendTextToInfo(string strText)
        {
            try
            {
                strText += "\r\n";
                // InvokeRequired required compares the thread ID of the
                // calling thread to the thread ID of the creating thread.
                // If these threads are different, it returns true.
                if (this.txtInfo.InvokeRequired)
                {
                    SetTextCallback d = new SetTextCallback(AppendTextToInfo);
                    this.Invoke(d, new object[] { strText });
                }
                else
                {
                    this.txtInfo.AppendText(strText);

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("frmMain:AppendTextToInfo " + ex.Message);
            }
        }
        /// <summary>
        /// Writes to the detail panel's text box. The thread test uses txtInfo, which belongs to
        /// the same form thread as txtSolver.
        /// </summary>
        private void AppendTextToSolver(string strText)
        {
            try
            {

                strText += "\r\n";
                // InvokeRequired required compares the thread ID of the
                // calling thread to the thread ID of the creating thread.
                // If these threads are different, it returns true.
                if (this.txtInfo.InvokeRequired)
                {
                    SetTextCallback d = new SetTextCallback(AppendTextToSolver);
                    this.Invoke(d, new object[] { strText });
                }
                else
                {
                    this.txtSolver.AppendText(strText);

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("frmMain:AppendTextToInfo " + ex.Message);
            }
        }
        /// <summary>
        /// Returns false instead of throwing when device.Initialize fails, or when device is null.
        /// </summary>
        private bool InitializeCurrentDevice()
        {
            try
            {
                return device.Initialize();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends the session request given as hex text (cihazaBaglan passes "10 03") to the current
        /// SendID. It returns false only when the send or the receive fails. 0x50 is the
        /// positive-reply byte for a 0x10 request.
        /// </summary>
        public bool sendCommandLogin(string session)
        {
            J2534Connection.Iso15765Recv recMessage = new J2534Connection.Iso15765Recv();
            byte[] commandArray = clsConvert.StringToByteArray(session);
            if (!SendIso15765(SendID, commandArray, TxFlag.ISO15765_FRAME_PAD))
            {
                return false;
            }
            if (!RecvCanMsg(ref recMessage))
            {
                return false;
            }
            if (recMessage.e4_Data[0] == 0x50)
            {
                return true;
            }
            else
            {
                Thread.Sleep(50);
                return true;
            }

        }
        /// <summary>
        /// Sends the fault-code request and, on a positive reply, fills the list, log and progress
        /// bar with one entry per code. The ecuName parameter hides the field of the same name.
        /// </summary>
        private bool cmdErrorList(string command, string variant, string ecuName)
        {
            // Goes through Invoke because this method runs both on the UI thread (connect) and on
            // the scan worker. On the UI thread, Invoke simply runs the update inline.
            this.Invoke((MethodInvoker)(() => progressBar1.Minimum = 0));
            this.Invoke((MethodInvoker)(() => progressBar1.Value = 0));


            J2534Connection.Iso15765Recv recMessage = new J2534Connection.Iso15765Recv();

            byte[] commandArray = clsConvert.StringToByteArray(command);
            if (!SendIso15765(SendID, commandArray, TxFlag.ISO15765_FRAME_PAD))
            {
                return false;
            }
            if (!RecvCanMsg(ref recMessage))
            {
                return false;
            }

            // 0x59 is the positive-reply byte for the 0x19 fault request; any other first byte
            // skips parsing.
            if (recMessage.e4_Data[0] == 0x59)
            {
                // The first three reply bytes are dropped and the rest is cut into 4-byte records.
                // For example, 59 02 FF 12 34 56 09 AB CD EF 08 leaves two records: 12 34 56 09
                // and AB CD EF 08.
                arızakodlari = ArızaKoduParcala(IlkByteSil(recMessage.e4_Data, 3), 4);  //0.,1.,2.byte silindi.  
                // The bar steps once per record. An empty record list gives a maximum of 0.
                this.Invoke((MethodInvoker)(() => progressBar1.Maximum = arızakodlari.Count));
                foreach (byte[] dtc in arızakodlari)
                {
                    // sonByteGetir puts the record's last byte first, for example 12 34 56 09
                    // becomes 09 00 00 00. One character, the one at index 1, of that hex text
                    // becomes the status column.
                    string statusOfDTC = clsConvert.byteToHexString(sonByteGetir(dtc)).Substring(1, 1);
                    sonByteSil(dtc, 3);
                    // The code text is the first three bytes in hex, with dashes and spaces
                    // removed so it can be used as a lookup key.
                    strHex = clsConvert.byteToHexString(sonByteSil(dtc, 1)).Trim(); //son byte silindi.
                    strHex = strHex.Replace("-", "").Replace(" ", "");
                    // Maps the unit name and variant to the unit name used for the error-code file
                    // names.
                    string controlUnit = db.filter_variantTable(ecuName, variant);

                    // For BS, a looked-up name longer than three characters is cut to its first
                    // three characters. That value replaces the local ecuName for the log line and
                    // for lookups later in this loop.
                    if ("BS" == ecuName)
                    {
                        if (controlUnit.Length > 3)
                        {
                            selectBS = controlUnit.Substring(0, 3);
                            ecuName = selectBS;
                        }
                    }
                    // The description comes from <unit>.txt. The path to <unit>_.txt is stored in
                    // the row's hidden column.
                    errcodefile = workingDirectory + "\\ErrorCode\\" + controlUnit + ".txt";
                    cozumDosyasi = workingDirectory + "\\ErrorCode\\" + controlUnit + "_.txt";
                    if (File.Exists(errcodefile))
                    {
                        strDesc = db.filter_errCodeTable(strHex, errcodefile);
                    }
                    else { strDesc = "hata dosyası bulunamadı..."; }
                    AppendTextToView(statusOfDTC, strHex, strDesc, cozumDosyasi);
                    string log = siraNo.ToString() + "\t\t" + ecuName + "\t\t" + statusOfDTC + "\t\t" + strHex + "\t\t" + strDesc;
                    // writeLog receives the header flag and returns the value to use for the next
                    // line.
                    print_header = clsDosya.writeLog(true, log, print_header, ecuName, OrginalVIN, CurrentVIN, HWNumber, SWNumber, variant, SerialNumber);
                    siraNo += 1;
                    // DoEvents keeps the window responsive only when this runs on the UI thread;
                    // the worker thread skips it.
                    if (!this.InvokeRequired)
                        Application.DoEvents();
                    this.Invoke((MethodInvoker)(() => progressBar1.PerformStep()));

                }
            }
            // Any received reply, positive or not, ends in true. false only means the send or the
            // receive failed.
            Thread.Sleep(50);
            return true;
        }

        /// <summary>
        /// Sends a read-by-identifier request, decodes the data as ASCII, and stores it in the
        /// matching field. It returns the text, or an error text that callers use as if it were a
        /// value.
        /// </summary>
        public string sendCommand22(string command, string text, bool writetxtInfo)
        {

            byte[] dataBuffer;
            byte[] commandArray = clsConvert.StringToByteArray(command);
            J2534Connection.Iso15765Recv recMessage = new J2534Connection.Iso15765Recv();
            if (SendIso15765(SendID, commandArray, TxFlag.ISO15765_FRAME_PAD))
            {
                if (RecvCanMsg(ref recMessage))
                {
                    if (recMessage.e4_Data[0] == 0x62)
                    {
                        // Drops as many bytes as the request had. For "22 F1 90" these are the
                        // 0x62 and the two echoed identifier bytes, so only the data is left.
                        dataBuffer = IlkByteSil(recMessage.e4_Data, commandArray.Length);
                        string inputString = Encoding.ASCII.GetString(dataBuffer, 0, dataBuffer.Length);
                        // Normalised so that "22 F1 A0" matches "22F1A0".
                        command = command.Replace(" ", "").ToUpper();
                        if ("22F1A0" == command)
                        {
                            OrginalVIN = inputString;
                            // The label is changed through Invoke because getVIN can run before or
                            // during a scan.
                            this.Invoke((MethodInvoker)(() => lblOriVIN.Text = OrginalVIN));
                        }
                        if ("22F190" == command)
                        {
                            CurrentVIN = inputString;
                        }
                        if ("22F116" == command)
                        {
                            HWNumber = inputString;
                        }
                        if ("22F126" == command)
                        {
                            SWNumber = inputString;
                        }
                        if ("22F148" == command)
                        {
                            SoftwareName = inputString;
                        }
                        if ("22F18C" == command)
                        {

                            // Keeps the bytes from index 5 to the end. For example, a 20-byte
                            // buffer gives 15 bytes.
                            dataBuffer = byteDelimiters(dataBuffer, 0x05, dataBuffer.Length - 5);
                            SerialNumber = Encoding.ASCII.GetString(dataBuffer, 0, dataBuffer.Length);
                            inputString = SerialNumber;
                        }
                        if ("22F100" == command)
                        {
                            // Bytes 1 and 2 become hex text. For example, 0x01 0x23 becomes a
                            // four-digit variant string.
                            variant = clsConvert.byteToHexString(byteDelimiters(dataBuffer, 1, 2)).Replace(" ", "");
                            inputString = variant;
                        }
                        if ("2220FF" == command)
                        {
                            // Rebuilds the list of installed units that feeds the ECU combo box
                            // and the scans.
                            cgwList = createCGWList(dataBuffer);
                        }
                        // The info box shows the label, a tab and the value in lower case.
                        if (writetxtInfo)
                        {
                            AppendTextToInfo(text + "\t" + inputString.ToLower());
                        }
                        return inputString;
                    }
                    else
                    {
                        // Both failure texts are returned as normal strings, so callers cannot
                        // tell them apart from data by type.
                        return "Yanıt olumsuz..";
                    }
                }
                return "okuma hatası...";
            }
            return "okuma hatası...";
        }
        /// <summary>
        /// Same flow as sendCommand22, but the raw reply is always printed and no fields are
        /// stored.
        /// </summary>
        public string sendCommand2220(string command, string text, bool baski)
        {

            byte[] dataBuffer;
            byte[] commandArray = clsConvert.StringToByteArray(command);
            J2534Connection.Iso15765Recv recMessage = new J2534Connection.Iso15765Recv();
            if (SendIso15765(SendID, commandArray, TxFlag.ISO15765_FRAME_PAD))
            {
                if (RecvCanMsg(ref recMessage))
                {
                    // The whole reply, including the response byte, is shown as ASCII before the
                    // positive check.
                    AppendTextToInfo(Encoding.ASCII.GetString(recMessage.e4_Data, 0, recMessage.e4_Data.Length));//Yanıt mesajı
                    if (recMessage.e4_Data[0] == 0x62)
                    {
                        dataBuffer = IlkByteSil(recMessage.e4_Data, commandArray.Length);
                        string inputString = Encoding.ASCII.GetString(dataBuffer, 0, dataBuffer.Length);
                        command = command.Replace(" ", "").ToUpper();
                        if ("222000" == command)
                        {
                            string commandName = inputString;
                        }
                        // The four pauses run on every positive reply, about 400 ms in total,
                        // whichever command was sent.
                        Thread.Sleep(beklemeSuresi);
                        if ("222001" == command)
                        {
                            string commandName = inputString;
                        }
                        Thread.Sleep(beklemeSuresi);
                        if ("222002" == command)
                        {
                            string commandName = inputString;
                        }
                        Thread.Sleep(beklemeSuresi);
                        if ("222003" == command)
                        {
                            string commandName = inputString;
                        }
                        Thread.Sleep(beklemeSuresi);
                        if ("222004" == command)
                        {
                            string commandName = inputString;
                        }

                        if (baski)
                        {
                            AppendTextToInfo(text + "\t" + inputString.ToLower());
                        }

                        return inputString;
                    }
                    else
                    {
                        return "Yanıt olumsuz..";
                    }
                }
                return "okuma hatası...";
            }
            return "okuma hatası...";
        }


        /// <summary>
        /// Sends the reset request to the current SendID and reports the outcome as a list row. It
        /// returns true whenever a reply arrived.
        /// </summary>
        public bool sendCommandResetEcu(string resetCommand, string ecuName)
        {

            J2534Connection.Iso15765Recv recMessage = new J2534Connection.Iso15765Recv();
            byte[] commandArray = clsConvert.StringToByteArray(resetCommand);
            if (!SendIso15765(SendID, commandArray, TxFlag.ISO15765_FRAME_PAD))
            {
                return false;
            }
            if (!RecvCanMsg(ref recMessage))
            {
                return false;
            }

            if (recMessage.e4_Data[0] == 0x51)
            {
                AppendTextToView(ecuName, "-->", "Cihaz Resetlendi");
            }
            else
            {
                // The first reply byte is shown in hex. For example, 0x7F gives "7f", displayed as
                // "7F".
                string recm = Convert.ToString(recMessage.e4_Data[0], 16);
                AppendTextToView(ecuName, "-->", "Cihaz Resetleme işlemi başarısız....{  " + recm.ToUpper() + "  }");
            }

            Thread.Sleep(50);
            return true;
        }
        /// <summary>
        /// Sends the clear-faults request to the current SendID. The parameter only labels the
        /// result row. It returns true only on the 0x54 positive reply.
        /// </summary>
        public bool sendCommandDtcSil(string selectECU)
        {

            J2534Connection.Iso15765Recv recMessage = new J2534Connection.Iso15765Recv();
            byte[] commandArray = clsConvert.StringToByteArray("14 FF FF FF");
            // Waits beklemeSuresi (100 ms) before each clear request.
            Thread.Sleep(beklemeSuresi);
            if (!SendIso15765(SendID, commandArray, TxFlag.ISO15765_FRAME_PAD))
            {
                return false;
            }
            if (!RecvCanMsg(ref recMessage))
            {
                return false;
            }

            if (recMessage.e4_Data[0] == 0x54)
            {
                Console.WriteLine(clsConvert.byteToHexString(recMessage.e4_Data) + ecuName);
                AppendTextToView(selectECU, "\t-->\t", "Hatalar Silindi.....");
                return true;
            }
            else
            {
                string recm = clsConvert.byteToHexString(recMessage.e4_Data);
                AppendTextToView(selectECU, "\t-->\t", recm + " Hata silme işlemi başarısız..(Manuel Deneyiniz...)");
                return false;
            }
        }
        /// <summary>
        /// Closes the protocol before the tool. Any exception makes it return false.
        /// </summary>
        private bool disconnect()
        {
            try
            {
                device?.DisconnectFromProtocol();
                conState = false;
                device?.DisconnectTool();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Resets the list, tool and info text, progress and counters. setVariables below does the
        /// same, except for the tool box and progress bar.
        /// </summary>
        private bool setStartingValues()
        {
            try
            {
                listView1.Items.Clear();
                siraNo = 1;
                listRow = 1;
                txtDevice.Text = "";
                txtInfo.Text = "";
                progressBar1.Value = 0;
                print_header = false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        private void setVariables()
        {
            print_header = false;
            siraNo = 1;
            listRow = 1;
            txtInfo.Text = "";
            listView1.Items.Clear();
        }



        /// <summary>
        /// Targets address 25 and reads 22 F1 A0 silently into OrginalVIN and the red label. It
        /// leaves SendID/RecID on address 25.
        /// </summary>
        private void getVIN()
        {
            string sendId = "18DA25F1";
            string ReceiveId = "18DAF125";
            // Hex parse: "18DA25F1" becomes 0x18DA25F1.
            SendID = Convert.ToUInt32(sendId, 16);
            RecID = Convert.ToUInt32(ReceiveId, 16);
            if (OpenJ2534())
            {

            }
            if (cihazaBaglan())
            {
                sendCommand22("22 F1 A0", "OriVIN", false);
            }

        }
        /// <summary>
        /// Runs on the worker thread started by btnAutscan_Click, so every control update here goes
        /// through Invoke or the helpers.
        /// </summary>
        private void scanECU()
        {
            listRow = 1;
            this.Invoke((MethodInvoker)(() => txtInfo.Text = ""));
            this.Invoke((MethodInvoker)(() => listView1.Items.Clear()));
            print_header = false;
            // Column 1 of each row is the hex unit address used in the CAN IDs, and column 2 is
            // its display name.
            DataTable dt = db.fill_ecuTable(cgwList);
            int ecuNum = dt.Rows.Count;
            AppendTextToInfo("____________   Bulunan Cihazlar  ___________");
            try
            {
                // Fills OrginalVIN first. The loop then overwrites SendID/RecID for each unit.
                getVIN();
                for (int i = 0; i < ecuNum; i++)
                {
                    this.Invoke((MethodInvoker)(() => checkAutoScan.Checked = true));
                    // Address 25, for example, gives request ID 18DA25F1 and reply ID 18DAF125.
                    string sendId = "18DA" + dt.Rows[i][1].ToString() + "F1";
                    string ReceiveId = "18DAF1" + dt.Rows[i][1].ToString();
                    SendID = Convert.ToUInt32(sendId, 16);
                    RecID = Convert.ToUInt32(ReceiveId, 16);
                    SetText("Taranıyor ...");
                    if (cihazaBaglan())
                    {
                        Thread.Sleep(beklemeSuresi);
                        ecuName = dt.Rows[i][2].ToString();
                        // The variant read here is passed to cmdErrorList for the file lookup.
                        variant = sendCommand22("22 F1 00", "Ecu Variant", false);
                        // The lambda sees the current i because Invoke waits until the UI thread
                        // has run it.
                        this.Invoke((MethodInvoker)(() => txtInfo.Text += " " + dt.Rows[i][2].ToString() + " \t( " + dt.Rows[i][1].ToString() + " )  -->  Bağlandı.\r\n"));
                        AppendTextToView("Aktif", "", dt.Rows[i][2].ToString() + "   ( " + dt.Rows[i][1].ToString() + " )", cozumDosyasi, "Gray");
                        cmdErrorList("190209", variant, ecuName);
                        SetText("Taranıyor ...");

                    }
                    else
                    {
                        // Red unnumbered row, so units that did not answer do not use up row
                        // numbers.
                        AppendTextToView("Pasif", "", dt.Rows[i][2].ToString() + "   ( " + dt.Rows[i][1].ToString() + " )", "", "Gray", "Red");
                        this.Invoke((MethodInvoker)(() => txtInfo.Text += " " + dt.Rows[i][2].ToString() + " \t( " + dt.Rows[i][1].ToString() + " )  -->  Bağlantı yok.\r\n"));
                    }
                }
                SetText("Ready ...");
                this.Invoke((MethodInvoker)(() => progressBar1.Value = 0));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Clears faults on every listed unit. It runs on the UI thread and expects the tool
        /// already opened by a previous scan.
        /// </summary>
        private bool temizleECU()
        {
            listRow = 1;
            txtInfo.Text = "";
            listView1.Items.Clear();
            // Removes the old log file so later logs start fresh.
            if (File.Exists(clsDosya.logfilePath))
            {
                System.IO.File.Delete(clsDosya.logfilePath);
            }
            print_header = false;
            DataTable dt = db.fill_ecuTable(cgwList);
            int ecuNum = dt.Rows.Count;
            AppendTextToInfo("____________   Bulunan Cihazlar  ___________");
            AppendTextToInfo("");
            try
            {

                for (int i = 0; i < ecuNum; i++)
                {
                    string sendId = "18DA" + dt.Rows[i][1].ToString() + "F1";
                    string ReceiveId = "18DAF1" + dt.Rows[i][1].ToString();
                    SendID = Convert.ToUInt32(sendId, 16);
                    RecID = Convert.ToUInt32(ReceiveId, 16);
                    txtState.Text = "Taranıyor ...";
                    if (cihazaBaglan())
                    {
                        ecuName = dt.Rows[i][2].ToString();
                        AppendTextToInfo(ecuName + "\t-->\tBaglandı...");

                        sendCommandDtcSil(ecuName);
                    }
                    else
                    {
                        // Unlike scanECU, failed units are shown by address rather than by name.
                        AppendTextToView("Pasif", "", dt.Rows[i][1].ToString());
                        AppendTextToInfo(dt.Rows[i][1].ToString() + "\t-->\tBağlantı yok.");
                    }
                }

                txtState.Text = "Ready ...";
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Asks the unit at address 25 for the installed-unit list and binds it to the ECU combo
        /// box. Connect and scan are enabled only when that unit answers.
        /// </summary>
        private void fill_ecuComboBox()
        {
            string sendId = "18DA25F1";
            string ReceiveId = "18DAF125";
            SendID = Convert.ToUInt32(sendId, 16);
            RecID = Convert.ToUInt32(ReceiveId, 16);
            if (OpenJ2534())//First Open J2534 Device
            {
                if (cihazaBaglan())//Connect to ECU
                {
                    // The 22 20 FF reply goes through createCGWList, which fills cgwList before
                    // the table is built.
                    sendCommand22("22 20 FF", "ECU List", false);
                    cmbEcu.Items.Clear();
                    // ValueMember "ecuAdres" supplies the address that btnConnect_Click puts into
                    // the CAN IDs.
                    cmbEcu.DataSource = db.fill_ecuTable(cgwList);
                    cmbEcu.DisplayMember = "ecuName";
                    cmbEcu.ValueMember = "ecuAdres";
                    btnAutscan.Enabled = true;
                    btnConnect.Enabled = true;

                }
                else
                {
                    btnAutscan.Enabled = false;
                    btnConnect.Enabled = false;
                }

            }
            else
            {
                btnAutscan.Enabled = false;
                btnConnect.Enabled = false;
            }
        }
        /// <summary>
        /// Reads seven identifiers into the info box and fields. It returns true whatever each read
        /// returned.
        /// </summary>
        public bool ReadID()
        {
            sendCommand22("22 F1 A0", "Ori VIN.....................", true);
            sendCommand22("22 F1 90", "Curret VIN...............", true);
            sendCommand22("22 F1 16", "HW Number...........", true);
            sendCommand22("22 F1 26", "SW Number...........", true);
            sendCommand22("22 FD 48", "Software Name....", true);
            sendCommand22("22 F1 00", "ECU Variant..........", true);
            sendCommand22("22 F1 8C", "ECU Serial...............", true);
            return true;
        }

        /// <summary>
        /// Splits the reply into 6-byte records: address byte, four ASCII name bytes, then a status
        /// byte. Installed units with a name are added as "address,name" to the cgwList field.
        /// </summary>
        private List<string> createCGWList(byte[] source)
        {
            for (int i = 0; i < source.Length; i += 6)
            {
                byte[] unitRecord = byteDelimiters(source, i, 6);//parça parça bölüyor

                byte[] adr = byteDelimiters(unitRecord, 0, 1);//Gateway Diagnostic Address of Unit
                byte[] ecuName = byteDelimiters(unitRecord, 1, 4);//Name of Unit
                // Reads the status byte straight from source at i + 5, the same byte as
                // unitRecord[5]. A short trailing record yields zero-filled arrays.
                byte[] installed = byteDelimiters(source, i + 5, 1);//Unit Installed/Diagnostic Capable:,   Status( 1 installed, 0 not-installed)
                strHex = clsConvert.byteToHexString(installed);
                int[] bits = clsConvert.hexStringToBit(strHex);//array of bits, first bit (0) represents ecu installation, second bit (1) represents diagnostic capable                
                // Only records whose first bit from hexStringToBit is 1 are used.
                if (bits[0] == 1)
                {
                    string strADR = clsConvert.byteToHexString(adr).Trim();
                    string strECUName = Encoding.ASCII.GetString(ecuName).Trim();
                    if (!strECUName.Equals(""))
                    {
                        // Names that are blank or "????" are left out of the list.
                        if (strECUName != "????")
                        {
                            string cgwEcuName = strADR + "," + strECUName;

                            cgwList.Add(cgwEcuName);
                        }
                        db.fill_ecuTable(cgwList);

                    }

                }

            }
            // Returns the field itself, so entries from earlier calls stay unless
            // cmbDevices_SelectedIndexChanged cleared it.
            return cgwList;
        }

        /// <summary>
        /// Removes the first elementsToRemove bytes. For example, 5 bytes minus 3 gives the last 2.
        /// The count must not exceed the length.
        /// </summary>
        public static byte[] IlkByteSil(byte[] source, int elementsToRemove)
        {
            var result = new byte[source.Length - elementsToRemove];
            Array.Copy(source, elementsToRemove, result, 0, source.Length - elementsToRemove);
            return result;
        }
        /// <summary>
        /// Removes the last elementsToRemove bytes and returns a new array.
        /// </summary>
        public static byte[] sonByteSil(byte[] source, int elementsToRemove)
        {
            var result = new byte[source.Length - elementsToRemove];
            Array.Copy(source, 0, result, 0, source.Length - elementsToRemove);
            return result;
        }
        /// <summary>
        /// Returns an array as long as the source, with the source's last byte at index 0 and zeros
        /// after it.
        /// </summary>
        public static byte[] sonByteGetir(byte[] source)
        {
            byte[] result = new byte[source.Length];
            Array.Copy(source, source.Length - 1, result, 0, 1);
            return result;
        }

        /// <summary>
        /// Cuts the source into chunks; the last one may be shorter. For example, 10 bytes with
        /// size 4 give chunks of 4, 4 and 2. An empty source gives an empty list.
        /// </summary>
        private static List<byte[]> ArızaKoduParcala(byte[] source, int chunkSize)
        {
            List<byte[]> parcalar = new List<byte[]>();
            for (int i = 0; i < source.Length; i += chunkSize)
            {
                byte[] result = new byte[chunkSize];
                if (source.Length - i < chunkSize) { result = new byte[source.Length - i]; }
                Array.Copy(source, i, result, 0, result.Length);
                parcalar.Add(result);
            }
            return parcalar;
        }
        /// <summary>
        /// Copies leng bytes starting at startIndex. When the range does not fit, it returns leng
        /// zero bytes. For example, a 10-byte source with start 8 and length 6 gives six zeros.
        /// </summary>
        private static byte[] byteDelimiters(byte[] source, int startIndex = 0, int leng = 0)
        {
            byte[] result = new byte[leng];
            if (source.Length - startIndex < leng || startIndex >= source.Length) return result;
            Array.Copy(source, startIndex, result, 0, leng);
            return result;
        }



        /// <summary>
        /// Reuses a loaded, open tool. Otherwise it creates one from Configuration.J2534DeviceType,
        /// initialises it, and shows the battery voltage and tool name.
        /// </summary>
        private bool OpenJ2534()
        {
            if (device != null)
            {
                if (device.IsLoaded && device.IsJ2534Open)
                {
                    return true;
                }
            }

            device = DeviceFactory.CreateJ2534Device(Configuration.J2534DeviceType);
            if (device == null)
            {
                return false;
            }
            if (!InitializeCurrentDevice())
                return false;
            txtDevice.Text = "";
            // The voltage is shown only when the read succeeds; the tool name is always shown.
            var voltage = device.ReadVoltage();
            if (voltage.Status == ResponseStatus.Success)
            {
                AppendTextToDevice("Battery Voltage is: " + voltage.Value.ToString());
            }
            AppendTextToDevice("Interface: " + device.ToolName);

            return true;
        }
        /// <summary>
        /// Opens ISO 15765, sets the flow-control filter for the current IDs, then sends 3E and a
        /// 22 F1 90 read. It returns true when any reply bytes were stored, and then requests
        /// session 10 03.
        /// </summary>
        private bool cihazaBaglan()
        {
            try
            {

                if (!StartISO15765(BaudRate.ISO15765, true, 0xFF, (uint)readTimeOut))
                {
                    return false;
                }

                // The filter needs the protocol opened just above.
                if (!SetCANFilters(RecID, SendID))
                    return false;
                string sendCommand = "3E";
                J2534Connection.Iso15765Recv recMessage = new J2534Connection.Iso15765Recv();
                byte[] commandArray = clsConvert.StringToByteArray(sendCommand);
                if (!SendIso15765(SendID, commandArray, TxFlag.ISO15765_FRAME_PAD))
                {
                    return false;
                }
                // The 3E reply is not checked. Any bytes it brings still count for the null test
                // below.
                RecvCanMsg(ref recMessage);
                // The loop body runs once, since a starts at 1.
                for (byte a = 1; a > 0; a--)
                {
                    commandArray = clsConvert.StringToByteArray("22 F1 90");
                    if (!SendIso15765(SendID, commandArray, TxFlag.ISO15765_FRAME_PAD))
                    {
                        return false;
                    }
                    if (RecvCanMsg(ref recMessage))
                    {
                        if (recMessage.e4_Data != null)
                        {
                            if (recMessage.e4_Data[0] == 0x50)
                            {
                                if (recMessage.e4_Data[7] == 0x03)
                                {
                                    AppendTextToInfo("Device is in Extended Session");
                                }

                            }
                            break;
                        }
                    }


                    Thread.Sleep(50);
                }

                // No reply to either request means the unit is treated as not connected.
                if (recMessage.e4_Data == null)
                {
                    return false;
                }


                // The session request's result does not affect the return value.
                sendCommandLogin("10 03");
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }

        }
        /// <summary>
        /// Opens ISO 15765 with 29-bit IDs and applies the timeouts and padding flag. When ISO
        /// 15765 is already open, only the padding flag is updated.
        /// </summary>
        public bool StartISO15765(BaudRate baudRate, bool bPadding, byte paddingByte, uint timeout)
        {

            try
            {
                device.m_txFlag = bPadding ? TxFlag.ISO15765_FRAME_PAD : TxFlag.NONE;
                // The early return skips the timeout settings, which keep the values from the
                // first open.
                if (device.IsProtocolOpen && ProtocolID.ISO15765 == device.Protocol)
                {
                    return true;
                }

                var response = device.ConnectToProtocol(ProtocolID.ISO15765, baudRate, ConnectFlag.CAN_29BIT_ID);
                if (response.Status != ResponseStatus.Success)
                {
                    return false;
                }
                device.ReadTimeout = (int)timeout;
                device.WriteTimeout = writeTimeout;
                device.m_txFlag = bPadding ? TxFlag.ISO15765_FRAME_PAD : TxFlag.NONE;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Puts the CAN ID in front of the payload, most significant byte first. For example,
        /// 0x18DA25F1 with 22 F1 90 becomes 18 DA 25 F1 22 F1 90.
        /// </summary>
        private bool SendIso15765(uint canId, byte[] aCanMsg, TxFlag txflag = TxFlag.ISO15765_FRAME_PAD)
        {
            try
            {
                byte[] canMessage = new byte[4 + aCanMsg.Length];
                canMessage[0] = (byte)((canId >> 24) & 0xFF);
                canMessage[1] = (byte)((canId >> 16) & 0xFF);
                canMessage[2] = (byte)((canId >> 8) & 0xFF);
                canMessage[3] = (byte)((canId >> 0) & 0xFF);

                Array.Copy(aCanMsg, 0, canMessage, 4, aCanMsg.Length);

                // The receive buffer is cleared first so that a leftover reply is not read as the
                // answer to this request.
                device.ClearRxBuffer();
                // IDs above 0x7FF do not fit in 11 bits, so the 29-bit flag is added.
                if (canId > 0x7FF)
                {
                    txflag = txflag | TxFlag.CAN_29BIT_ID;
                }
                device.SendMessage(canMessage, txflag);
                
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Receives until a real reply arrives. The first four bytes are split off as the CAN ID
        /// and the rest goes into e4_Data.
        /// </summary>
        private bool RecvCanMsg(ref J2534Connection.Iso15765Recv iso15765RecvObj)
        {
            try
            {
                int numBytes = 0;
                int numMsgAttempts = 0;
                bool foundResponse = false;
                do
                {
                    Message rxMessage = device.Receive();

                    if (rxMessage != null)
                    {
                        // Messages of four bytes or fewer carry no data and are skipped without
                        // counting as an attempt.
                        numBytes = rxMessage.message.Length - 4;
                        if (numBytes > 0)
                        {
                            iso15765RecvObj.e2_CanRxId = (uint)((rxMessage.message[0] << 24) | (rxMessage.message[1] << 16) | (rxMessage.message[2] << 8) | rxMessage.message[3]);
                            iso15765RecvObj.e1_Timestamp = (uint)rxMessage.timestamp;
                            iso15765RecvObj.e3_DiagAddr = 0;

                            iso15765RecvObj.e4_Data = new byte[numBytes];
                            Array.Copy(rxMessage.message, 4, iso15765RecvObj.e4_Data, 0, numBytes);

                            // A 3-byte 7F xx 78 reply means the unit asks for more time, so the
                            // loop keeps waiting.
                            if (!(numBytes == 3 && (iso15765RecvObj.e4_Data[0] == 0x7F) && (iso15765RecvObj.e4_Data[2] == 0x78))) // Not Waiting
                            {
                                foundResponse = true;
                            }
                        }
                    }
                    else
                    {
                        // Only empty receives count. Two of them end the loop, while pending
                        // replies can keep it going.
                        numMsgAttempts++;
                    }
                } while (!foundResponse && numMsgAttempts < 2);
               
                return foundResponse;
                
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in RecvCanMsg(): " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Sends one 3E to the current SendID and ignores the outcome.
        /// </summary>
        void IsconStateOpen()
        {
            string sendCommand = "3E";
            byte[] arrCommand = clsConvert.hexStringToByte(sendCommand);
            SendIso15765(SendID, arrCommand, TxFlag.ISO15765_FRAME_PAD);
        }

        /// <summary>
        /// Replaces all filters and periodic messages with one flow-control filter: replies
        /// matching the full receive ID are accepted, and flow control is sent on the transmit ID.
        /// A transmit ID of 0 or a closed protocol returns false.
        /// </summary>
        private bool SetCANFilters(uint u32CanRxFilter, uint u32CanTxFilter = 0, bool FlowControlPadding = true)
        {
            if (!device.IsProtocolOpen)
                return false;


            try
            {
                if (u32CanTxFilter != 0)
                {
                    MessageFilter msgFilter = new MessageFilter
                    {
                        FilterType = FilterType.FLOW_CONTROL_FILTER,
                        Mask = new byte[4] { 0xFF, 0xFF, 0xFF, 0xFF },
                        Pattern = new byte[4] { (byte)((u32CanRxFilter >> 24) & 0xFF), (byte)((u32CanRxFilter >> 16) & 0xFF), (byte)((u32CanRxFilter >> 8) & 0xFF), (byte)((u32CanRxFilter >> 0) & 0xFF) },
                        FlowControl = new byte[4] { (byte)((u32CanTxFilter >> 24) & 0xFF), (byte)((u32CanTxFilter >> 16) & 0xFF), (byte)((u32CanTxFilter >> 8) & 0xFF), (byte)((u32CanTxFilter >> 0) & 0xFF) }
                    };

                    // Old filters and periodic messages are removed first so that only the current
                    // unit's replies pass.
                    device.ClearMsgFilters();
                    device.ClearPeriodicMsgs();
                    Thread.Sleep(10);

                    TxFlag FlowControlFlag = FlowControlPadding ? TxFlag.ISO15765_FRAME_PAD : TxFlag.NONE;

                    // The 29-bit flag is chosen from the receive ID in the same way SendIso15765
                    // chooses it from the send ID.
                    if (u32CanRxFilter > 0x7FF)
                    {
                        FlowControlFlag |= TxFlag.CAN_29BIT_ID;
                    }

                    msgFilter.TxFlags = FlowControlFlag;

                    device.StartMsgFilter(msgFilter);

                }
                else
                {
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }


        }

        /// <summary>
        /// Choosing a tool stores its text as the device type, clears the unit list and binding,
        /// rebuilds the list from the unit at address 25, then closes the tool.
        /// </summary>
        private void cmbDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDevices.SelectedIndex >= 0)
            {
                txtDevice.Text = "";
                txtInfo.Text = "";
                bInterfaceSelected = true;
                g_J2534Device = cmbDevices.SelectedIndex;
                Configuration.J2534DeviceType = cmbDevices.GetItemText(cmbDevices.SelectedItem);
                cgwList.Clear();
                // The binding and DataSource are cleared first, because Items.Clear throws while a
                // DataSource is set.
                cmbEcu.DataBindings.Clear();
                cmbEcu.DataSource = null;
                cmbEcu.Items.Clear();
                fill_ecuComboBox();
                // Later actions reopen the tool through OpenJ2534.
                disconnect();
            }
            else
            {
                btnConnect.Enabled = false;
            }
        }
        /// <summary>
        /// Connects to the unit chosen in the combo box, prints its identification, then lists its
        /// faults.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (cmbDevices.SelectedIndex > -1 && cmbEcu.SelectedIndex > -1)
            {
                checkAutoScan.Checked = false;
                btnAutscan.Enabled = false;
                btnerrErase.Enabled = false;
                // An ecuAdres of "25", for example, gives request ID 18DA25F1 and reply ID
                // 18DAF125.
                string sendId = "18DA" + cmbEcu.SelectedValue.ToString() + "F1";
                string ReceiveId = "18DAF1" + cmbEcu.SelectedValue.ToString();

                SendID = Convert.ToUInt32(sendId, 16);
                RecID = Convert.ToUInt32(ReceiveId, 16);
                ecuName = cmbEcu.GetItemText(cmbEcu.Items[cmbEcu.SelectedIndex]);
                // Clears the list and counters before the first read so that row and log numbering
                // start at 1.
                setStartingValues();
                if (!OpenJ2534())
                {
                    SetText("Initialization of the selected J2534 device was not successful!");
                    return;
                }
                if (cihazaBaglan())
                {
                    txtState.Text = "Cihaza bağlandı...";

                    conState = true;

                    AppendTextToInfo(" [ " + ecuName + " ]  Bilgileri");
                    AppendTextToInfo("------------------------------------------------------------------");
                    SetText("Reading Identification");
                    if (ReadID())
                    {
                        SetText("Identification reading OK.");
                    }
                    else
                    {
                        SetText("Identification reading failed.");
                    }
                    // Reset so the fault log for this unit starts a new header.
                    print_header = false;
                    cmdErrorList("190209", variant, ecuName);
                    txtState.Text = "Ready..";
                    btnerrErase.Enabled = true;
                    btnAutscan.Enabled = true;
                    progressBar1.Value = 0;
                }
                else
                {
                    txtState.Text = "Cihazla bağlantı sağlanamadı...";
                    conState = false;
                    btnConnect.Text = "Baglan";
                    btnAutscan.Enabled = false;
                    btnerrErase.Enabled = false;
                    SetText("Cihaz ile baglantı saglanamadı.");

                }

            }
            else
            {
                MessageBox.Show("Lütfen cihaz ve ECU secimi yapınız...");
            }
        }
        /// <summary>
        /// Clears faults on every unit after a scan, or on the current unit otherwise, and deletes
        /// the log file first.
        /// </summary>
        private void btnerrErase_Click(object sender, EventArgs e)
        {
            if (File.Exists(clsDosya.logfilePath))
            {
                System.IO.File.Delete(clsDosya.logfilePath);
            }
            print_header = false;
            // btnAutscan_Click sets this box and btnConnect_Click clears it, so it records which
            // kind of run came last.
            if (checkAutoScan.Checked)
            {
                temizleECU();
            }
            else
            {
                listRow = 1;
                listView1.Items.Clear();
                ecuName = cmbEcu.GetItemText(cmbEcu.Items[cmbEcu.SelectedIndex]);
                // The clear request goes to the current SendID. The combo-box name only labels the
                // result row.
                sendCommandDtcSil(ecuName);
            }


            // Erase stays disabled until the next connect or scan enables it.
            btnerrErase.Enabled = false;
        }

        /// <summary>
        /// Closes the tool when the window closes. Errors are only written to the console.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {

                device?.DisconnectTool();
                conState = false;
                txtInfo.Text = "";
                listView1.Items.Clear();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Connect is enabled only while a unit is selected. Erase and reset wait for a new
        /// connect.
        /// </summary>
        private void cmbEcu_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbEcu.SelectedIndex > -1)
            {
                btnConnect.Enabled = true;
                btnerrErase.Enabled = false;
                btnReset.Enabled = false;

            }
            else
            {
                btnConnect.Enabled = false;
                btnerrErase.Enabled = false;
                btnReset.Enabled = false;

            }

        }
        /// <summary>
        /// Sends the reset request to the current SendID, which is set by the last connect or scan
        /// rather than by the combo box here.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            txtInfo.Text = "";
            listView1.Items.Clear();
            ecuName = cmbEcu.GetItemText(cmbEcu.Items[cmbEcu.SelectedIndex]);
            sendCommandResetEcu("11 01", ecuName);
            Thread.Sleep(beklemeSuresi);
        }

        private void checkAutoScan_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Maps the worker's result to a status text: canceled, the error message, or done.
        /// </summary>
        public string backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            backgroundWorker1.CancelAsync();

            if (e.Cancelled)
                return "Canceled!";
            if (e.Error != null)
                return "Error: " + e.Error.Message;

            return "Done!";
        }

        /// <summary>
        /// Runs scanECU on the worker unless cancellation is already pending.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            if (worker.CancellationPending)
                e.Cancel = true;
            else
            {
                scanECU();
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Stretches the right-hand group and the list to the window. For a width of 1200 with
        /// groupBox1 at 395, groupBox2 becomes 785, txtInfo 755 and the progress bar 670. Column 3
        /// takes whatever width the first three columns leave.
        /// </summary>
        private void frmMain_Resize(object sender, EventArgs e)
        {
            groupBox2.Width = this.Width - groupBox1.Width - 20;
            txtInfo.Width = groupBox2.Width - 30;
            progressBar1.Width = txtInfo.Width - (btnCGWInfo.Width + 10);
            listView1.Location = new Point(4, groupBox2.Height + 40);
            listView1.Height = this.Height - groupBox2.Height - 80;
            panel1.Location = new Point(this.Width / 2 - panel1.Width / 2, this.Height / 2 - panel1.Height / 2);
            listView1.Columns[3].Width = listView1.Width - (listView1.Columns[0].Width + listView1.Columns[1].Width + listView1.Columns[2].Width);
        }

        /// <summary>
        /// Full scan: reads the original VIN, makes sure the tool is open, then runs scanECU on a
        /// pool thread. Await brings control back to the UI thread before the buttons are enabled
        /// again.
        /// </summary>
        private async void btnAutscan_Click(object sender, EventArgs e)
        {
            // Because the box is set here, the check below depends only on a tool being selected.
            checkAutoScan.Checked = true;
            btnConnect.Enabled = false;
            btnerrErase.Enabled = false;
            if (checkAutoScan.Checked && cmbDevices.SelectedIndex > -1)
            {
                // Runs on the UI thread before the worker starts, and leaves the IDs on address
                // 25.
                getVIN();
                if (!OpenJ2534())
                {
                    SetText("Initialization of the selected J2534 device was not successful!");
                    return;
                }
                await Task.Run(() =>
                {
                    scanECU();
                });
                btnerrErase.Enabled = true;
            }
            else { Console.WriteLine("Cihaz Secili veya yuklu degil.."); }
            btnerrErase.Enabled = true;
            btnConnect.Enabled = true;
        }

        /// <summary>
        /// Shows the clicked row's code and description in the detail panel. The solution line is
        /// always the fixed "no suggestion" text.
        /// </summary>
        private void listView1_Click(object sender, EventArgs e)
        {
            txtInfo.Text = "";
            ListView.SelectedIndexCollection selectedIndices = listView1.SelectedIndices;
            foreach (int index in selectedIndices)
            {
                txtSolver.Text = "";
                AppendTextToSolver("  Hata Kodu      :  " + listView1.Items[index].SubItems[2].Text + "\r\n");
                AppendTextToSolver("  Acıklaması     :  ");
                AppendTextToSolver("  " + listView1.Items[index].SubItems[3].Text + "\r\n");
                AppendTextToSolver("  Cozum Onerisi  :  ");
                strDesc = "Cözüm önerisi yok..";
                AppendTextToSolver("  " + strDesc);
                panel1.Visible = true;
            }
        }

        private void lblClse_Click(object sender, EventArgs e)
        {
            panel1.Visible = false;
        }

        /// <summary>
        /// Double-clicking the logo closes the tool and clears the screen.
        /// </summary>
        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            device?.DisconnectTool();
            setStartingValues();
        }

        /// <summary>
        /// Reads 22 F1 59 from the current SendID. The info box shows the value or the error text.
        /// </summary>
        private void btnCGWInfo_Click(object sender, EventArgs e)
        {
            txtInfo.Text = "";
            txtInfo.Text = sendCommand22("22 F1 59", "cgw Model No", false);

        }
        /// <summary>
        /// When no device type is stored, shows the first tool in the combo box as its text.
        /// </summary>
        private void selectDevice()
        {
            if (cmbDevices.Items.Count > 0)
            {
                if (Configuration.J2534DeviceType.Length > 0)
                {

                }
                else
                {
                    cmbDevices.SelectedText = cmbDevices.GetItemText(cmbDevices.Items[0]);
                    cmbDevices.Text = cmbDevices.GetItemText(cmbDevices.Items[0]);

                }
            }
        }

        /// <summary>
        /// Fills the tool list with every J2534 driver found. Each entry's text later becomes
        /// Configuration.J2534DeviceType.
        /// </summary>
        private void fill_deviceComboBox()
        {
            try
            {
                // The loop variable hides the device field, so the field is not changed here.
                foreach (J2534Device device in J2534DeviceFinder.FindInstalledJ2534DLLs())
                {
                    cmbDevices.Items.Add(device);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Cihaz baglanti hatasi");
            }
        }
    }
}
