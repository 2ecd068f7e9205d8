/*
 * Tests the scanner client against state that outlives each test: ScannerDictionary, loaded from
 * FactoryDsmode or the ReaderList fake, and the reader folders on disk. Forms are opened and read
 * through the Screen helpers. Test parallelization is switched off for the assembly, so these
 * tests run one at a time.
 */
using dradavo.Desktop.FingerScanner;
using dradavo.Desktop.FingerScanner.BLL.Scanners;
using dradavo.Desktop.FingerScanner.Configuration.Interface;
using dradavo.Desktop.FingerScanner.Configuration.Server;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using Paths = dradavo.Desktop.FingerScanner.Configuration.Paths;

namespace Tests
{
    public class ClientModeTests
    {
        /// <summary>
        /// Feeds ScannerDictionary.Load a fixed list: GetAllReaders parses the given XML and
        /// returns its /ScannerList/Scanner elements, ignoring sortbyConfig, and the other two
        /// members do nothing.
        /// </summary>
        class ReaderList : IDsmode
        {
            private string xml;
            public ReaderList(string xml) { this.xml = xml; }
            public void SetDsmode(Panel panelTop, Panel panelLeft, Panel panelContent1, Panel panelContent2, Panel panelContent3, Label lblDsmode) { }
            public void UpdateReaderConfig(dradavo.Desktop.FingerScanner.BLL.Abstract.Scanner scanner) { }
            public XmlNodeList GetAllReaders(bool sortbyConfig)
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(xml);
                return document.SelectNodes("/ScannerList/Scanner");
            }
        }

        [Fact]
        public void ClientModeListsTheReadersOfScannersConfigAndChoosesTheOnlyOne()
        {
            // With this test configuration the load is expected to give exactly one reader, id
            // "1".
            ScannerDictionary.Load(FactoryDsmode.GetInstace(), false);
            using (frmClearTemplates form = new frmClearTemplates())
            {
                form.Show();
                // Screen.Get reads the form's private field by that name, so renaming "combo" or
                // "gbClient" breaks the test.
                ComboBox combo = Screen.Get<ComboBox>(form, "combo");
                Assert.Equal(new object[] { "1" }, combo.Items.Cast<object>());
                Assert.Equal("1", combo.Text);
                Assert.True(Screen.Get<GroupBox>(form, "gbClient").Visible);
            }
        }

        [Fact]
        public void ClearEmptiesTheMockReaderAndItsExportFolder()
        {
            ScannerDictionary.Load(FactoryDsmode.GetInstace(), false);
            // Folders.Write appends ".pklite" to each name: three template files for reader 1 and
            // one in its export folder.
            Folders.Write(Paths.Reader("1"), "7_1", "7_2", "9_1");
            Folders.Write(Paths.Export("1"), "7_1");
            using (frmClearTemplates form = new frmClearTemplates())
            {
                form.Show();
                // Screen.Messages closes and records each message box opened during the click, so
                // this expects exactly one box with this text.
                Assert.Equal(new[] { "Clear from reader and export folder is complete" }, Screen.Messages(Screen.Get<Button>(form, "btnClearFp").PerformClick));
            }
            Assert.Empty(Directory.GetFiles(Paths.Reader("1")));
            Assert.Empty(Directory.GetFiles(Paths.Export("1")));
        }

        [Fact]
        public void ReaderElementSetsTheScannerAndItsTaMode()
        {
            ScannerObject reader = frmEnrollUser.LoadScanner("<Scanner><ScannerID>12</ScannerID><ScannerType>MA5G</ScannerType><IpAddress>127.0.0.1</IpAddress><Port>11020</Port><EnableTAFKeys>On</EnableTAFKeys><Other>x</Other><ReaderConfigUpdateIntervalInHours>6</ReaderConfigUpdateIntervalInHours></Scanner>");
            Assert.Equal(12, reader.ScannerIDInteger);
            Assert.Equal(new[] { "12", "MA5G", "127.0.0.1", "11020" }, new[] { reader.ScannerIDString, reader.ScannerModel, reader.IpAddress, reader.Port });
            Assert.Equal(6, reader.ReaderConfigUpdateInterval);
            // EnableTAFKeys "On" gives 1, and the asserts below expect "OFF" to give 0 and "auto"
            // to give -1.
            Assert.Equal(1, reader.TaModeInt);
            reader.TaModeString = "OFF";
            Assert.Equal(0, reader.TaModeInt);
            reader.TaModeString = "auto";
            Assert.Equal(-1, reader.TaModeInt);
        }

        [Fact]
        public void LoadStopsAtTheFirstBadReaderAndKeepsTheOnesBefore()
        {
            // Reader 22 lacks EnableTAFKeys, so the load is expected to stop there: 21 is kept and
            // 23 is never read.
            ScannerDictionary.Load(new ReaderList("<ScannerList>"
                + "<Scanner><ScannerID>21</ScannerID><ScannerType>Mock</ScannerType><EnableTAFKeys>on</EnableTAFKeys></Scanner>"
                + "<Scanner><ScannerID>22</ScannerID><ScannerType>Mock</ScannerType></Scanner>"
                + "<Scanner><ScannerID>23</ScannerID><ScannerType>Mock</ScannerType><EnableTAFKeys>on</EnableTAFKeys></Scanner>"
                + "</ScannerList>"), false);
            Assert.Equal(new[] { "21" }, ScannerDictionary.Get().Keys);
            Assert.IsType<ScannerMock>(ScannerDictionary.Get()["21"]);
            Assert.True(Directory.Exists(Paths.Reader("21")));
        }

        [Fact]
        public void EachModelGetsItsScanner()
        {
            Assert.IsType<ScannerMock>(Factory.GetScannerInstance("Mock"));
            Assert.IsType<Scanner4G>(Factory.GetScannerInstance("M4G"));
            Assert.IsType<Scanner5G>(Factory.GetScannerInstance("MA5G"));
        }

        [Fact]
        public void MockReaderListsTheTemplateFilesOfItsReaderFolder()
        {
            // Only ScannerIDString is set, because the mock is expected to find its folder through
            // the reader id.
            ScannerMock mock = new ScannerMock { currentReader = new ScannerObject { ScannerIDString = "31" } };
            Folders.Write(Paths.Reader("31"), "7_1", "7_2", "7_3", "9_1", "notes");
            // Five files are written, notes.pklite among them; the expected 4 counts only the
            // id_finger names, with id 7 counted once per file.
            Assert.Equal(4, mock.GetTemplateIdListFromReader().Count);
        }
    }
}
