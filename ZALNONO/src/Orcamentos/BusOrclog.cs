/*
 * Reads and writes rows of the orclog table, each with two date-time values, a user string, a
 * sequence number and a text column, in an OLE DB database opened without a password. Callers fill
 * the properties, then call an operation, which builds SQL text, opens a fresh AcessoDados and
 * rethrows failures as a plain Exception carrying the original's text. Alterar, Excluir, Pesquisar
 * and DadosByChave select rows by Orclog_data compared as quoted text, so every row with that
 * date-time text is affected. DadosGrid returns all rows ordered by sequence number.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CamadaAcessoDados;

namespace ZALNONO.Orcamentos
{
	
	public class BusOrclog : IDisposable, IBLLWBC
	{
		private AcessoDados bd;
		private DateTime orclog_data;
		private DateTime orclog_time;
		private String orclog_usuario;
		private int orclog_nr_seq;
		private String orclog_linha;        
        private string caminho = "";
		private bool disposed = false;
		private bool obteveRetorno = false;
	
		public BusOrclog()
		{
			
		}
		
		/// <summary>
		/// The path is used exactly as given, with no file name appended; the parameterless
		/// constructor leaves it empty.
		/// </summary>
		public BusOrclog(string caminhoBD) 
        {
            caminho = caminhoBD;
        }
		
		~BusOrclog()
		{
			Dispose(false);
		}
		
		public void Dispose() 
		{ 
			Dispose(true);
			GC.SuppressFinalize(this);                       
		}
	
		private void Dispose(bool disposing)
		{
			if(!this.disposed) 
			{ 
				if(disposing) 
				{ 										
				} 
			} 
			disposed = true; 
		}
	
	
		public  bool ObteveRetorno
		{
			get	{ return obteveRetorno;	}
		}
		
		public DateTime Orclog_data
		{
			get	{ return orclog_data;	}
			set	{ orclog_data = value; }
		}
		public DateTime Orclog_time
		{
			get	{ return orclog_time; }
			set	{ orclog_time = value; }
		}
		public String Orclog_usuario
		{
			get	{ return orclog_usuario; }
			set	{ orclog_usuario = value; }
		}
		public int Orclog_nr_seq
		{
			get	{ return orclog_nr_seq; }
			set	{ orclog_nr_seq = value; }
		}
		public String Orclog_linha
		{
			get	{ return orclog_linha; }
			set	{ orclog_linha = value; }
		}

		private static string Escapar(string valor)
		{
			return valor == null ? null : valor.Replace("'", "''");
		}
		
		public void Inserir ()
		{
			if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
			bd = new AcessoDados(caminho);
			// The DateTime values are written with ToString(), in the current culture's general
			// format. orclog_nr_seq is not supplied on insert.
			string sql = "insert into orclog(" +
			"orclog_data, orclog_time, orclog_usuario, orclog_linha" +
			") values('"+
			this.Orclog_data.ToString()+"','"+this.Orclog_time.ToString()+"','"+Escapar(this.Orclog_usuario)+"','"+Escapar(this.Orclog_linha)+"')";		
			try  { bd.ExecutarSQL(sql); }
			catch (Exception erro){	throw new Exception(erro.ToString()); }
		}
		
		public void Alterar ()
		{
			if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
			bd = new AcessoDados(caminho);
			// Orclog_data serves only as the filter, and the sequence number is written as a
			// quoted literal.
			string sql = "update orclog set "+
			"orclog_time='"+this.Orclog_time.ToString()+
			"',orclog_usuario='"+Escapar(this.Orclog_usuario)+
			"',orclog_nr_seq='"+this.Orclog_nr_seq.ToString()+
			"',orclog_linha='"+Escapar(this.Orclog_linha)+
			"' where Orclog_data='"+this.Orclog_data+"'";
			try  { bd.ExecutarSQL(sql); }
			catch (Exception erro){	throw new Exception(erro.ToString()); }

		}
		
		/// <summary>
		/// There is no key check, so an unset Orclog_data is DateTime.MinValue and its text is what
		/// gets matched.
		/// </summary>
		public  void Excluir ()
		{
			bd = new AcessoDados(caminho);
            string sql = "delete * from orclog where Orclog_data='" + Orclog_data + "'";
			try
			{
				bd.ExecutarSQL(sql);
			}
			catch (Exception erro)
			{
				throw new Exception(erro.ToString());
			}
		}
		
		/// <summary>
		/// The reader is closed after the try block, so when the query throws, the exception leaves
		/// before the reader is closed.
		/// </summary>
		public void Pesquisar ()
		{			
			bd = new AcessoDados(caminho);
            string sql = "select * from orclog where Orclog_data='" + Orclog_data + "'";
			OleDbDataReader odr;
			try
			{
				 odr = bd.ExecutarDataReader(sql);
                if (odr.HasRows)
                {
                    odr.Read();
                    obteveRetorno = true;
                    Orclog_data = Convert.ToDateTime(odr["orclog_data"]);
                    Orclog_time = Convert.ToDateTime(odr["orclog_time"]);
                    Orclog_usuario = odr["orclog_usuario"].ToString();
                    Orclog_nr_seq = Convert.ToInt32(odr["orclog_nr_seq"]);
                    Orclog_linha = odr["orclog_linha"].ToString();
                }
                else {
                    obteveRetorno = false;
                }
			}
			catch (Exception erro)
			{
				throw new Exception(erro.ToString());
			}
            odr.Close();
            odr.Dispose();
		}
		
		public DataSet Dados()
		{
			DataSet ds = new DataSet();
			bd = new AcessoDados(caminho);			
			string sql = "select * from orclog";
			try
			{
				ds = bd.RetornaDataSet(sql);
			}
			catch (Exception erro)
			{
				throw new Exception(erro.ToString());
			}
			return ds;
		}
		
		public DataSet DadosGrid()
		{
			DataSet ds = new DataSet();
			bd = new AcessoDados(caminho);						
			// cstr turns the date into text for the grid, and rows come back in orclog_nr_seq
			// order.
			string sql = "select cstr(orclog_data) as orclog_data, orclog_usuario, orclog_linha from orclog order by orclog_nr_seq";
			try
			{
				ds = bd.RetornaDataSet(sql);
			}
			catch (Exception erro)
			{
				throw new Exception(erro.ToString());
			}
			return ds;
		}
		
		public DataSet DadosByChave()
		{
			DataSet ds = new DataSet();
			bd = new AcessoDados(caminho);
			string sql = "select * from orclog where Orclog_data='" + Orclog_data + "'";
			try
			{
				ds = bd.RetornaDataSet(sql);
			}
			catch (Exception erro)
			{
				throw new Exception(erro.ToString());
			}
			return ds;
		}
		
		/// <summary>
		/// True means a required field is blank. A null Orclog_usuario or Orclog_linha throws
		/// NullReferenceException from Trim.
		/// </summary>
		private bool ValidaCamposObrigatorios()
		{						
			if (this.Orclog_time.ToString().Trim() == String.Empty||this.Orclog_usuario.Trim() == String.Empty||this.Orclog_linha.Trim() == String.Empty) return true;
			return false;
		}
	}
}
