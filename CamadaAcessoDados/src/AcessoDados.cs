/*
 * Builds one OleDbConnection, either from a named configuration connection string or from a
 * database file path using the Jet OLE DB provider, and runs SQL through it. Constructors only
 * create the connection. Most query methods open it, do their work, then close and dispose it, but
 * ExecutarDataReader leaves it open. The sqlCmd field is shared and overwritten by most query
 * methods. Failures are rethrown as a plain Exception carrying only the original message.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Configuration;

namespace CamadaAcessoDados
{
    public class AcessoDados
    {
        private OleDbConnection sqlConn;
        private OleDbDataReader sqlDr;
        private OleDbCommand sqlCmd = new OleDbCommand();
        private string chave = "CHAVE_PLACEHOLDER";
        public AcessoDados(string caminho)
        {
            // A value with no backslash is taken as a connection-string name in configuration, and
            // anything else, e.g. "C:\dados\base.mdb", as a database file path with the fixed
            // password.
            if (caminho.IndexOf("\\") == -1)
            {
                String conn = ConfigurationManager.ConnectionStrings[caminho].ConnectionString;
                sqlConn = new OleDbConnection(conn);
            }
            else
            {
                sqlConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + caminho + ";Jet OLEDB:Database Password=DB_PASSWORD");
            }
        }
        public AcessoDados(string caminho, string senha)
        {
            // Setting "OLE DB Services=-2" turns off OLE DB connection pooling for this
            // connection.
            sqlConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + caminho + ";Jet OLEDB:Database Password=" + senha + ";OLE DB Services= -2");
        }
        public AcessoDados(int opcao, string caminho)
        {
            string CaminhoProvider = "";
            // An opcao of 0 looks up caminho as a configuration name, and any other value,
            // negatives included, treats it as a file path.
            if (opcao == 0)
            {
                CaminhoProvider = ConfigurationManager.ConnectionStrings[caminho].ConnectionString;
            }
            else
            {
                CaminhoProvider = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + caminho + ";Jet OLEDB:Database Password=DB_PASSWORD";
            }
            sqlConn = new OleDbConnection(CaminhoProvider);
        }
        public void AbreConexao()
        {
            try
            {
                sqlConn.Open();
            }
            catch (Exception erro)
            {
                // Callers get a plain Exception with the message only, so the original exception
                // type and stack trace are lost.
                throw new Exception(erro.Message);
            }
        }
        public void FechaConexao()
        {
            sqlConn.Close();
            sqlConn.Dispose();
        }
        public void ExecutarSQL(string sql)
        {
            try
            {
                // This assumes the connection is closed, because opening an already open
                // OleDbConnection throws.
                AbreConexao();
                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = sql;
                sqlCmd.ExecuteNonQuery();
                sqlCmd.Dispose();
                FechaConexao();
            }
            catch (Exception erro)
            {
                // This cleanup also runs when the failure happened while opening.
                FechaConexao();
                throw new Exception(erro.Message);
            }
        }
        public void ExecutarCommand(OleDbCommand cmd)
        {
            try
            {
                AbreConexao();
                // The caller's command is bound to this connection and is disposed here after it
                // runs.
                cmd.Connection = sqlConn;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                FechaConexao();
            }
            catch (Exception erro)
            {
                FechaConexao();
                throw new Exception(erro.Message);
            }
        }
        /// <summary>
        /// Opens the connection when the caller has not; it stays open until the returned reader
        /// is finished.
        /// </summary>
        public OleDbDataReader ExecutarDataReader(string sql)
        {
            OleDbDataReader retorno;
            try
            {
                // A connection the caller has already opened is reused rather than opened a second
                // time.
                if (sqlConn.State == ConnectionState.Closed)
                    AbreConexao();
                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = sql;
                retorno = sqlCmd.ExecuteReader();
                sqlCmd.Dispose();
            }
            catch (Exception erro)
            {
                FechaConexao();
                throw new Exception(erro.Message);
            }
            return retorno;
        }
        public DataSet RetornaDataSet(string sql)
        {
            DataSet ds = new DataSet();
            OleDbDataAdapter da = new OleDbDataAdapter();
            // Fill opens and closes the connection itself if it is closed, and leaves an already
            // open one open.
            sqlCmd.Connection = sqlConn;
            sqlCmd.CommandText = sql;
            da.SelectCommand = sqlCmd;
            try
            {
                da.Fill(ds);
            }
            catch (Exception e)
            {
                FechaConexao();
                throw new Exception(e.Message);
            }
            da.Dispose();
            return ds;
        }
        public DataTable TabelasBanco()
        {
            AbreConexao();
            // The restriction order is catalog, schema, table name, table type, so "TABLE" keeps
            // user tables and leaves out views and system tables.
            DataTable retorno = sqlConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            FechaConexao();
            return retorno;
        }
        public DataTable ColunasTabelaBanco(string tabela)
        {
            AbreConexao();
            // The null catalog and schema match any value, and the third restriction limits the
            // columns to the named table.
            DataTable retorno = sqlConn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tabela });
            FechaConexao();
            return retorno;
        }
        public OleDbDataAdapter RetornaDataAdapter(string tabela)
        {
            OleDbDataAdapter sqlDa = new OleDbDataAdapter();
            sqlCmd = new OleDbCommand();
            sqlCmd.Connection = sqlConn;
            sqlCmd.CommandText = "select * from " + tabela;
            sqlDa.SelectCommand = sqlCmd;
            // The adapter is returned unfilled, so the caller fills it and later passes it to
            // SalvaDataSet.
            return sqlDa;
        }
        public void SalvaDataSet(OleDbDataAdapter sqlDa, DataSet ds, string tabela)
        {
            // Creating the builder lets Update generate INSERT, UPDATE and DELETE statements from
            // the select. This needs the select to return a primary key or a unique column.
            OleDbCommandBuilder cb = new OleDbCommandBuilder(sqlDa);
            sqlDa.Update(ds, tabela);
        }
    }
}
