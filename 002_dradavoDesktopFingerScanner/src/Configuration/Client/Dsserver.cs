/*
 * Server-mode version of IDsmode. It hides the left panel and builds the reader list from the
 * strings that PPCommands returns, wrapping them in a ScannerList root. The result answers the
 * same /ScannerList/Scanner query as client mode. UpdateReaderConfig pushes settings to a reader
 * only when no config date is recorded or enough hours have passed, then reports the application
 * version to the server.
 */
using dradavo.Desktop.FingerScanner.BLL.Abstract;
using dradavo.Desktop.FingerScanner.BLL.General;
using dradavo.Desktop.FingerScanner.BLL.General.Writelog;
using dradavo.Desktop.FingerScanner.BLL.PushPull;
using dradavo.Desktop.FingerScanner.Configuration.Interface;
using dradavo.Desktop.FingerScanner.Configuration.Server;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace dradavo.Desktop.FingerScanner.Configuration.Client
{
    public class Dsserver : IDsmode
    {
        /// <summary>
        /// Only the label and the left panel change here. The other panels keep whatever visibility
        /// they already had.
        /// </summary>
        public void SetDsmode(Panel panelTop, Panel panelLeft, Panel panelContent1, Panel panelContent2, Panel panelContent3, Label lblDsmode)
        {
            lblDsmode.Text = "Server Mode";
            panelLeft.Hide();

        }


        public XmlNodeList GetAllReaders(bool sortByConfig)
        {
            List<String> myReaderList = new List<String>();
            System.Text.StringBuilder xscannerlist = new System.Text.StringBuilder();
            XmlDocument xDocServerCache = new XmlDocument();
            PPCommands PPcom = new PPCommands();

            try
            {

                if (sortByConfig)
                {
                    myReaderList = PPcom.GetReaderList(1); //sort by reader config
                }
                else
                {
                    myReaderList = PPcom.GetReaderList(0); //sort by reader name
                }

                // Each returned string is appended as it is, as an XML fragment, so each one must
                // be well-formed markup. Two strings of the form <Scanner>…</Scanner> give a
                // document with two Scanner nodes. A malformed string makes LoadXml throw.
                xscannerlist.Append("<ScannerList>");

                Log.add_log("Server reader list=" + myReaderList.Count.ToString());

                int ds = 0;

                foreach (string str in myReaderList)
                {
                    xscannerlist.Append(str);
                    ds++;

                }


                Log.add_log("Ds list=" + ds.ToString());


                xscannerlist.Append("</ScannerList>");

                xDocServerCache.LoadXml(xscannerlist.ToString());
            }
            catch (Exception ex)
            {
                Log.add_log(ex.ToString());
                // The exception is logged and then rethrown, so the caller still sees the failure
                // and no node list is returned.
                throw ex;
            }
            finally
            {
                PPcom = null;
            }

            XmlNodeList nodelistServerCache = xDocServerCache.SelectNodes(@"/ScannerList/Scanner");
            return nodelistServerCache;
        }


        public void UpdateReaderConfig(Scanner scanner)
        {
            PPCommands PPcom = null;
            try
            {

                PPcom = new PPCommands();
                // A null date means the reader has never been configured, so the else branch
                // updates it right away.
                DateTime? lastConfigdate = PPcom.GetReaderLastconfigdate(scanner.currentReader.ScannerIDInteger);
                DateTime CurDate = DateTime.Now;

                if (lastConfigdate != null)
                {
                    // For example, with a last config at 10:00 and now 16:00, hours is 6. An
                    // interval of 6 runs the update because the test is >=. An interval of 8 skips
                    // it.
                    double hours = CurDate.Subtract(Convert.ToDateTime(lastConfigdate)).TotalHours;
                    if (hours >= scanner.currentReader.ReaderConfigUpdateInterval)
                    {
                        UpdateReaderConfigs.TryUpdate(scanner, PPcom);
                        // TryUpdate catches its own exceptions, so the version is reported whether
                        // or not the reader configuration succeeded.
                        PPcom.UpdateDsVersionOnServer(scanner.currentReader.ScannerIDInteger, AppConfig.ApplicationVersion);
                    }

                }
                else
                {
                    UpdateReaderConfigs.TryUpdate(scanner, PPcom);
                    PPcom.UpdateDsVersionOnServer(scanner.currentReader.ScannerIDInteger, AppConfig.ApplicationVersion);
                }
            }
            catch (Exception ex)
            {
                // Errors from the date lookup or the version report are logged and not rethrown,
                // so the caller carries on.
                Log.add_log(ex.ToString());
            }
            finally
            {
                PPcom = null;
            }
        }
    }
}
