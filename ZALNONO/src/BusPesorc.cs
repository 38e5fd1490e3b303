/*
 * Reads and writes rows of the pesorc table in mob_usuario.mdb, each holding a numeric code and a
 * disabled flag. Callers set Pesorc_codigo and Pesorc_desabilitado and then call an operation.
 * Each operation builds SQL text from the properties, opens a fresh AcessoDados with the path and
 * password, and rethrows failures as a plain Exception carrying the original's text. Pesquisar
 * loads one row into the properties and sets ObteveRetorno. Dados joins pesorc to Pescab to add a
 * name column.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CamadaAcessoDados;
using BLLControleUsuarioAplicacao;

namespace ZALNONO
{
    public class BusPesorc : IDisposable, IBLLWBC
    {
		private AcessoDados bd;
		private int pesorc_codigo;
        private bool pesorc_desabilitado;        
        private string pescab_nome;
        /// <summary>
        /// The path and password are taken from BusPermissoes when the object is created.
        /// </summary>
        private string caminho = BusPermissoes.DiretorioDados + "mob_usuario.mdb";
        private string senha = BusPermissoes.RetornaSenhaBanco("mob_usuario.mdb");
		private bool disposed = false;
		private bool obteveRetorno = false;
	
		public BusPesorc()
		{
			
		}
		
		/// <summary>
		/// Replaces only the path, e.g. folder dados becomes dados\mob_usuario.mdb; the password
		/// keeps its initializer value.
		/// </summary>
		public BusPesorc(string caminhoBD)
        {
            caminho = caminhoBD + "\\mob_usuario.mdb";
        }
		
		~BusPesorc()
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
		
		public int Pesorc_codigo
		{
			get	{ return pesorc_codigo;	}
			set	{ pesorc_codigo = value; }
		}
		public bool Pesorc_desabilitado
		{
			get	{ return pesorc_desabilitado; }
			set	{ pesorc_desabilitado = value; }
		}

		public string Pescab_nome
		{
			get {
				return pescab_nome;
			}
			set {
				pescab_nome = value;
			}
		}
		
		public void Inserir ()
		{
			if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
			bd = new AcessoDados(caminho, senha);
            // The bool is concatenated as its C# text, so code 7 with the flag set gives
            // values(7,True).
            string sql = "insert into pesorc(" +
            "pesorc_codigo, pesorc_desabilitado" +
            ") values("+
            this.Pesorc_codigo+","+this.Pesorc_desabilitado+")";		
			try  { bd.ExecutarSQL(sql); }
			catch (Exception erro){	throw new Exception(erro.ToString()); }
		}
		
		public void Alterar ()
		{			
			// Only the flag is written; the code serves as the row key.
			if (Pesorc_codigo<=0) throw new Exception("Informe a chave do registro a ser alterado.");
			if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
			bd = new AcessoDados(caminho, senha);
			string sql = "update pesorc set "+
			"pesorc_desabilitado="+Pesorc_desabilitado+
			" where Pesorc_codigo="+Pesorc_codigo;
			try  { bd.ExecutarSQL(sql); }
			catch (Exception erro){	throw new Exception(erro.ToString()); }

		}
		
		public  void Excluir ()
		{
			if (Pesorc_codigo<=0) throw new Exception("Informe a chave do registro a ser excluido.");
			bd = new AcessoDados(caminho, senha);
			string sql = "delete * from pesorc where Pesorc_codigo=" + Pesorc_codigo;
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
		/// On a match, the code and flag are loaded into the properties and ObteveRetorno is set.
		/// On no match, the properties are left as they were and Pescab_nome is not touched.
		/// </summary>
		public void Pesquisar ()
		{
			if (Pesorc_codigo<=0) throw new Exception("Informe a chave do registro a ser pesquisado.");			
			bd = new AcessoDados(caminho, senha);
			string sql = "select * from pesorc where Pesorc_codigo=" + Pesorc_codigo;

			try
			{
				OleDbDataReader odr = bd.ExecutarDataReader(sql);
				if (odr.HasRows){
					odr.Read();
                    obteveRetorno = true;
					Pesorc_codigo = Convert.ToInt32(odr["pesorc_codigo"]);
					Pesorc_desabilitado= Convert.ToBoolean(odr["pesorc_desabilitado"]);
				}
                else {
                    obteveRetorno = false;
                }
				odr.Close();
				odr.Dispose();
			}
			catch (Exception erro)
			{
				throw new Exception(erro.ToString());
			}
		}
		
		public DataSet Dados()
		{
			DataSet ds = new DataSet();
			bd = new AcessoDados(caminho, senha);	
            // The inner join keeps only pesorc rows whose code equals a Pescab code. The column
            // exposed as pescab_nome comes from pescab_codinome, while ordering uses
            // Pescab.pescab_nome.
            string sql = "select pesorc.*, Pescab.pescab_codinome as pescab_nome from pesorc INNER JOIN Pescab ON Pescab.pescab_codigo = pesorc.pesorc_codigo order by Pescab.pescab_nome";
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
			bd = new AcessoDados(caminho, senha);
			if (Pesorc_codigo<=0) throw new Exception("Informe a chave do registro a ser pesquisado.");
			string sql = "select * from pesorc where Pesorc_codigo=" + Pesorc_codigo;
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
		
		private bool ValidaCamposObrigatorios()
		{						
			if (Pesorc_desabilitado.ToString().Trim() == String.Empty) return true;
			return false;
		}
	}
}
