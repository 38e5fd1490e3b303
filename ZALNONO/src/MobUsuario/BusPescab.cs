/*
 * Maps one row of the Pescab table in the mob_usuario.mdb database onto nullable-int and string
 * properties, and moves it between memory and the database. Callers set the properties and call
 * Inserir, Alterar, InserirCliente or Excluir to write. To load a row, they set Pescab_codigo,
 * call Pesquisar, and then read ObteveRetorno and the same properties. Each data method builds its
 * SQL text by concatenating property values, passing text through Escapa, and opens a new
 * AcessoDados on the shared path and password. Dados, DadosCliente and DadosByChave return
 * DataSets instead of filling the properties.
 */
using System;
using System.Data;
using System.Data.OleDb;
using BLLControleUsuarioAplicacao;
using CamadaAcessoDados;
namespace ZALNONO.MobUsuario{
	/// <summary>
	/// Clase que representa o bridge de acesso a dados da tabela Pescab.
	/// </summary>
	public class BusPescab : IDisposable, IBLLWBC
    {
		/// <summary>
		/// Replaced by a new AcessoDados at the start of every data method, so no connection object
		/// is shared between calls.
		/// </summary>
		private AcessoDados bd;
		/// <summary>
		/// Full path of the Access file, built once per instance from the data directory supplied
		/// by BusPermissoes plus the fixed file name.
		/// </summary>
		string caminho = BusPermissoes.DiretorioDados + "mob_usuario.mdb";
		/// <summary>
		/// Database password for the same file, looked up by file name when the instance is created
		/// and passed to every AcessoDados constructor.
		/// </summary>
		string senha   = BusPermissoes.RetornaSenhaBanco("mob_usuario.mdb");
		/// <summary>
		/// Set by Dispose(bool) so that repeated Dispose calls, or the finalizer after an explicit
		/// Dispose, do no further work.
		/// </summary>
		private bool disposed = false;
		/// <summary>
		/// Written only by Pesquisar: true when the key matched a row, false when it matched none.
		/// It stays false until Pesquisar runs.
		/// </summary>
		private bool obteveRetorno = false;
        public BusPescab()
        {
		}
		/// <summary>
		/// The finalizer passes false so that only unmanaged cleanup would run; managed members may
		/// already be collected at this point.
		/// </summary>
		~BusPescab()
		{
			Dispose(false);
		}
		/// <summary>
		/// Implementação do método Dispose
		/// </summary>
		public void Dispose()
		{
			// Passing true allows managed cleanup; SuppressFinalize then keeps the finalizer from
			// running a second, redundant pass.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Release dos recursos da classe
		/// </summary>
		/// <param name="disposing">Pode ser true ou false</param>
		private void Dispose(bool disposing)
		{
			// The disposing branch is empty, so in practice a call only marks the instance as
			// disposed.
			if(!this.disposed)
			{
				if(disposing)
				{
				}
			}
			this.disposed = true;
		}
		
		/// <summary>
		/// Retorna se obteve retorno no SELECT
		/// </summary>
		public bool ObteveRetorno
		{
		    // Reflects only the latest Pesquisar call; the write methods and the DataSet methods
		    // leave it unchanged.
		    get
		    {
		        return obteveRetorno;
		    }
		}
		#region Atributos
		/// <summary>
		/// Nullable integers let Pesquisar leave a field untouched when the column is empty. When
		/// one is null, ToString in the SQL builders yields an empty string.
		/// </summary>
		private int? pescab_codigo;
		private string pescab_nome;
		private string pescab_lc_especie;
		private string pescab_lc_endereco;
		private string pescab_lc_numero;
		private string pescab_lc_complemento;
		private string pescab_lc_bairro;
		private string pescab_lc_municipio;
		private string pescab_uf;
		private int? pescab_cep;
		private string pescab_ie;
		private string pescab_rg;
		private string pescab_im;
		private string pescab_suframa;
		private string pescab_ramo;
		private int? pescab_visita;
		private string status;
		private string pAISCODIGO;
		private string pESCAB_CONTATO;
		private string pESCAB_FONE;
		private string pESCAB_FAX;
		private string pESCAB_EMAIL;
		private int? pescab_cob_cep;
		private string pescab_cob_especie;
		private string pescab_cob_endereco;
		private string pescab_cob_numero;
		private string pescab_cob_complemento;
		private string pescab_cob_bairro;
		private string pescab_cob_municipio;
		private string pescab_cob_uf;
		private string pescab_integracao;
		private string pESCAB_CODINOME;
		#endregion

		#region Propriedades
		public int? Pescab_codigo
		{
			get
			{
				return pescab_codigo;
			}
			set
			{
				pescab_codigo = value;
			}
		}
		public string Pescab_nome
		{
			get
			{
				return pescab_nome;
			}
			set
			{
				pescab_nome = value;
			}
		}
		public string Pescab_lc_especie
		{
			get
			{
				return pescab_lc_especie;
			}
			set
			{
				pescab_lc_especie = value;
			}
		}
		public string Pescab_lc_endereco
		{
			get
			{
				return pescab_lc_endereco;
			}
			set
			{
				pescab_lc_endereco = value;
			}
		}
		public string Pescab_lc_numero
		{
			get
			{
				return pescab_lc_numero;
			}
			set
			{
				pescab_lc_numero = value;
			}
		}
		public string Pescab_lc_complemento
		{
			get
			{
				return pescab_lc_complemento;
			}
			set
			{
				pescab_lc_complemento = value;
			}
		}
		public string Pescab_lc_bairro
		{
			get
			{
				return pescab_lc_bairro;
			}
			set
			{
				pescab_lc_bairro = value;
			}
		}
		public string Pescab_lc_municipio
		{
			get
			{
				return pescab_lc_municipio;
			}
			set
			{
				pescab_lc_municipio = value;
			}
		}
		public string Pescab_uf
		{
			get
			{
				return pescab_uf;
			}
			set
			{
				pescab_uf = value;
			}
		}
		public int? Pescab_cep
		{
			get
			{
				return pescab_cep;
			}
			set
			{
				pescab_cep = value;
			}
		}
		public string Pescab_ie
		{
			get
			{
				return pescab_ie;
			}
			set
			{
				pescab_ie = value;
			}
		}
		public string Pescab_rg
		{
			get
			{
				return pescab_rg;
			}
			set
			{
				pescab_rg = value;
			}
		}
		public string Pescab_im
		{
			get
			{
				return pescab_im;
			}
			set
			{
				pescab_im = value;
			}
		}
		public string Pescab_suframa
		{
			get
			{
				return pescab_suframa;
			}
			set
			{
				pescab_suframa = value;
			}
		}
		public string Pescab_ramo
		{
			get
			{
				return pescab_ramo;
			}
			set
			{
				pescab_ramo = value;
			}
		}
		public int? Pescab_visita
		{
			get
			{
				return pescab_visita;
			}
			set
			{
				pescab_visita = value;
			}
		}
		public string Status
		{
			get
			{
				return status;
			}
			set
			{
				status = value;
			}
		}
		public string PAISCODIGO
		{
			get
			{
				return pAISCODIGO;
			}
			set
			{
				pAISCODIGO = value;
			}
		}
		public string PESCAB_CONTATO
		{
			get
			{
				return pESCAB_CONTATO;
			}
			set
			{
				pESCAB_CONTATO = value;
			}
		}
		public string PESCAB_FONE
		{
			get
			{
				return pESCAB_FONE;
			}
			set
			{
				pESCAB_FONE = value;
			}
		}
		public string PESCAB_FAX
		{
			get
			{
				return pESCAB_FAX;
			}
			set
			{
				pESCAB_FAX = value;
			}
		}
		public string PESCAB_EMAIL
		{
			get
			{
				return pESCAB_EMAIL;
			}
			set
			{
				pESCAB_EMAIL = value;
			}
		}
		public int? Pescab_cob_cep
		{
			get
			{
				return pescab_cob_cep;
			}
			set
			{
				pescab_cob_cep = value;
			}
		}
		public string Pescab_cob_especie
		{
			get
			{
				return pescab_cob_especie;
			}
			set
			{
				pescab_cob_especie = value;
			}
		}
		public string Pescab_cob_endereco
		{
			get
			{
				return pescab_cob_endereco;
			}
			set
			{
				pescab_cob_endereco = value;
			}
		}
		public string Pescab_cob_numero
		{
			get
			{
				return pescab_cob_numero;
			}
			set
			{
				pescab_cob_numero = value;
			}
		}
		public string Pescab_cob_complemento
		{
			get
			{
				return pescab_cob_complemento;
			}
			set
			{
				pescab_cob_complemento = value;
			}
		}
		public string Pescab_cob_bairro
		{
			get
			{
				return pescab_cob_bairro;
			}
			set
			{
				pescab_cob_bairro = value;
			}
		}
		public string Pescab_cob_municipio
		{
			get
			{
				return pescab_cob_municipio;
			}
			set
			{
				pescab_cob_municipio = value;
			}
		}
		public string Pescab_cob_uf
		{
			get
			{
				return pescab_cob_uf;
			}
			set
			{
				pescab_cob_uf = value;
			}
		}
		public string Pescab_integracao
		{
			get
			{
				return pescab_integracao;
			}
			set
			{
				pescab_integracao = value;
			}
		}
		public string PESCAB_CODINOME
		{
			get
			{
				return pESCAB_CODINOME;
			}
			set
			{
				pESCAB_CODINOME = value;
			}
		}
		#endregion

		/// <summary>
		/// Duplica as aspas simples de um valor texto usado no SQL.
		/// </summary>
		private static string Escapa(string valor)
		{
			// A value such as it's becomes it''s, so the quote cannot end the SQL literal early. A
			// null input returns null, and string concatenation then writes nothing between the
			// surrounding quotes.
			return valor == null ? null : valor.Replace("'", "''");
		}

		/// <summary>
		/// Método para inserir um registro na tabela Pescab.
		/// </summary>
		public void Inserir()
		{
			// Inserir runs no key or required-field check. Whatever is currently in the properties
			// is written, and pescab_codigo is left out of the column list.
			bd = new AcessoDados(caminho,senha);
			// Every value, the numeric ones included, is wrapped in single quotes. For example,
			// Pescab_cep 12345 is written as '12345', and a null Pescab_visita is written as ''.
			string sql = @"insert into Pescab(pescab_nome, pescab_lc_especie, pescab_lc_endereco, pescab_lc_numero, pescab_lc_complemento, pescab_lc_bairro, pescab_lc_municipio, pescab_uf, pescab_cep, pescab_ie, pescab_rg, pescab_im, pescab_suframa, pescab_ramo, pescab_visita, status, PAISCODIGO, PESCAB_CONTATO, PESCAB_FONE, PESCAB_FAX, PESCAB_EMAIL, pescab_cob_cep, pescab_cob_especie, pescab_cob_endereco, pescab_cob_numero, pescab_cob_complemento, pescab_cob_bairro, pescab_cob_municipio, pescab_cob_uf, pescab_integracao, PESCAB_CODINOME) values('" + Escapa(Pescab_nome) + "','" + Escapa(Pescab_lc_especie) + "','" + Escapa(Pescab_lc_endereco) + "','" + Escapa(Pescab_lc_numero) + "','" + Escapa(Pescab_lc_complemento) + "','" + Escapa(Pescab_lc_bairro) + "','" + Escapa(Pescab_lc_municipio) + "','" + Escapa(Pescab_uf) + "','" + Pescab_cep.ToString() + "','" + Escapa(Pescab_ie) + "','" + Escapa(Pescab_rg) + "','" + Escapa(Pescab_im) + "','" + Escapa(Pescab_suframa) + "','" + Escapa(Pescab_ramo) + "','" + Pescab_visita.ToString() + "','" + Escapa(Status) + "','" + Escapa(PAISCODIGO) + "','" + Escapa(PESCAB_CONTATO) + "','" + Escapa(PESCAB_FONE) + "','" + Escapa(PESCAB_FAX) + "','" + Escapa(PESCAB_EMAIL) + "','" + Pescab_cob_cep.ToString() + "','" + Escapa(Pescab_cob_especie) + "','" + Escapa(Pescab_cob_endereco) + "','" + Escapa(Pescab_cob_numero) + "','" + Escapa(Pescab_cob_complemento) + "','" + Escapa(Pescab_cob_bairro) + "','" + Escapa(Pescab_cob_municipio) + "','" + Escapa(Pescab_cob_uf) + "','" + Escapa(Pescab_integracao) + "','" + Escapa(PESCAB_CODINOME) + "')";
			try
			{
				bd.ExecutarSQL(sql);
			}
			catch(Exception err)
			{
				// The new Exception carries err.ToString(), so its message holds the original
				// type, message and stack text, while the original exception type itself is not
				// kept.
				throw new Exception(err.ToString());
			}
		}
		/// <summary>
		/// Método para alterar um registro na tabela Pescab.
		/// </summary>
		public void Alterar()
		{
			// A key of zero or a negative key is rejected before any database work is done.
			if(Pescab_codigo <= 0) throw new Exception("Informe a chave do registro a ser alterado.");
			// ValidaCamposObrigatorios returns true when something is missing, so true here means
			// the update is refused.
			if(ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
			bd = new AcessoDados(caminho,senha);
			// Every column except the key is overwritten, so properties the caller has not set
			// replace the stored values with empty text. The key is appended without quotes
			// because it is compared as a number.
			string sql = @"update Pescab set pescab_nome='" + Escapa(Pescab_nome)  + "',pescab_lc_especie='" + Escapa(Pescab_lc_especie)  + "',pescab_lc_endereco='" + Escapa(Pescab_lc_endereco)  + "',pescab_lc_numero='" + Escapa(Pescab_lc_numero)  + "',pescab_lc_complemento='" + Escapa(Pescab_lc_complemento)  + "',pescab_lc_bairro='" + Escapa(Pescab_lc_bairro)  + "',pescab_lc_municipio='" + Escapa(Pescab_lc_municipio)  + "',pescab_uf='" + Escapa(Pescab_uf)  + "',pescab_cep='" + Pescab_cep.ToString()  + "',pescab_ie='" + Escapa(Pescab_ie)  + "',pescab_rg='" + Escapa(Pescab_rg)  + "',pescab_im='" + Escapa(Pescab_im)  + "',pescab_suframa='" + Escapa(Pescab_suframa)  + "',pescab_ramo='" + Escapa(Pescab_ramo)  + "',pescab_visita='" + Pescab_visita.ToString()  + "',status='" + Escapa(Status)  + "',PAISCODIGO='" + Escapa(PAISCODIGO)  + "',PESCAB_CONTATO='" + Escapa(PESCAB_CONTATO)  + "',PESCAB_FONE='" + Escapa(PESCAB_FONE)  + "',PESCAB_FAX='" + Escapa(PESCAB_FAX)  + "',PESCAB_EMAIL='" + Escapa(PESCAB_EMAIL)  + "',pescab_cob_cep='" + Pescab_cob_cep.ToString()  + "',pescab_cob_especie='" + Escapa(Pescab_cob_especie)  + "',pescab_cob_endereco='" + Escapa(Pescab_cob_endereco)  + "',pescab_cob_numero='" + Escapa(Pescab_cob_numero)  + "',pescab_cob_complemento='" + Escapa(Pescab_cob_complemento)  + "',pescab_cob_bairro='" + Escapa(Pescab_cob_bairro)  + "',pescab_cob_municipio='" + Escapa(Pescab_cob_municipio)  + "',pescab_cob_uf='" + Escapa(Pescab_cob_uf)  + "',pescab_integracao='" + Escapa(Pescab_integracao)  + "',PESCAB_CODINOME='" + Escapa(PESCAB_CODINOME)  + "' where Pescab_codigo=" + Pescab_codigo;
			try
			{
				bd.ExecutarSQL(sql);
			}
			catch(Exception err)
			{
				throw new Exception(err.ToString());
			}
		}
		/// <summary>
		/// Método para excluir um registro na tabela Pescab.
		/// </summary>
		public void Excluir()
		{
			// The same key guard as Alterar: zero or negative keys stop the call before a
			// connection is created.
			if(Pescab_codigo <= 0) throw new Exception("Informe a chave do registro a ser excluido.");
			bd = new AcessoDados(caminho,senha);
			// The key column is unique within the table, so at most one row is removed. Zero
			// matching rows is not treated as an error.
			string sql = "delete * from Pescab where Pescab_codigo=" + Pescab_codigo;
			try
			{
				bd.ExecutarSQL(sql);
			}
			catch(Exception err)
			{
				throw new Exception(err.ToString());
			}
		}
		/// <summary>
		/// Método para consultar registro(s) na tabela Pescab.
		/// </summary>
		public void Pesquisar()
		{
			// Pesquisar needs a positive key in Pescab_codigo before it is called; the same
			// property is then refilled from the row that is found.
			if(Pescab_codigo <= 0) throw new Exception("Informe a chave do registro a ser pesquisado.");
			bd = new AcessoDados(caminho,senha);
			string sql = "select * from Pescab where Pescab_codigo=" + Pescab_codigo;
			OleDbDataReader dr;
			try
			{
				// The connection is opened explicitly because the reader needs it to stay open
				// while the columns are read one by one.
				bd.AbreConexao();
				dr = bd.ExecutarDataReader(sql);
				// Only the first row is copied, which is enough because the query filters on the
				// key.
				if(dr.HasRows)
				{
					dr.Read();
					obteveRetorno = true;
					// Integer properties are assigned only when the column text is non-empty. For
					// a null column value, the property keeps whatever value it held before this
					// call.
					if(dr["pescab_codigo"].ToString() != string.Empty) Pescab_codigo = Convert.ToInt32(dr["pescab_codigo"]);
					// Text columns are always assigned, and a null column value becomes an empty
					// string through ToString.
					Pescab_nome = dr["pescab_nome"].ToString();
					Pescab_lc_especie = dr["pescab_lc_especie"].ToString();
					Pescab_lc_endereco = dr["pescab_lc_endereco"].ToString();
					Pescab_lc_numero = dr["pescab_lc_numero"].ToString();
					Pescab_lc_complemento = dr["pescab_lc_complemento"].ToString();
					Pescab_lc_bairro = dr["pescab_lc_bairro"].ToString();
					Pescab_lc_municipio = dr["pescab_lc_municipio"].ToString();
					Pescab_uf = dr["pescab_uf"].ToString();
					if(dr["pescab_cep"].ToString() != string.Empty) Pescab_cep = Convert.ToInt32(dr["pescab_cep"]);
					Pescab_ie = dr["pescab_ie"].ToString();
					Pescab_rg = dr["pescab_rg"].ToString();
					Pescab_im = dr["pescab_im"].ToString();
					Pescab_suframa = dr["pescab_suframa"].ToString();
					Pescab_ramo = dr["pescab_ramo"].ToString();
					if(dr["pescab_visita"].ToString() != string.Empty) Pescab_visita = Convert.ToInt32(dr["pescab_visita"]);
					Status = dr["status"].ToString();
					PAISCODIGO = dr["PAISCODIGO"].ToString();
					PESCAB_CONTATO = dr["PESCAB_CONTATO"].ToString();
					PESCAB_FONE = dr["PESCAB_FONE"].ToString();
					PESCAB_FAX = dr["PESCAB_FAX"].ToString();
					PESCAB_EMAIL = dr["PESCAB_EMAIL"].ToString();
					if(dr["pescab_cob_cep"].ToString() != string.Empty) Pescab_cob_cep = Convert.ToInt32(dr["pescab_cob_cep"]);
					Pescab_cob_especie = dr["pescab_cob_especie"].ToString();
					Pescab_cob_endereco = dr["pescab_cob_endereco"].ToString();
					Pescab_cob_numero = dr["pescab_cob_numero"].ToString();
					Pescab_cob_complemento = dr["pescab_cob_complemento"].ToString();
					Pescab_cob_bairro = dr["pescab_cob_bairro"].ToString();
					Pescab_cob_municipio = dr["pescab_cob_municipio"].ToString();
					Pescab_cob_uf = dr["pescab_cob_uf"].ToString();
					Pescab_integracao = dr["pescab_integracao"].ToString();
					PESCAB_CODINOME = dr["PESCAB_CODINOME"].ToString();
				}
				else
				{
					// When no row matches, every property keeps its earlier value, so callers must
					// test ObteveRetorno before trusting the fields.
					this.obteveRetorno = false;
				}
				// The connection is closed before the reader, and the reader is closed and
				// disposed only after the try block succeeds.
				bd.FechaConexao();
			}
			catch(Exception err)
			{
				throw new Exception(err.ToString());
			}
			dr.Close();
			dr.Dispose();
		}
		/// <summary>
		/// Método que retornar um DataSet na tabela Pescab.
		/// </summary>
		public DataSet Dados()
		{
			// This starting DataSet is replaced by whatever RetornaDataSet returns, and an error
			// leaves the method through the rethrow instead.
			DataSet ds = new DataSet();
			bd = new AcessoDados(caminho,senha);
			// Returns the entire table with no filter and ignores the instance's properties.
			string sql = "select * from Pescab";
			try
			{
				ds = bd.RetornaDataSet(sql);
			}
			catch(Exception err)
			{
				throw new Exception(err.ToString());
			}
			return ds;
		}

		public DataSet DadosCliente()
		{
		    DataSet ds = new DataSet();
		    bd = new AcessoDados(caminho,senha);
		    // The inner join keeps only Pescab rows whose code also appears in Pescli, so
		    // InserirCliente must insert both rows for a record to appear here.
		    string sql = @"SELECT pescab_codigo, pescab_nome, PESCAB_CONTATO, pescab_lc_especie, pescab_lc_endereco, pescab_lc_numero, pescab_lc_complemento, pescab_lc_bairro, pescab_lc_municipio, pescab_uf, pescab_cep, PESCAB_FONE, PESCAB_FAX, PESCAB_EMAIL, pescab_ie, pescab_rg, pescab_suframa, pescab_ramo from Pescab INNER JOIN Pescli ON Pescli.pescli_codigo = Pescab.pescab_codigo";
		    try
		    {
		        ds = bd.RetornaDataSet(sql);
		    }
		    catch (Exception err)
		    {
		        throw new Exception(err.ToString());
		    }
		    return ds;
		}
		
		/// <summary>
		/// Método que retorna um DataSet com base na chave primária na tabela Pescab.
		/// </summary>
		public DataSet DadosByChave()
		{
			DataSet ds = new DataSet();
			bd = new AcessoDados(caminho,senha);
			// The key check runs after the AcessoDados is created, but still before any query is
			// sent.
			if(Pescab_codigo <= 0) throw new Exception("Informe a chave do registro a ser pesquisado.");
			string sql = "select * from Pescab where Pescab_codigo=" + Pescab_codigo;
			try
			{
				ds = bd.RetornaDataSet(sql);
			}
			catch(Exception err)
			{
				throw new Exception(err.ToString());
			}
			return ds;
		}
		
		public int UltimoCodigo()
		{
			int codigo = 0;
			bd = new AcessoDados(caminho,senha);
			// Sorting the codes in descending order and taking the top row gives the highest code;
			// for codes 3, 7 and 12 the result is 12.
			string sql = "select top 1 pescab_codigo from Pescab order by pescab_codigo desc";
			try
			{
				bd.AbreConexao();
				OleDbDataReader dr = bd.ExecutarDataReader(sql);
				// An empty table leaves codigo at its starting value of 0, which callers receive
				// as the result.
				if(dr.HasRows)
				{
					dr.Read();
					codigo = Convert.ToInt32(dr["pescab_codigo"]);
				}
				bd.FechaConexao();
			}
			catch(Exception err)
			{
				throw new Exception(err.ToString());
			}
			return codigo;
		}

		public void InserirCliente()
        {
            bd = new AcessoDados(caminho, senha);
            // Unlike Inserir, this statement writes pescab_codigo explicitly and leaves out the
            // im, visita, status, cobrança, integracao and codinome columns. Pescab_codigo is
            // concatenated without quotes, as a number.
            string sql = "insert into Pescab(pescab_codigo, pescab_nome, pescab_lc_especie, pescab_lc_endereco, pescab_lc_numero, pescab_lc_complemento, pescab_lc_bairro, pescab_lc_municipio, pescab_uf, pescab_cep, pescab_ie, pescab_rg, pescab_suframa, pescab_ramo, PAISCODIGO, PESCAB_CONTATO, PESCAB_FONE, PESCAB_FAX, PESCAB_EMAIL) values(" + Pescab_codigo + ",'" + Escapa(Pescab_nome) + "','" + Escapa(Pescab_lc_especie) + "','" + Escapa(Pescab_lc_endereco) + "','" + Escapa(Pescab_lc_numero) + "','" + Escapa(Pescab_lc_complemento) + "','" + Escapa(Pescab_lc_bairro) + "','" + Escapa(Pescab_lc_municipio) + "','" + Escapa(Pescab_uf) + "','" + Pescab_cep.ToString() + "','" + Escapa(Pescab_ie) + "','" + Escapa(Pescab_rg) + "','" + Escapa(Pescab_suframa) + "','" + Escapa(Pescab_ramo) + "','" + Escapa(PAISCODIGO) + "','" + Escapa(PESCAB_CONTATO) + "','" + Escapa(PESCAB_FONE) + "','" + Escapa(PESCAB_FAX) + "','" + Escapa(PESCAB_EMAIL) + "')";
            try
            {
                // The Pescab row must exist before the Pescli row is added, because the second
                // step reuses its code.
                bd.ExecutarSQL(sql);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }

            // A second object writes the matching Pescli row under the same code, which is what
            // links the record to DadosCliente's join.
            var busPescli = new BusPescli();
            // Pescab_codigo is passed as-is, so the Pescli row gets the same value that was just
            // inserted into Pescab.
            busPescli.Pescli_codigo = Convert.ToInt32(Pescab_codigo);
            try
            {
                // If this step fails, the Pescab row from the first statement stays in the
                // database, since the two writes are separate calls.
                busPescli.InserirCliente();
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }
        /// <summary>
		/// Validação dos campos obrigatórios
		/// </summary>
		private bool ValidaCamposObrigatorios()
		{
			// Trim is called on every string property, so all of them must be non-null before
			// Alterar is called. The three integer fields count as missing only when they are
			// exactly 0.
			if(Pescab_nome.Trim() == string.Empty || Pescab_lc_especie.Trim() == string.Empty || Pescab_lc_endereco.Trim() == string.Empty || Pescab_lc_numero.Trim() == string.Empty || Pescab_lc_complemento.Trim() == string.Empty || Pescab_lc_bairro.Trim() == string.Empty || Pescab_lc_municipio.Trim() == string.Empty || Pescab_uf.Trim() == string.Empty || Pescab_cep == 0 || Pescab_ie.Trim() == string.Empty || Pescab_rg.Trim() == string.Empty || Pescab_im.Trim() == string.Empty || Pescab_suframa.Trim() == string.Empty || Pescab_ramo.Trim() == string.Empty || Pescab_visita == 0 || Status.Trim() == string.Empty || PAISCODIGO.Trim() == string.Empty || PESCAB_CONTATO.Trim() == string.Empty || PESCAB_FONE.Trim() == string.Empty || PESCAB_FAX.Trim() == string.Empty || PESCAB_EMAIL.Trim() == string.Empty || Pescab_cob_cep == 0 || Pescab_cob_especie.Trim() == string.Empty || Pescab_cob_endereco.Trim() == string.Empty || Pescab_cob_numero.Trim() == string.Empty || Pescab_cob_complemento.Trim() == string.Empty || Pescab_cob_bairro.Trim() == string.Empty || Pescab_cob_municipio.Trim() == string.Empty || Pescab_cob_uf.Trim() == string.Empty || Pescab_integracao.Trim() == string.Empty || PESCAB_CODINOME.Trim() == string.Empty) return true;
			else return false;
		}
    }
}
