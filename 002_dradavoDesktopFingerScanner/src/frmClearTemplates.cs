/*
 * Clears fingerprint templates on one scanner, with the layout and workflow picked on load by
 * AppConfig.IsDsServerMode. In server mode the user types a reader id, and Retrieve fetches a
 * ReaderUnit through PPCommands, loads its scanner configuration, builds a Scanner from the
 * factory and fills the name, IP and port boxes; Ping then opens that scanner's connection. In
 * client mode the combo lists the keys of ScannerDictionary, and choosing one picks the scanner.
 * The selectedScanner field is the state every handler shares, so Clear and Ping act on whatever
 * the last load, selection or retrieval put there.
 */
using dradavo.Desktop.FingerScanner.BLL.Abstract;
using dradavo.Desktop.FingerScanner.BLL.General;
using Writelog = dradavo.Desktop.FingerScanner.BLL.General.Writelog;
using dradavo.Desktop.FingerScanner.BLL.PushPull;
using dradavo.Desktop.FingerScanner.BLL.PushPull.PushPullMain;
using dradavo.Desktop.FingerScanner.BLL.Scanners;
using dradavo.Desktop.FingerScanner.Configuration;
using dradavo.Desktop.FingerScanner.ErrorProvide;
using dradavo.Desktop.FingerScanner.PPService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace dradavo.Desktop.FingerScanner
{
    public partial class frmClearTemplates : Form
    {
        /// <summary>
        /// Set on load when exactly one scanner exists, on combo selection, or by SetReaderData in
        /// server mode; it is null until one of these runs.
        /// </summary>
        Scanner selectedScanner;

        public frmClearTemplates()
        {
            InitializeComponent();
        }

        private void btnClearFp_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ITemplateManager tMan = new TemplateManager(selectedScanner);
                tMan.ClearReaderExportTemplates();
            }
            catch (Exception ex)
            {
                // Failures from building the manager or clearing are only logged, so the user sees
                // no message when clearing fails.
                Writelog.Log.add_log_basic("[ClearFP]", ex);
            }
            finally
            {
                // Runs on success and on failure, so the wait cursor never stays on after an
                // exception.
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnClose_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        private void frmClearTemplates_Load(object sender, EventArgs e)
        {
            if (AppConfig.IsDsServerMode)
            {
                gbServer.Visible = true;
                gbClient.Visible = false;
            }
            else
            {
                gbClient.Visible = true;
                gbServer.Visible = false;
                // The server group is hidden here, so the form is shortened to fit just the client
                // group and the button row.
                this.Height = 150;
                try
                {
                    foreach (KeyValuePair<string, Scanner> kp in ScannerDictionary.Get())
                    {
                        combo.Items.Add(kp.Key);
                    }
                }
                catch (Exception te)
                {
                    Writelog.Log.add_log(string.Format("Error: {0}", te.ToString()));
                }

                // Only a single scanner is selected automatically, and this loop then runs once;
                // with two or more the user must pick one from the combo.
                if (ScannerDictionary.Get().Count == 1)
                {
                    foreach (KeyValuePair<string, Scanner> kp in ScannerDictionary.Get())
                    {
                        combo.Text = kp.Key;
                        selectedScanner = kp.Value;
                    }
                }
            }
        }

        private void combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo items are the dictionary's keys, so a chosen item looks up its own
            // scanner.
            selectedScanner = ScannerDictionary.Get()[combo.Text];
        }

        private void btnPing_Click(object sender, EventArgs e)
        {

            // The || short-circuits, so when the IP box is blank the port box is not checked or
            // marked.
            if (!ValidateTextInput(tbIp) || !ValidateTextInput(tbPort))
            {
                MessageBox.Show("Enter valid ip address and port number.");
                return;
            }

            try
            {
                // The connection uses the settings in the scanner's currentReader, not the text in
                // the boxes. Any exception is reported the same way as a dead connection.
                selectedScanner.OpenConnection();

                if (selectedScanner.currentReader.IsConnectionLive)
                {
                    MessageBox.Show("Ping success.");
                }
                else
                {
                    MessageBox.Show("Ping failed.");
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Ping failed.");
            }
        }

        private void btnRetrieve_Click(object sender, EventArgs e)
        {
            // Only emptiness is checked here; text such as "abc" fails later in Convert.ToInt32,
            // GetReaderData logs it and returns null, and SetData disables the ping panel.
            if (string.IsNullOrEmpty(tbScannerID.Text))
            {
                MessageBox.Show("Reader id empty.");
                return;
            }
            SetData();
        }

        private void ClearControls()
        {
            tbReaderName.Text = "";
            tbIp.Text = "";
            tbPort.Text = "";
        }

        private void SetReaderData(ReaderUnit reader)
        {
            if (reader == null)
            {
                // On a missing record the boxes stay as ClearControls left them.
                string s = string.Format("Reader {0} record not found in wms.", tbScannerID.Text);
                Writelog.Log.add_log(s);
                MessageBox.Show(s);
                return;
            }
            else
            {
                Writelog.Log.add_log(string.Format("Reader {0} record retrieved.", tbScannerID.Text));
            }


            tbReaderName.Text = reader.UnitID;

            if (!AppConfig.IsDsServerMode)
            {
                tbIp.Text = selectedScanner.currentReader.IpAddress;
                tbPort.Text = selectedScanner.currentReader.Port;
            }
            else
            {
                ScannerObject sc = null;
                try
                {
                    // Loading and construction share one try, so any exception leaves sc null, and
                    // the check below then shows the server error message.
                    sc = frmEnrollUser.LoadScanner(reader.ScannerConfig);
                    if (AppConfig.IsDsServerMode)
                    {
                        selectedScanner = Factory.GetScannerInstance(sc.ScannerModel);
                        selectedScanner.currentReader = sc;
                    }
                }
                catch (Exception)
                {
                    sc = null;
                }
                if (sc != null)
                {
                    // The boxes are filled only when both IP and port are present.
                    if (!string.IsNullOrEmpty(sc.IpAddress) && !string.IsNullOrEmpty(sc.Port))
                    {
                        tbIp.Text = sc.IpAddress;
                        tbPort.Text = sc.Port;
                    }
                    else
                    {
                        MessageBox.Show("Ip Address and port number are missing parameters.");
                    }
                }
                else
                {
                    MessageBox.Show("Error loading scanner configuration from server.");
                }
            }
        }

        private ReaderUnit GetReaderData()
        {
            PPCommands commands = new PPCommands();
            ReaderUnit ru = null;
            try
            {
                // Outside server mode readerID stays null, and Convert.ToInt32 turns null into 0,
                // so the server is asked for reader 0.
                string readerID = null;
                if (AppConfig.IsDsServerMode)
                {
                    readerID = tbScannerID.Text;
                }
                ru = commands.GetReaderUnitFromServer(Convert.ToInt32(readerID));
            }
            catch (Exception exp)
            {
                Writelog.Log.add_log_basic("Error occured while retrieving reader infor from server.", exp);
            }
            return ru;
        }

        private void SetData()
        {
            // Clearing first means a failed retrieval never leaves a previous reader's values in
            // the boxes.
            ClearControls();
            ReaderUnit ru = GetReaderData();
            SetReaderData(ru);

            // The panel depends only on whether a ReaderUnit came back, so it is enabled even when
            // that reader's scanner configuration failed to load.
            if (ru == null)
            {
                SetControls(false);
            }
            else
            {
                SetControls(true);
            }
        }

        private void SetControls(bool enable)
        {
            if (enable)
            {
                pnlPing.Enabled = true;
            }
            else
            {
                pnlPing.Enabled = false;
            }
        }

        private bool ValidateTextInput(TextBox clickedTextbox)
        {
            ErrorControl error = new dradavo.Desktop.FingerScanner.ErrorProvide.ErrorControl();

            // A disabled box passes even when it is empty.
            if (string.IsNullOrEmpty(clickedTextbox.Text.Trim()) && clickedTextbox.Enabled)
            {
                error.DisplayError("Enter text in the field.", clickedTextbox, ControlType.TextBox, this.error);
                return false;
            }

            // Clear removes every error on the form's provider, so a valid box also wipes a mark
            // left on another box.
            this.error.Clear();
            return true;
        }
    }
}
