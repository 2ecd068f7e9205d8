/*
 * Abstract base for database-backed objects that share one SqlConnection, optional search and list
 * commands, an identity value and search/sort settings. Each constructor creates the connection,
 * and two of them also assign its connection string; the third then loads a record through the
 * subclass's Select. Save picks Insert or Update from whether the identity is null. Open, Close
 * and Dispose manage the connection's state, and subclasses supply every data operation.
 */
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web;

namespace branevan {
    #region IObject class
    public abstract class IObject {
        #region protected variables
        protected SqlConnection _Connection;
        protected string        _ConnectionString;
        
        protected SqlCommand    _SearchCommand;
        protected SqlCommand    _ListCommand;
        
        /// <summary>
        /// A default SqlInt32 is null, so a new object counts as unsaved until a subclass assigns
        /// this field.
        /// </summary>
        protected SqlInt32      _Identity;
        protected string        _SearchBy;
        protected string        _SearchString;
        protected string        _SortBy;
        #endregion

        #region public properties
        public SqlConnection Connection {
            get { return _Connection; }
            set { _Connection = value; }
        }
        
        public string ConnectionString {
            get { return _ConnectionString; }
            // The value is written through to _Connection, so _Connection must already exist;
            // every constructor creates it before any setter runs.
            set {
                _ConnectionString = value;
                _Connection.ConnectionString = _ConnectionString;
            }
        }

        public SqlCommand SearchCommand {
            get { return _SearchCommand; }
        }
        
        public SqlCommand ListCommand {
            get { return _ListCommand; }
        }

        public string SearchBy {
            get { return _SearchBy; }
            set { _SearchBy = value; }
        }
        
        public string SearchString {
            get { return _SearchString; }
            set { _SearchString = value; }
        }
        
        public string SortBy {
            get { return _SortBy; }
            set { _SortBy = value; }
        }
        #endregion
        
        #region public and virtual methods
        public abstract void SetProperties(DataRow row);
        public abstract DataSet Select(SqlInt32 Identity);
        public abstract DataSet Search(string searchBy, string searchString, string sortBy);
        public abstract DataSet Search();
        public abstract DataSet List();
        public abstract SqlInt32 Insert();
        public abstract int Update();
        public abstract void Delete(SqlInt32 identity);
        public abstract void Delete();
        #endregion
        
        #region constructors
        public IObject() {
            Initialize();
        }
        
        /// <param name="connectionString"></param>
        public IObject(string connectionString) {
            Initialize(connectionString);
        }
        
        /// <param name="connectionString"></param>
        /// <param name="identity"></param>
        public IObject(string connectionString, SqlInt32 identity) {
            Initialize(connectionString);
            // Select is the subclass override, and it runs before the subclass constructor body,
            // so it sees only fields initialized by then.
            Select(identity);
        }        
        #endregion
        
        #region private methods
        private void Initialize(){
            _Connection = new SqlConnection(); 
        }
        
        private void Initialize(string connectionString){
            Initialize();
            // Must follow Initialize(), because the ConnectionString setter dereferences
            // _Connection.
            ConnectionString = connectionString;
        }
        #endregion
        
        #region public methods
        public SqlInt32 Save() {
            
            // Insert's return value is ignored, so Save returns the new identity only if Insert
            // stores it in _Identity.
            if (_Identity.IsNull) {
                Insert();
            } else {
                Update();
            }
            
            return _Identity;
        }
        
        public void Open() {
            // Only a Closed connection is opened; a connection in any other state is left alone,
            // so repeated calls do not throw.
            if (Connection.State == ConnectionState.Closed) {
                Connection.Open();
            }
        }

        public void Close() {
            if (Connection.State != ConnectionState.Closed) {
                Connection.Close();
            }
        }
        
        public void Dispose() {
            // The commands are disposed before the connection they may use; a null command is
            // skipped.
            if (_SearchCommand != null) _SearchCommand.Dispose();
            if (_ListCommand != null) _ListCommand.Dispose();
            Close();
            _Connection.Dispose();
        }
        #endregion
    }
    #endregion
}
