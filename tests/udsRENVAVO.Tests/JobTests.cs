/*
 * Drives the real frmMain through its private controls to check each user-facing job end to end
 * against the J2534 simulator. xUnit builds a new JobTests per test, so each test gets a fresh
 * form. The constructor points the form's working folder at the test output, shows the form and
 * pumps its messages, and Dispose closes it again. Helpers reach private fields and protected On*
 * methods by reflection and run Application.DoEvents after each action so handlers finish before
 * asserting. AutoScan is the one job that runs off the UI thread, so its helper polls until the
 * scan re-enables btnConnect.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using J2534;
using Xunit;

namespace udsRENVAVO.Tests
{
    // The program's jobs, driven through frmMain as Program opens it, on the default simulated truck.
    public class JobTests : IDisposable
    {
        /// <summary>
        /// NonPublic with Instance matches both the form's private control fields and Control's
        /// protected On* methods used by Raise.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly frmMain form = new frmMain();

        /// <summary>
        /// The override is set before Show so the form uses the test output folder from the start.
        /// </summary>
        public JobTests()
        {
            // Under the test host Application.ExecutablePath is not the output folder.
            typeof(frmMain).GetField("workingDirectory", Private).SetValue(form, AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
            form.Show();
            // Processes the messages queued by Show, so the form's start-up handlers have run
            // before a test reads any control.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Closing matters beyond cleanup: the logo test shows that closing the form also
            // closes the J2534 device.
            form.Close();
            form.Dispose();
        }

        private T Get<T>(string name)
        {
            // GetField returns null for a misspelt name, so a typo shows up as a
            // NullReferenceException, and a wrong T as an InvalidCastException.
            return (T)typeof(frmMain).GetField(name, Private).GetValue(form);
        }

        private static void Raise(Control control, string onEvent)
        {
            // Calling the protected handler raises the event as a user action would, which also
            // covers Labels and PictureBoxes that have no PerformClick.
            typeof(Control).GetMethod(onEvent, Private).Invoke(control, new object[] { EventArgs.Empty });
        }

        private void ChooseInterface()
        {
            // Index 0 is the only listed interface, "J2534 Simulator", as the start test checks;
            // selecting it runs the form's selection handler.
            Get<ComboBox>("cmbDevices").SelectedIndex = 0;
            Application.DoEvents();
        }

        private void Click(string button)
        {
            Get<Button>(button).PerformClick();
            Application.DoEvents();
        }

        private string[][] Rows()
        {
            // Each row becomes the texts of its subitems in column order; tests read columns 1 to
            // 3.
            return Get<ListView>("listView1").Items.Cast<ListViewItem>()
                .Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
        }

        private void AutoScan()
        {
            // frmMain turns this check off; with it on, a control touched from the scan's worker thread throws.
            Control.CheckForIllegalCrossThreadCalls = true;
            // The scan is done once btnConnect is enabled again; DoEvents keeps the UI thread free
            // to run whatever the worker hands back to it.
            Click("btnAutscan");
            Stopwatch watch = Stopwatch.StartNew();
            while (!Get<Button>("btnConnect").Enabled && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Application.DoEvents();
            }
            // After 60 seconds the loop gives up, and this assert reports the scan as unfinished.
            Assert.True(Get<Button>("btnConnect").Enabled, "the auto scan did not finish");
        }

        [Fact]
        public void Start_OpensTheWindowWithTheInterfaceList()
        {
            Assert.Equal("MBTruck PelteZa  Version :2.1.0.1", form.Text);
            Assert.Equal(new[] { "J2534 Simulator" }, Get<ComboBox>("cmbDevices").Items.Cast<object>().Select(d => d.ToString()));
            Assert.Equal("Ready...", Get<TextBox>("txtState").Text);
        }

        [Fact]
        public void ChoosingTheInterface_ListsTheInstalledEcusOfTheGateway()
        {
            ChooseInterface();

            // The combo is bound to DataRowViews, so names come from the ecuName column, and
            // SelectedValue is the value member of the first row, BS.
            Assert.Equal(new[] { "BS", "CPC", "TCM", "ACM" }, Get<ComboBox>("cmbEcu").Items.Cast<DataRowView>().Select(r => r["ecuName"].ToString()));
            Assert.Equal("3D", Get<ComboBox>("cmbEcu").SelectedValue);
            // The number is turned into text with the current culture, so under a culture with a
            // decimal comma this expects "24,5".
            Assert.Contains("Battery Voltage is: " + 24.5, Get<TextBox>("txtDevice").Text);
            Assert.Contains("Interface: J2534 Simulator", Get<TextBox>("txtDevice").Text);
        }

        [Fact]
        public void Connect_ReadsIdentificationAndDescribedCodesAndLogsThem()
        {
            // Removing the log first lets the header and code lines below be counted for this
            // connect alone.
            File.Delete(clsDosya.logfilePath);
            ChooseInterface();
            Click("btnConnect");

            string info = Get<TextBox>("txtInfo").Text;
            foreach (string value in new[] { "wdb9634321l123456", "wdb9634321l654321", "a0004460145", "a0004482201", "bs_mr_e4", "0a12", "00123456" })
            {
                Assert.Contains(value, info);
            }
            Assert.Equal("WDB9634321L123456", Get<Label>("lblOriVIN").Text);
            Assert.Equal(new[] { "5E1A00|Sol ön tekerlek devir sensörü: kısa devre", "5E2B00|Sağ ön tekerlek devir sensörü: kopukluk" },
                Rows().Select(r => r[2] + "|" + r[3]));
            string[] log = File.ReadAllLines(clsDosya.logfilePath);
            Assert.Single(log, l => l.StartsWith("Sıra"));
            Assert.Equal(2, log.Count(l => l.Contains("5E1A00") || l.Contains("5E2B00")));
        }

        [Fact]
        public void AutoScan_ListsEachEcuActiveWithItsCodesOrPassive()
        {
            ChooseInterface();
            AutoScan();

            string[][] rows = Rows();
            // The final row is ACM, the only Pasif ECU; rows 5 and 7 hold the missing-description
            // and missing-file messages.
            Assert.Equal(new[] { "Aktif", "9", "8", "Aktif", "9", "9", "Aktif", "9", "Pasif" }, rows.Select(r => r[1]));
            Assert.Equal("hata kodu tanımı bulunamadı...", rows[5][3]);
            Assert.Equal("hata dosyası bulunamadı...", rows[7][3]);
            Assert.Equal("ACM   ( 20 )", rows[8][3]);
            Assert.Equal(System.Drawing.Color.Red, Get<ListView>("listView1").Items[8].ForeColor);
            Assert.Contains("ACM \t( 20 )  -->  Bağlantı yok.", Get<TextBox>("txtInfo").Text);
            Assert.Equal("WDB9634321L123456", Get<Label>("lblOriVIN").Text);
        }

        [Fact]
        public void Erase_ClearsTheChosenEcuAndDeletesTheLog()
        {
            ChooseInterface();
            Click("btnConnect");
            Click("btnerrErase");

            // After erasing, the list holds one row for the erased ECU instead of its codes.
            Assert.Equal(new[] { "BS|Hatalar Silindi....." }, Rows().Select(r => r[1] + "|" + r[3]));
            Assert.False(File.Exists(clsDosya.logfilePath));
            Click("btnConnect");
            // A second connect finds no codes, showing that the erase reached the ECU.
            Assert.Empty(Rows());
        }

        [Fact]
        public void Erase_AfterAnAutoScan_ClearsEveryEcuOfTheList()
        {
            ChooseInterface();
            AutoScan();
            Click("btnerrErase");

            // The passive ACM is not erased; its row keeps Pasif with its 20.
            Assert.Equal(new[] { "BS|Hatalar Silindi.....", "CPC|Hatalar Silindi.....", "TCM|Hatalar Silindi.....", "Pasif|20" },
                Rows().Select(r => r[1] + "|" + r[3]));
        }

        [Fact]
        public void ClickOnACode_ShowsItsDetailsUntilClosed()
        {
            ChooseInterface();
            Click("btnConnect");
            // Row 1 is the second code, 5E2B00, whose details the panel must show.
            Get<ListView>("listView1").Items[1].Selected = true;
            Raise(Get<ListView>("listView1"), "OnClick");

            Assert.True(Get<Panel>("panel1").Visible);
            Assert.Contains("5E2B00", Get<TextBox>("txtSolver").Text);
            Assert.Contains("Sağ ön tekerlek devir sensörü: kopukluk", Get<TextBox>("txtSolver").Text);
            Raise(Get<Label>("lblClse"), "OnClick");
            Assert.False(Get<Panel>("panel1").Visible);
        }

        [Fact]
        public void EcuReset_ResetsTheChosenEcu()
        {
            ChooseInterface();
            Click("btnConnect");
            Raise(Get<Button>("btnReset"), "OnClick");

            Assert.Equal(new[] { "BS|Cihaz Resetlendi" }, Rows().Select(r => r[1] + "|" + r[3]));
        }

        [Fact]
        public void CgwInfo_ReadsTheModelNumberIntoTheInfoBox()
        {
            ChooseInterface();
            Click("btnConnect");
            Raise(Get<Button>("btnCGWInfo"), "OnClick");

            Assert.Equal("A0004461402", Get<TextBox>("txtInfo").Text);
        }

        [Fact]
        public void DoubleClickOnTheLogo_AndClosing_Disconnect()
        {
            // A double click before any connection must not throw.
            Raise(Get<PictureBox>("pictureBox1"), "OnDoubleClick");
            ChooseInterface();
            Click("btnConnect");
            Raise(Get<PictureBox>("pictureBox1"), "OnDoubleClick");

            Assert.False(form.device.IsJ2534Open);
            Assert.Empty(Rows());
            Assert.Equal("", Get<TextBox>("txtInfo").Text);
            Click("btnConnect");
            // The device is kept so its state can still be checked after the form is gone.
            J2534Device device = form.device;
            form.Close();
            Assert.False(device.IsJ2534Open);
        }

        [Fact]
        public void SendCommand2220_WritesDids2000To2004ToTheInfoBox()
        {
            ChooseInterface();
            Click("btnConnect");
            // Each call sends a 22 20 xx read for DID 20xx and returns the value as text.
            string[] values = new[] { "00", "01", "02", "03", "04" }.Select(did => form.sendCommand2220("22 20 " + did, "20" + did, true)).ToArray();

            Assert.Equal(new[] { "1200", "0850", "0043", "0001", "0125" }, values);
            // Each read also adds a DID, tab, value line to the info box.
            Assert.Contains("2004\t0125", Get<TextBox>("txtInfo").Text);
        }
    }
}
