/*
 * Wraps MySQL access: EstablishConnection opens a connection from the "POS" connection string, and
 * List and sqlExecute run raw SQL text on a connection the caller passes in.
 */
using System;
using System.Configuration;
using System.Data;
using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl
{
    public class CDBUtil
    {
        public MySqlConnection EstablishConnection()
        {
            MySqlConnection Conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["POS"].ConnectionString);
            // The connection is returned already open, so the caller owns it and must close or
            // dispose it.
            Conn.Open();
            return Conn;
        }

        public DataTable List(String sql, MySqlConnection Conn)
        {
            DataTable Dt = new DataTable();
            MySqlDataAdapter adapter = new MySqlDataAdapter(sql, Conn);
            adapter.Fill(Dt);
            return Dt;
        }

        public void sqlExecute(String sql, MySqlConnection Conn)
        {
            MySqlCommand cmd = new MySqlCommand(sql, Conn);
            // The count of affected rows that ExecuteNonQuery returns is discarded.
            cmd.ExecuteNonQuery();
        }
    }
}
