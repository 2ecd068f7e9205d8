/*
 * Runs a small in-memory record type through the IObject base without a database. Note overrides
 * Insert and Update to print the record and hand out identities from a per-process counter. It
 * overrides the query, load and delete members with no-ops or empty DataSets. Main saves one note
 * twice with its text changed in between. It then sets a connection string from Config, prints
 * what the Connection reports, disposes the note and prints several Config values.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

namespace branevan.Example
{
    /// <summary>
    /// A record on IObject. The library leaves all SQL to its callers; this one keeps its rows in
    /// memory, so the example needs no database server.
    /// </summary>
    class Note : IObject
    {
        /// <summary>
        /// Shared by every Note in the process, so identities keep rising across instances: the
        /// first Insert gets 1, the next gets 2.
        /// </summary>
        private static int lastIdentity;

        public string Text { get; set; }

        public override SqlInt32 Insert()
        {
            // The pre-increment runs before the assignment, so no inserted note is ever given
            // identity 0.
            _Identity = ++lastIdentity;
            Console.WriteLine("Insert: record {0} = {1}", _Identity, Text);
            return _Identity;
        }

        public override int Update()
        {
            Console.WriteLine("Update: record {0} = {1}", _Identity, Text);
            return 1;
        }

        /// <summary>
        /// These members do nothing or return an empty DataSet, because this example keeps no rows
        /// it could read back or remove.
        /// </summary>
        public override void SetProperties(DataRow row) { }
        public override DataSet Select(SqlInt32 identity) { return new DataSet(); }
        public override DataSet Search(string searchBy, string searchString, string sortBy) { return new DataSet(); }
        public override DataSet Search() { return new DataSet(); }
        public override DataSet List() { return new DataSet(); }
        public override void Delete(SqlInt32 identity) { }
        public override void Delete() { }
    }

    static class Program
    {
        static void Main()
        {
            // The text is changed between the two Save calls, so the second call prints the new
            // text.
            Note note = new Note { Text = "first" };
            Console.WriteLine("Saved as {0}", note.Save());
            note.Text = "second";
            Console.WriteLine("Saved as {0}", note.Save());

            note.ConnectionString = Config.ConnectionPublic;
            Console.WriteLine("Connection: {0}", note.Connection.ConnectionString);
            note.Dispose();

            Console.WriteLine("Culture {0}: {1}, {2}, {3}, {4}", Config.CultureID, Config.OrganizationLabelDisplay, Config.StateLabelDisplay, Config.ZipLabelDisplay, Config.PhoneMobileLabelDisplay);
            Console.WriteLine("Debug mode: {0}", Config.InDebugMode);
            Console.WriteLine("Cache duration: {0} minutes", Config.CacheDuration);
        }
    }
}
