/*
 * Wraps a single OLE DB database connection and at most one open data reader, and reports results
 * as status codes instead of exceptions. A caller opens with connect, then either runs
 * executeQuery and walks the rows with readNext, getName and getString, or runs executeNonQuery
 * and reads getRowsAffected. All methods share the connection, the reader and both counters as
 * instance state, so one instance carries one command at a time. Every new command closes the
 * previous reader and zeroes the counters, and disconnect releases the reader before the
 * connection.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace galrania.xfiles {
  public class XMSJET {
    public static string BUILD       = "2004011501";
    private const string OLEDB_PROVIDER = "Microsoft.Jet.OLEDB.4.0";
    private IDbConnection   m_dbConnection = null;
    private IDataReader     m_dbDataReader = null;
    /// <summary>
    /// Set from the reader's FieldCount by executeQuery and zeroed by closeReader; getString treats
    /// it as the exclusive upper bound for column indexes.
    /// </summary>
    private int             m_nFieldCount  = 0;
    /// <summary>
    /// Holds the count from the last executeNonQuery; the next command or closeReader sets it back
    /// to 0.
    /// </summary>
    private int             m_nRowsAffected = 0;

    public int getFieldCount()  { return m_nFieldCount; }
    public int getRowsAffected(){ return m_nRowsAffected; }

    /// <summary>
    /// Returns 0 on success, XRC.ERROR if the connection opened but is not in the Open state, and
    /// XRC.EXCEPTION on any exception. Any earlier connection and reader are released first.
    /// </summary>
    public int connect( string sDatabase ) {
      try {
        // Releasing first means a second connect on the same instance does not leave the earlier
        // connection or reader open.
        disconnect();

        string sConnect;
        // Only the data source comes from the caller; the provider is fixed and the login is
        // always Admin with an empty password.
        sConnect  = "Provider="+OLEDB_PROVIDER+";";
        sConnect += "Data Source="+sDatabase+";";
        sConnect += "User ID=Admin;";
        sConnect += "Password=;";

        m_dbConnection = new System.Data.OleDb.OleDbConnection( sConnect );
        m_dbConnection.Open();

        if ( m_dbConnection.State != System.Data.ConnectionState.Open ) return XRC.ERROR;

        return 0;
      }
      catch( System.Exception xException ) {
        return XRC.EXCEPTION;
      }
    }

    /// <summary>
    /// The counters are zeroed before the reader is freed, so getFieldCount and getRowsAffected
    /// report 0 until the next command; freeDataReader swallows its own errors, so this nearly
    /// always returns 0.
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
        // Closing the previous reader first lets the new command run on a connection with no
        // reader still open.
        closeReader();

        cmd = m_dbConnection.CreateCommand();
        cmd.CommandType = CommandType.Text;
        cmd.CommandText = sSQL;
        // The reader is kept in the field after its command is disposed below; readNext, getName
        // and getString read from it until closeReader, another command or disconnect.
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
    /// Gives false with no connection, no reader, past the last row, or on any exception, so a
    /// while(readNext()) loop ends in each of these cases.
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

    /// <summary>
    /// Any failure, such as an index the reader rejects, yields the empty string rather than an
    /// exception.
    /// </summary>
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
    /// Numbers use their default ToString, a date becomes a four-digit year, month and day, a dot,
    /// then hours, minutes, seconds and milliseconds, and a boolean becomes "1" or "0". An index
    /// outside 0 to m_nFieldCount-1, an unlisted type, no reader, or any exception from the typed
    /// getter all yield "".
    /// </summary>
    public string getString( int n ) {
      try {
        if ( m_dbConnection == null ) return "";
        if ( m_dbDataReader == null ) return "";
        if ( n < 0          ) return "";
        if ( n >= m_nFieldCount ) return "";
        
        System.Type xType = m_dbDataReader.GetFieldType( n );
        // The switch matches the field type's full name; a type without a case falls through to
        // the empty string below.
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
    /// Both helpers swallow errors and null their field, so this can run before any connect or
    /// several times in a row and always returns 0.
    /// </summary>
    public int disconnect() {
      freeDataReader();
      freeConnection();
      return 0;
    }

    /// <summary>
    /// The field is nulled after the try in every case, so later calls see no reader even when
    /// Close or Dispose threw.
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
    }
  }
}
