/*
 * Tests the branevan library: Config properties read after Settings.Set changes appSettings for
 * the run, and IObject driven through a small subclass. Changed settings stay in place for later
 * tests, which is why the culture test restores en-GB.
 */
using branevan;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using Xunit;

namespace Tests
{
    public class ConfigTests
    {
        [Fact]
        public void LabelsFollowTheCultureAndAMissingCultureTakesTheNonUsForm()
        {
            try
            {
                Settings.Set("branevan.Culture", "en-US");
                Assert.Equal(new[] { "Organization", "State", "Zip Code", "CellPhone" }, new[] { Config.OrganizationLabelDisplay, Config.StateLabelDisplay, Config.ZipLabelDisplay, Config.PhoneMobileLabelDisplay });
                Settings.Set("branevan.Culture", "en-GB");
                Assert.Equal(new[] { "Organisation", "County", "Postal Code", "Mobile" }, new[] { Config.OrganizationLabelDisplay, Config.StateLabelDisplay, Config.ZipLabelDisplay, Config.PhoneMobileLabelDisplay });
                // With no culture set, CultureID falls back to "en-US", yet the labels take the
                // non-US forms, except for the mobile label.
                Settings.Set("branevan.Culture", null);
                Assert.Equal("en-US", Config.CultureID);
                Assert.Equal(new[] { "Organisation", "State/Province", "CellPhone" }, new[] { Config.OrganizationLabelDisplay, Config.StateLabelDisplay, Config.PhoneMobileLabelDisplay });
            }
            finally
            {
                // Runs even if an assert fails, so later tests still see en-GB.
                Settings.Set("branevan.Culture", "en-GB");
            }
        }

        [Fact]
        public void FlagIsFalseWhenMissingOrMalformed()
        {
            Settings.Set("branevan.Error.Log", null);
            Assert.False(Config.ErrorLog);
            // "yes" leaves the flag false; only "TRUE" turns it on.
            Settings.Set("branevan.Error.Log", "yes");
            Assert.False(Config.ErrorLog);
            Settings.Set("branevan.Error.Log", "TRUE");
            Assert.True(Config.ErrorLog);
        }

        [Fact]
        public void NumbersFallBackToTheirDefaults()
        {
            Settings.Set("branevan.Cache.Duration", null);
            Assert.Equal(60, Config.CacheDuration);
            // An empty value gives the same default of 60 as a missing key.
            Settings.Set("branevan.Cache.Duration", "");
            Assert.Equal(60, Config.CacheDuration);
            Settings.Set("branevan.Cache.Duration", "15");
            Assert.Equal(15, Config.CacheDuration);
            Settings.Set("branevan.ReviewRelatedOrdersPeriod", null);
            Assert.Equal(2, Config.ReviewRelatedOrdersPeriod);
            // A value that is not a number gives 0.
            Settings.Set("branevan.Password.ExpiryPeriod", "soon");
            Assert.Equal(0, Config.PasswordExpiryPeriod);
        }
    }

    public class IObjectTests
    {
        /// <summary>
        /// Insert and Update record their names so the test can see which one Save picked. Insert
        /// also sets _Identity to 5.
        /// </summary>
        class Row : IObject
        {
            public List<string> Calls = new List<string>();
            public override SqlInt32 Insert() { Calls.Add("Insert"); _Identity = 5; return _Identity; }
            public override int Update() { Calls.Add("Update"); return 1; }
            public override void SetProperties(DataRow row) { }
            public override DataSet Select(SqlInt32 identity) { return null; }
            public override DataSet Search(string searchBy, string searchString, string sortBy) { return null; }
            public override DataSet Search() { return null; }
            public override DataSet List() { return null; }
            public override void Delete(SqlInt32 identity) { }
            public override void Delete() { }
        }

        [Fact]
        public void SaveInsertsANewRecordThenUpdatesIt()
        {
            Row row = new Row();
            // The first Save inserts and returns 5. The second calls Update, which returns 1, yet
            // Save still returns 5, so Save returns the identity.
            Assert.Equal(5, row.Save().Value);
            Assert.Equal(5, row.Save().Value);
            Assert.Equal(new[] { "Insert", "Update" }, row.Calls);

            row.ConnectionString = "Data Source=localhost;Initial Catalog=Notes";
            Assert.Equal(row.ConnectionString, row.Connection.ConnectionString);
            // The test only requires that Close and Dispose do not throw.
            row.Close();
            row.Dispose();
        }
    }
}
