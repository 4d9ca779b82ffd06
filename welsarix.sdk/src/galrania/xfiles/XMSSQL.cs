/*
 * Wraps a single SQL Server connection through SqlClient and at most one open data reader, and
 * reports results as status codes instead of exceptions. The two short connect overloads fill in
 * default server, port, database, login and pooling and pass them to the full overload, which
 * builds the connection string. After connecting, executeQuery with readNext, getName and
 * getString reads rows, and executeNonQuery with getRowsAffected runs updates. The connection, the
 * reader and both counters are instance state shared by every method, each new command closes the
 * previous reader first, and disconnect releases the reader before the connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace galrania.xfiles {
  public class XMSSQL {
    public static string BUILD       = "2004011501";
    private IDbConnection    m_dbConnection = null;
    private IDataReader      m_dbDataReader = null;
    /// <summary>
    /// Set by executeQuery and zeroed by closeReader; getString rejects any index at or above it.
    /// </summary>
    private int              m_nFieldCount  = 0;
    /// <summary>
    /// Filled by executeNonQuery; any later command or closeReader returns it to 0.
    /// </summary>
    private int              m_nRowsAffected = 0;

    public int getFieldCount()  { return m_nFieldCount; }
    public int getRowsAffected(){ return m_nRowsAffected; }

    /// <summary>
    /// Connects with the built-in defaults: server localhost on port 4310, database xms, user
    /// xmsclient, pooling off.
    /// </summary>
    public int connect() {
      string sServer   = "localhost";
      string sDatabase = "xms";
      string sUsername = "xmsclient";
      string sPassword = "<password>";
      int    nPort     = 4310;
      bool   bPooling  = false;

      return connect( sServer, nPort, sDatabase, sUsername, sPassword, bPooling );
    }

    /// <summary>
    /// Takes the same defaults as the parameterless overload but with the caller's server.
    /// </summary>
    public int connect( string sServer ) {
      string sDatabase = "xms";
      string sUsername = "xmsclient";
      string sPassword = "<password>";
      int    nPort     = 4310;
      bool   bPooling  = false;

      return connect( sServer, nPort, sDatabase, sUsername, sPassword, bPooling );
    }

    /// <summary>
    /// Returns 0 on success, XRC.ERROR if the connection opened but is not in the Open state, and
    /// XRC.EXCEPTION on any exception. Any earlier connection and reader are released first.
    /// </summary>
    public int connect( string sServer,
                        int    nPort,
                        string sDatabase,
                        string sUsername,
                        string sPassword,
                        bool   bPooling ) {
      try {
        // Releasing first ensures a repeated connect does not leave an earlier connection or
        // reader open.
        disconnect();

        string sConnect;
        sConnect  = "uid="+sUsername+";";
        sConnect += "pwd="+sPassword+";";
        sConnect += "database="+sDatabase+";";
        // The port follows the server after a comma, so server "db1" with port 4310 gives
        // "server=db1,4310;".
        sConnect += "server="+sServer+","+nPort+";";

        // Fixed settings: SQL login instead of integrated authentication, the TCP/IP network
        // library (dbmssocn), 8192-byte packets, no encryption, the password not kept in the
        // connection string after opening, and a 15-second connect timeout.
        sConnect += "Trusted_Connection=false;";
        sConnect += "Net=dbmssocn;";
        sConnect += "Packet Size=8192;";
        sConnect += "Encrypt=false;";
        sConnect += "Persist Security Info=false;";
        sConnect += "Connect Timeout=15;";

        // Without pooling every connect opens a new physical connection; with pooling, connections
        // come from a pool of 0 to 100, are reset when reused, have no lifetime limit (0) and
        // enlist in an ambient transaction.
        if ( bPooling == false ) {
          sConnect += "Pooling=false;";
        } else {
          sConnect += "Connection Lifetime=0;";
          sConnect += "Connection Reset=true;";
          sConnect += "Enlist=true;";
          sConnect += "Max Pool Size=100;";
          sConnect += "Min Pool Size=0;";
          sConnect += "Pooling=true;";
        }

        m_dbConnection = new System.Data.SqlClient.SqlConnection( sConnect );
        m_dbConnection.Open();

        if ( m_dbConnection.State != System.Data.ConnectionState.Open ) return XRC.ERROR;

        return 0;
      }
      catch( System.Exception xException ) {
        return XRC.EXCEPTION;
      }
    }

    /// <summary>
    /// Zeroes both counters, then frees any open reader, so the counters read 0 until the next
    /// command.
    /// </summary>
    public int closeReader() {
      try {
        m_nFieldCount   = 0;
        m_nRowsAffected = 0;
        freeDataReader();
        return 0;
      }
      catch( System.Exception xException ) {
        return XRC.EXCEPTION;
      }
    }

    public int executeQuery( string sSQL ) {
      IDbCommand cmd = null;
      try {
        if ( m_dbConnection == null ) return XRC.ERROR;
        // Any reader from an earlier query is closed before the new command runs on the same
        // connection.
        closeReader();

        cmd = m_dbConnection.CreateCommand();
        cmd.CommandType = CommandType.Text;
        cmd.CommandText = sSQL;
        // The reader outlives its command, which is disposed next, and stays current for readNext
        // and getString until the next command or disconnect.
        m_dbDataReader  = cmd.ExecuteReader();
        m_nFieldCount   = m_dbDataReader.FieldCount;
        freeCommand( cmd );

        return 0;
      }
      catch( System.Exception xException ) {
        freeCommand( cmd );
        return XRC.EXCEPTION;
      }
    }

    public int executeNonQuery( string sSQL ) {
      IDbCommand cmd = null;
      try {
        if ( m_dbConnection == null ) return XRC.ERROR;
        closeReader();

        cmd = m_dbConnection.CreateCommand();
        cmd.CommandType = CommandType.Text;
        cmd.CommandText = sSQL;
        m_nRowsAffected = cmd.ExecuteNonQuery();
        freeCommand( cmd );

        return 0;
      }
      catch( System.Exception xException ) {
        freeCommand( cmd );
        return XRC.EXCEPTION;
      }
    }

    /// <summary>
    /// Returns false with no connection or reader, after the last row, or if Read throws, which
    /// ends a row loop in each case.
    /// </summary>
    public bool readNext() {
      try {
        if ( m_dbConnection == null ) return false;
        if ( m_dbDataReader == null ) return false;
        return m_dbDataReader.Read();
      }
      catch( System.Exception xException ) {
        return false;
      }
    }

    public string getName( int n ) {
      try {
        if ( m_dbConnection == null ) return "";
        if ( m_dbDataReader == null ) return "";
        return m_dbDataReader.GetName( n );
      }
      catch( System.Exception xException ) {
        return "";
      }
    }

    /// <summary>
    /// Converts column n of the current row to text by its field type, with dates as
    /// yyyyMMdd.HHmmssfff and booleans as "1" or "0"; a bad index, an unlisted type or any
    /// exception from the getter gives "".
    /// </summary>
    public string getString( int n ) {
      try {
        if ( m_dbConnection == null ) return "";
        if ( m_dbDataReader == null ) return "";
        if ( n < 0          ) return "";
        if ( n >= m_nFieldCount ) return "";
        
        System.Type xType = m_dbDataReader.GetFieldType( n );
        switch( String.Intern( xType.FullName ) ) {
          case "System.String"   : return m_dbDataReader.GetString( n );
          case "System.Int16"    : return m_dbDataReader.GetInt16( n ).ToString();
          case "System.Int32"    : return m_dbDataReader.GetInt32( n ).ToString();
          case "System.Int64"    : return m_dbDataReader.GetInt64( n ).ToString();
          case "System.Double"   : return m_dbDataReader.GetDouble( n ).ToString();
          case "System.Decimal"  : return m_dbDataReader.GetDecimal( n ).ToString();
          case "System.DateTime" : return m_dbDataReader.GetDateTime( n ).ToString( "yyyyMMdd.HHmmssfff" );
          case "System.Boolean"  : if ( m_dbDataReader.GetBoolean( n ) ) return "1"; else return "0";
        }
        return "";
      }
      catch( System.Exception xException ) {
        return "";
      }
    }

    /// <summary>
    /// Frees the reader, then the connection; both helpers swallow errors, so the result is always
    /// 0.
    /// </summary>
    public int disconnect() {
      freeDataReader();
      freeConnection();
      return 0;
    }

    /// <summary>
    /// Nulls the field even when Close or Dispose throws, so no later call reuses a half-closed
    /// reader.
    /// </summary>
    private void freeDataReader() {
      try {
        if ( m_dbDataReader == null ) return;
        m_dbDataReader.Close();
        m_dbDataReader.Dispose();
      }
      catch( System.Exception xException ) { }
      m_dbDataReader = null;
    }

    /// <summary>
    /// The connection field is nulled after any close error, so executeQuery and executeNonQuery
    /// then return XRC.ERROR until the next connect.
    /// </summary>
    private void freeConnection() {
      try {
        if ( m_dbConnection == null ) return;
        m_dbConnection.Close();
        m_dbConnection.Dispose();
      }
      catch( System.Exception xException ) { }
      m_dbConnection = null;
    }

    private void freeCommand( IDbCommand dbCommand ) {
      try {
        if ( dbCommand == null ) return;
        dbCommand.Dispose();
      }
      catch( System.Exception xException ) { }
      dbCommand = null;
    }
  }
}
