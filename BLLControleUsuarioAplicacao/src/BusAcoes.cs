/*
 * Reads and writes rows of the Acoes table in usuarios.mdb, using the object's properties as the
 * current action record. Callers set the properties before Inserir, Alterar or a delete, and
 * Pesquisar or PesquisarPorChave overwrite them from a stored row. Every operation builds SQL text
 * by concatenation and opens a new AcessoDados on the shared path. TrataAspas doubles quotes in
 * text values and ListaIds rewrites id lists. Actions form a tree through idAcaoPai, which the
 * Dados* methods return level by level as DataSets. ImportarAcoes reads key-based rows from an XML
 * file, turns parent and application keys into ids, and saves the new rows in one batch.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CamadaAcessoDados;

namespace BLLControleUsuarioAplicacao
{
	/// <summary>
	/// Holds one action record and does all of its persistence. One instance is reused across
	/// calls, so values left by one call feed the next: IdAcao, Chave and IdAcaoPai set by Inserir
	/// or a lookup are read by later methods, and ImportarAcoes relies on this.
	/// </summary>
	public class BusAcoes : IDisposable, IBLLControleUsuarioAplicacao
	{

		// Variaveis Globais
		private AcessoDados bd;

		/// <summary>
		/// Built by the field initializer when the instance is created, so
		/// BusPermissoes.DiretorioDados must already hold the data directory at that moment. It
		/// must end in a path separator, because the file name is appended directly. Later changes
		/// to it do not reach an existing instance.
		/// </summary>
		private string caminho = BusPermissoes.DiretorioDados + "usuarios.mdb";

		/// <summary>
		/// Guards Dispose so its body runs only once. The body releases nothing, because each
		/// operation creates its own AcessoDados.
		/// </summary>
		private bool disposed = false;
		/// <summary>
		/// Set only by Pesquisar and PesquisarPorChave: true when the last lookup found a row,
		/// false when it found none. Every other method leaves it as it was.
		/// </summary>
		private bool obteveRetorno = false;

		public BusAcoes()
		{
		}

		/// <summary>
		/// Runs Dispose(false) only when Dispose() was never called, because Dispose() suppresses
		/// finalization.
		/// </summary>
		~BusAcoes()
		{
			Dispose(false);
		}
	
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Shared by Dispose() and the finalizer. The disposing flag says whether managed members
		/// may be touched, but both branches are empty, so the only effect is setting disposed.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if(disposing)
				{
				}
			}
			disposed = true;
		}

		public bool ObteveRetorno
		{
			get{return obteveRetorno;}
		}

		private int idAcao;
		public int IdAcao
		{
			get{return idAcao;}
			set{idAcao = value;}
		}

		/// <summary>
		/// Null marks a root action. Inserir makes a type 1 or 8 action that has no parent point at
		/// its own id, and PesquisarFilhos skips such self-references when counting children.
		/// </summary>
		private int? idAcaoPai;
		public int? IdAcaoPai
		{
			get{return idAcaoPai;}
			set{idAcaoPai = value;}
		}

		private int idTipoAcao;
		public int IdTipoAcao
		{
			get{return idTipoAcao;}
			set{idTipoAcao = value;}
		}

		private int idAplicacao;
		public int IdAplicacao
		{
			get{return idAplicacao;}
			set{idAplicacao = value;}
		}

		private string acaoPT;
		public string AcaoPT
		{
			get{return acaoPT;}
			set{acaoPT = value;}
		}

		private string acaoEN;
		public string AcaoEN
		{
			get{return acaoEN;}
			set{acaoEN = value;}
		}

		private string acaoES;
		public string AcaoES
		{
			get{return acaoES;}
			set{acaoES = value;}
		}

		/// <summary>
		/// Exact-match key used by PesquisarPorChave and ExcluirPorChave, by Inserir to find the id
		/// of the row it just added, and by ImportarAcoes to decide whether a file row already
		/// exists.
		/// </summary>
		private string chave;
		public string Chave
		{
			get{return chave;}
			set{chave = value;}
		}

		private string observacoesPT;
		public string ObservacoesPT
		{
			get{return observacoesPT;}
			set{observacoesPT = value;}
		}

		private string observacoesEN;
		public string ObservacoesEN
		{
			get{return observacoesEN;}
			set{observacoesEN = value;}
		}

		private string observacoesES;
		public string ObservacoesES
		{
			get{return observacoesES;}
			set{observacoesES = value;}
		}

		/// <summary>
		/// Written into SQL as the bool's ToString, unquoted True or False. DadosArvore level 5 and
		/// DadosArvoreNavegador level 2 list only actions stored with Exibir=True.
		/// </summary>
		private bool exibir;
		public bool Exibir
		{
            get { return exibir; }
            set { exibir = value; }
		}	

		private string linhaComando;
		public string LinhaComando
		{
			get{return linhaComando;}
			set{linhaComando = value;}
		}

		private string diretorioInicial;
		public string DiretorioInicial
		{
			get{return diretorioInicial;}
			set{diretorioInicial = value;}
		}

		private string parametros;
		public string Parametros
		{
            get { return parametros; }
            set { parametros = value; }
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside its quoted SQL literal; for example,
		/// d'agua becomes d''agua. Null returns null, which string concatenation turns into an
		/// empty literal ''.
		/// </summary>
		private static string TrataAspas(string valor)
		{
			return valor == null ? null : valor.Replace("'", "''");
		}

		/// <summary>
		/// Rewrites a comma-separated id list for an SQL in(...) clause. Each part is trimmed of
		/// spaces and single quotes, parsed as an int and written back in invariant form, so " 3,
		/// '07'" becomes "3,7". An empty or non-numeric part makes int.Parse throw FormatException,
		/// and a null list throws on Split.
		/// </summary>
		private static string ListaIds(string valores)
		{
			string[] partes = valores.Split(',');
			for (int i = 0; i < partes.Length; i++)
				partes[i] = int.Parse(partes[i].Trim().Trim('\''), System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
			return String.Join(",", partes);
		}

		/// <summary>
		/// Inserts the current properties as a new row, then reloads that row by Chave so IdAcao
		/// and the other properties hold the stored values. Chave must identify the new row alone,
		/// because the reload reads the first row with that key.
		/// </summary>
		public void Inserir()
		{
			string sql;
			bool temAcaoPai = false;

			// ValidaCamposObrigatorios returns true when something is missing, so this throws
			// before any database access, and this exception reaches the caller without being
			// rewrapped.
			if (this.ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");

			bd = new AcessoDados(caminho);

			// The two statements differ only in the idAcaoPai column. With no parent, that column
			// is left out of the insert entirely.
			if (IdAcaoPai!=null)
			{
				temAcaoPai = true;
				// Ids go in as quoted text such as '5', Exibir as an unquoted True or False, and
				// every text column passes through TrataAspas.
				sql = "insert into Acoes(" +
					"idAcaoPai, idTipoAcao, idAplicacao, " +
					"AcaoPT, AcaoEN, AcaoES, Chave, LinhaComando, DiretorioInicial, Parametros, " +
					"ObservacoesPT, ObservacoesEN, ObservacoesES, Exibir) " +
					"values('" + 
					this.IdAcaoPai.ToString() + "','" + 
					this.IdTipoAcao.ToString() + "','" + 
					this.IdAplicacao.ToString() + "','" + 
					TrataAspas(this.AcaoPT) + "','" + 
					TrataAspas(this.AcaoEN) + "','" + 
					TrataAspas(this.AcaoES) + "','" + 
					TrataAspas(this.Chave) + "','" + 
					TrataAspas(this.LinhaComando) + "','" + 
					TrataAspas(this.DiretorioInicial) + "','" + 
					TrataAspas(this.Parametros) + "','" + 
					TrataAspas(this.ObservacoesPT) + "','" + 
					TrataAspas(this.ObservacoesEN) + "','" + 
					TrataAspas(this.ObservacoesES) + "'," + 
					this.Exibir + 
					")";
			}
			else
			{
				sql = "insert into Acoes(" +
					"idTipoAcao, idAplicacao, " +
					"AcaoPT, AcaoEN, AcaoES, Chave, LinhaComando, DiretorioInicial, Parametros, " +
					"ObservacoesPT, ObservacoesEN, ObservacoesES, Exibir) " +
					"values('" + 
					this.IdTipoAcao.ToString() + "','" + 
					this.IdAplicacao.ToString() + "','" + 
					TrataAspas(this.AcaoPT) + "','" + 
					TrataAspas(this.AcaoEN) + "','" + 
					TrataAspas(this.AcaoES) + "','" + 
					TrataAspas(this.Chave) + "','" + 
					TrataAspas(this.LinhaComando) + "','" + 
					TrataAspas(this.DiretorioInicial) + "','" + 
					TrataAspas(this.Parametros) + "','" + 
					TrataAspas(this.ObservacoesPT) + "','" + 
					TrataAspas(this.ObservacoesEN) + "','" + 
					TrataAspas(this.ObservacoesES) + "'," + 
					this.Exibir + 
					")";
			}

			try 
			{
				bd.ExecutarSQL(sql);

				// Reloading by Chave is how the generated idAcao becomes known. It also sets
				// obteveRetorno and overwrites every property with the stored values.
				this.PesquisarPorChave();
				// A type 1 or 8 action inserted without a parent becomes its own parent. For
				// example, new id 42 gets idAcaoPai 42 through a second statement issued by
				// Alterar.
				if (this.IdTipoAcao == 1 || this.IdTipoAcao == 8)
				{
					if (!temAcaoPai)
					{
						this.IdAcaoPai = this.IdAcao;
						this.Alterar();
					}
				}
			} 
			catch(Exception erro) 
			{
				// Rewraps any failure as a plain Exception whose message is the original's full
				// ToString, stack trace included. The original exception type is lost and no
				// InnerException is set.
				throw new Exception(erro.ToString());
			}
		}

		/// <summary>
		/// Overwrites every column of the row whose idAcao equals IdAcao with the current
		/// properties. An IdAcao of zero or less throws before the required fields are checked.
		/// </summary>
		public void Alterar()
		{
			string sql = "";

			if (IdAcao <= 0)
				throw new Exception("Informe a chave do registro a ser alterado.");

			if (this.ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");

			bd = new AcessoDados(caminho);

			// When IdAcaoPai is null, the update leaves idAcaoPai out, so a stored parent stays as
			// it was instead of being cleared.
			if (IdAcaoPai!=null)
			{
				sql = "update Acoes set " +
					"idAcaoPai='" + this.IdAcaoPai.ToString() + "'," +
					"idTipoAcao='" + this.IdTipoAcao.ToString() + "'," +
					"idAplicacao='" + this.IdAplicacao.ToString() + "'," +
					"AcaoPT='" + TrataAspas(this.AcaoPT) + "'," +
					"AcaoEN='" + TrataAspas(this.AcaoEN) + "'," +
					"AcaoES='" + TrataAspas(this.AcaoES) + "'," +
					"Chave='" + TrataAspas(this.Chave) + "'," +
					"LinhaComando='" + TrataAspas(this.LinhaComando) + "'," +
					"DiretorioInicial='" + TrataAspas(this.DiretorioInicial) + "'," +
					"Parametros='" + TrataAspas(this.Parametros) + "'," +
					"ObservacoesPT='" + TrataAspas(this.ObservacoesPT) + "'," +
					"ObservacoesEN='" + TrataAspas(this.ObservacoesEN) + "'," +
					"ObservacoesES='" + TrataAspas(this.ObservacoesES) + "'," +
					"Exibir=" + this.Exibir + 
					" where IdAcao=" + this.IdAcao;
			}
			else
			{
				sql = "update Acoes set " +
					"idTipoAcao='" + this.IdTipoAcao.ToString() + "'," +
					"idAplicacao='" + this.IdAplicacao.ToString() + "'," +
					"AcaoPT='" + TrataAspas(this.AcaoPT) + "'," +
					"AcaoEN='" + TrataAspas(this.AcaoEN) + "'," +
					"AcaoES='" + TrataAspas(this.AcaoES) + "'," +
					"Chave='" + TrataAspas(this.Chave) + "'," +
					"LinhaComando='" + TrataAspas(this.LinhaComando) + "'," +
					"DiretorioInicial='" + TrataAspas(this.DiretorioInicial) + "'," +
					"Parametros='" + TrataAspas(this.Parametros) + "'," +
					"ObservacoesPT='" + TrataAspas(this.ObservacoesPT) + "'," +
					"ObservacoesEN='" + TrataAspas(this.ObservacoesEN) + "'," +
					"ObservacoesES='" + TrataAspas(this.ObservacoesES) + "'," +
					"Exibir=" + this.Exibir + 
					" where IdAcao=" + this.IdAcao;
			}

			try 
			{
				bd.ExecutarSQL(sql);

			} 
			catch(Exception erro) 
			{
				throw new Exception(erro.ToString());
			}
		}

		/// <summary>
		/// Deletes the row whose idAcao equals IdAcao, using the Jet form delete *. Rows that name
		/// it in idAcaoPai are not touched here.
		/// </summary>
		public void Excluir()
		{
			if (IdAcao <= 0)
				throw new Exception("Informe a chave do registro a ser excluido.");

			bd = new AcessoDados(caminho);

			string sql = "delete * from Acoes where IdAcao=" + this.IdAcao;

			try 
			{
				bd.ExecutarSQL(sql);

			} 
			catch(Exception erro) 
			{
				throw new Exception(erro.ToString());
			}
		}

		/// <summary>
		/// Deletes every row whose Chave equals the property exactly. Only the empty string is
		/// rejected: a null Chave passes the check and, through TrataAspas, becomes the literal ''.
		/// </summary>
		public void ExcluirPorChave()
		{
			if (Chave == String.Empty)
				throw new Exception("Informe a chave do registro a ser excluido.");

			bd = new AcessoDados(caminho);

			string sql = "delete * from Acoes where Chave='" + TrataAspas(Chave) + "'";

			try 
			{
				bd.ExecutarSQL(sql);

			} 
			catch(Exception erro) 
			{
				throw new Exception(erro.ToString());
			}
		}

		/// <summary>
		/// Loads the row whose idAcao equals IdAcao into the properties. When no row matches,
		/// obteveRetorno becomes false and every property keeps its previous value, so callers must
		/// read ObteveRetorno before trusting them.
		/// </summary>
		public void Pesquisar()
		{
			if (IdAcao <= 0)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			bd = new AcessoDados(caminho);

			string sql = "select * from Acoes where IdAcao=" + IdAcao;

			OleDbDataReader rd;

			try
			{
				bd.AbreConexao();

				rd = bd.ExecutarDataReader(sql);

				// Checking HasRows before Read means an empty result leaves the properties
				// untouched. Only the first row is read.
				if (rd.HasRows == true)
				{
					rd.Read();

					obteveRetorno = true;

					// Text columns go through ToString, so a database null arrives as an empty
					// string, while Convert.ToInt32 and Convert.ToBoolean throw on a null column.
					IdAcao = Convert.ToInt32(rd["idAcao"]);
					IdTipoAcao = Convert.ToInt32(rd["idTipoAcao"]);
					IdAplicacao = Convert.ToInt32(rd["idAplicacao"]);
					AcaoPT = rd["AcaoPT"].ToString();
					AcaoEN = rd["AcaoEN"].ToString();
					AcaoES = rd["AcaoES"].ToString();
					Chave = rd["Chave"].ToString();
					LinhaComando = rd["LinhaComando"].ToString();
					DiretorioInicial = rd["DiretorioInicial"].ToString();
					Parametros = rd["Parametros"].ToString();
					ObservacoesPT = rd["ObservacoesPT"].ToString();
					ObservacoesEN = rd["ObservacoesEN"].ToString();
					ObservacoesES = rd["ObservacoesES"].ToString();
					Exibir = Convert.ToBoolean(rd["Exibir"]);

					// idAcaoPai is the only column mapped from DBNull to null, because IdAcaoPai
					// is the only nullable property.
					if (rd["idAcaoPai"] != System.DBNull.Value)
						IdAcaoPai = Convert.ToInt32(rd["idAcaoPai"]);
					else
						IdAcaoPai = null;
				}
				else
				{
					obteveRetorno = false;
				}
				bd.FechaConexao();
			}
			catch(Exception erro) 
			{
				throw new Exception(erro.ToString());
			}

			rd.Close();
			rd.Dispose();

		}

		/// <summary>
		/// Loads a record the same way as Pesquisar but matches Chave exactly; Inserir calls it to
		/// learn a new row's id. Like ExcluirPorChave, it rejects only the empty string, not null.
		/// </summary>
		public void PesquisarPorChave()
		{
			if (Chave == String.Empty)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			bd = new AcessoDados(caminho);

			string sql = "select * from Acoes where Chave='" + TrataAspas(Chave) + "'";

			OleDbDataReader rd;

			try
			{
				bd.AbreConexao();

				rd = bd.ExecutarDataReader(sql);

				if (rd.HasRows == true)
				{
					rd.Read();

					obteveRetorno = true;

					IdAcao = Convert.ToInt32(rd["idAcao"]);
					IdTipoAcao = Convert.ToInt32(rd["idTipoAcao"]);
					IdAplicacao = Convert.ToInt32(rd["idAplicacao"]);
					AcaoPT = rd["AcaoPT"].ToString();
					AcaoEN = rd["AcaoEN"].ToString();
					AcaoES = rd["AcaoES"].ToString();
					Chave = rd["Chave"].ToString();
					LinhaComando = rd["LinhaComando"].ToString();
					DiretorioInicial = rd["DiretorioInicial"].ToString();
					Parametros = rd["Parametros"].ToString();
					ObservacoesPT = rd["ObservacoesPT"].ToString();
					ObservacoesEN = rd["ObservacoesEN"].ToString();
					ObservacoesES = rd["ObservacoesES"].ToString();
					Exibir = Convert.ToBoolean(rd["Exibir"]);

					if (rd["idAcaoPai"] != System.DBNull.Value)
						IdAcaoPai = Convert.ToInt32(rd["idAcaoPai"]);
					else
						IdAcaoPai = null;
				}
				else
				{
					obteveRetorno = false;
				}
				bd.FechaConexao();
			}
			catch(Exception erro) 
			{
				throw new Exception(erro.ToString());
			}

			rd.Close();
			rd.Dispose();
		}

		/// <summary>
		/// Counts the direct children of IdAcao by reading every row whose idAcaoPai equals it and
		/// skipping a row that is its own parent. Example: root 10 stored with idAcaoPai 10, plus
		/// children 11 and 12, gives three rows and a count of 2.
		/// </summary>
		public int PesquisarFilhos()
		{
			int i = 0;

			if (IdAcao <= 0)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			bd = new AcessoDados(caminho);

			string sql = "select * from Acoes where IdAcaoPai=" + this.IdAcao + " order by idAcao";

			OleDbDataReader rd;

			try
			{
				bd.AbreConexao();

				rd = bd.ExecutarDataReader(sql);

				if (rd.HasRows == true)
				{
					while(rd.Read())
					{
						// idAcaoPai cannot be null in these rows, because the query already
						// required it to equal IdAcao.
						if (Convert.ToInt32(rd["idAcao"]) != Convert.ToInt32(rd["idAcaoPai"]))
							i++;
					}
				}
				bd.FechaConexao();
			}
			catch(Exception erro) 
			{
				throw new Exception(erro.ToString());
			}

			rd.Close();
			rd.Dispose();

			return i;
		}

		/// <summary>
		/// Returns the idAcao of the first parentless type 9 action in application idAplicacaoAux,
		/// or 0 when there is none. Only an argument of 0 throws.
		/// </summary>
		public int PesquisarAcaoAplicacao(int idAplicacaoAux)
		{
			int i = 0;

			if (idAplicacaoAux == 0)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			bd = new AcessoDados(caminho);

			// isnull(column) is the Jet SQL function, true when the column holds null.
			string sql = "select * from Acoes where idTipoAcao=9 and " + 
				"isnull(idAcaoPai) and idAplicacao=" + idAplicacaoAux;

			OleDbDataReader rd;

			try
			{
				bd.AbreConexao();

				rd = bd.ExecutarDataReader(sql);

				if (rd.HasRows == true)
				{
					rd.Read();

					i = Convert.ToInt32(rd["idAcao"]);
				}
				bd.FechaConexao();
			}
			catch(Exception erro) 
			{
				throw new Exception(erro.ToString());
			}

			rd.Close();
			rd.Dispose();

			return i;
		}

		/// <summary>
		/// Returns every column and row of Acoes in one table through RetornaDataSet.
		/// </summary>
		public DataSet Dados()
		{
			DataSet myDS = new DataSet();

			bd = new AcessoDados(caminho);

			string sql = "select * from Acoes";

			try
			{
				myDS = bd.RetornaDataSet(sql);
			}
			catch(Exception erro) 
			{
				throw new Exception(erro.ToString());
			}

			return myDS;
		}

		/// <summary>
		/// Adds display text for a grid: the application's AplicacaoPT, the type's TipoAcao, and
		/// the parent's AcaoPT as AcaoPai. The inner joins drop actions whose application or type
		/// row is missing. The left join on the alias AcoesPai keeps parentless actions, with
		/// AcaoPai null, and a self-parented root shows its own AcaoPT as AcaoPai.
		/// </summary>
		public DataSet DadosGrid()
		{
			DataSet myDS = new DataSet();

			bd = new AcessoDados(caminho);

			string sql = "select Acoes.idAcao, " +
				"Aplicacoes.AplicacaoPT, " +
				"TiposAcoes.TipoAcao, " +
				"AcoesPai.AcaoPT AS AcaoPai, " +
				"Acoes.idAplicacao, " +
				"Acoes.idTipoAcao, " +
				"Acoes.idAcaoPai, " +
				"Acoes.AcaoPT, " +
				"Acoes.AcaoEN, " +
				"Acoes.AcaoES, " +
				"Acoes.Chave, " +
				"Acoes.LinhaComando, " +
				"Acoes.DiretorioInicial, " +
				"Acoes.Parametros, " +
				"Acoes.ObservacoesPT, " +
				"Acoes.ObservacoesEN, " +
				"Acoes.ObservacoesES, " +
				"Acoes.Exibir  " +
				"from ((Acoes " +
				"INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao) " +
				"INNER JOIN TiposAcoes ON TiposAcoes.idTipoAcao = Acoes.idTipoAcao) " +
				"LEFT OUTER JOIN Acoes AS AcoesPai ON AcoesPai.idAcao = Acoes.idAcaoPai";

			try
			{
				myDS = bd.RetornaDataSet(sql);
			}
			catch(Exception erro) 
			{
				throw new Exception(erro.ToString());
			}

			return myDS;
		}

		/// <summary>
		/// Returns the row whose idAcao equals IdAcao as a DataSet. Unlike Pesquisar, 0 is accepted
		/// and only negative values throw. ImportarAcoes passes 0 to get a table with the Acoes
		/// columns to fill, so any row stored with idAcao 0 would come along too.
		/// </summary>
		public DataSet DadosByChave()
		{
			DataSet myDS = new DataSet();

			bd = new AcessoDados(caminho);
			
			if (this.IdAcao < 0)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			string sql = "select * from Acoes where IdAcao=" + IdAcao;

			try
			{
				myDS = bd.RetornaDataSet(sql);
			}
			catch(Exception erro) 
			{
				throw new Exception(erro.ToString());
			}

			return myDS;
		}

		/// <summary>
		/// Returns one level of the action tree, chosen by nivel. chave is an application id for
		/// levels 1 and 2, an action id for level 3, and a group id for levels 4 and 5. A negative
		/// nivel throws; any other unlisted value sends an empty SQL string to RetornaDataSet.
		/// </summary>
		public DataSet DadosArvore(int nivel, int chave)
		{
			DataSet myDS = new DataSet();

			bd = new AcessoDados(caminho);

			if (nivel < 0)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			string sql;

			switch (nivel)
			{
				case 0:

					// Level 0 lists every application with its Principal flag.
					sql = "select distinct Aplicacoes.idAplicacao, Aplicacoes.AplicacaoPT, Aplicacoes.Principal " +
						"from Aplicacoes";

					break;

				case 1:

					// Level 1 lists the parentless actions of application chave in id order.
					// Actions that Inserir made their own parent have a non-null idAcaoPai, so
					// they appear at level 2 instead.
					sql = "select distinct Acoes.idAcao, Acoes.AcaoPT " +
						"from Acoes " +
						"INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao " +
						"where isnull(IdAcaoPai) and Aplicacoes.idAplicacao=" + chave + 
						" order by idAcao";

					break;

				case 2:

					// Level 2 lists every action with a parent in application chave except type 2.
					// The ordering keeps each parent's children together, sorted by
					// TiposAcoes.Ordem and then by id.
					sql = "select Acoes.idAcao, " +
						"Acoes.idAcaoPai, " +
						"Acoes.AcaoPT, " +
						"Acoes.Chave, " +
						"TiposAcoes.TipoAcao " +
						"from Acoes " +
						"INNER JOIN TiposAcoes ON TiposAcoes.idTipoAcao = Acoes.idTipoAcao " +
						"where not isnull(Acoes.idAcaoPai) and TiposAcoes.idTipoAcao <> 2 and Acoes.idAplicacao = " + chave +
						" order by Acoes.idAcaoPai, TiposAcoes.Ordem, Acoes.idAcao";

					break;

				case 3:

					// Level 3 lists the direct children of action chave.
					sql = "select Acoes.idAcao, Acoes.idAcaoPai, Acoes.AcaoPT " +
						"from Acoes " +
						"where idAcaoPai=" + chave +
						" order by Acoes.idAcao";

					break;

				case 4:

					// Level 4 lists the applications that have at least one action linked to group
					// chave through AcoesGrupos, excluding type 7. distinct collapses the
					// duplicates produced when several actions match.
					sql = "select distinct Aplicacoes.idAplicacao, Aplicacoes.AplicacaoPT, Aplicacoes.AplicacaoEN, Aplicacoes.AplicacaoES, Aplicacoes.Executavel, Aplicacoes.Parametros, Aplicacoes.Principal, Aplicacoes.ArquivosPrograma from ((AcoesGrupos INNER JOIN Acoes ON Acoes.idAcao = AcoesGrupos.idAcao) INNER JOIN Grupos ON Grupos.idGrupo = AcoesGrupos.idGrupo) INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao WHERE Grupos.idGrupo in(" + chave + ") and Acoes.idTipoAcao <> 7";

					break;

				case 5:

					// Level 5 lists the displayable actions of application IdAplicacao, taken from
					// the property rather than from chave, that are granted to group chave. Types
					// 2, 6 and 7 are excluded, and the order is the same as level 2.
					sql = "select Acoes.idAcao, Acoes.idAcaoPai, Acoes.idAplicacao, Acoes.AcaoPT, Acoes.AcaoEN, Acoes.AcaoES, Aplicacoes.AplicacaoPT, Grupos.Grupo, Acoes.Chave, TiposAcoes.TipoAcao, Acoes.ObservacoesPT, Acoes.ObservacoesEN, Acoes.ObservacoesES, Aplicacoes.Executavel, Aplicacoes.ArquivosPrograma, Aplicacoes.Parametros, Acoes.LinhaComando, Acoes.DiretorioInicial, Acoes.Parametros from (((AcoesGrupos INNER JOIN Acoes ON Acoes.idAcao = AcoesGrupos.idAcao) INNER JOIN Grupos ON Grupos.idGrupo = AcoesGrupos.idGrupo) INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao) INNER JOIN TiposAcoes ON TiposAcoes.idTipoAcao = Acoes.idTipoAcao WHERE not isnull(Acoes.idAcaoPai) and TiposAcoes.idTipoAcao not in(2,6,7) and Acoes.idAplicacao = " + this.IdAplicacao + " and Grupos.idGrupo=" + chave + " and Acoes.Exibir=True order by Acoes.idAcaoPai, TiposAcoes.Ordem, Acoes.idAcao";

					break;

				// Opção de Sobre
				case 6:   

					// Level 6 lists only the application whose idAplicacao is 6.
					sql = "select distinct Aplicacoes.idAplicacao, Aplicacoes.AplicacaoPT, Aplicacoes.Principal from Aplicacoes where idAplicacao=6";

					break;

				default:  		// Default

					sql = "";
					break;
			}

			try
			{
				myDS = bd.RetornaDataSet(sql);
			}
			catch(Exception erro) 
			{
				throw new Exception(erro.ToString());
			}

			return myDS;
		}

		/// <summary>
		/// Builds the navigator tree for BusPermissoes.IdUsuario. It merges what the groups in
		/// grupo grant (sql) with what AcoesUsuarios grants that user directly (sql2). grupo is a
		/// comma-separated list passed through ListaIds. Only level 1 (applications) and level 2
		/// (actions of application IdAplicacao) are handled; any other non-negative level returns a
		/// DataSet with no tables.
		/// </summary>
		public DataSet DadosArvoreNavegador(int nivel, string grupo)
		{
			DataSet myDS = new DataSet();
			DataSet ds = new DataSet();
			DataSet ds1 = new DataSet();

			string sql = "";
			string sql2 = "";

			if (nivel < 0)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			switch (nivel)
			{
				case 1:

					// Level 1 group part: active applications reached by any action of the listed
					// groups, excluding type 7.
					sql = "select distinct Aplicacoes.idAplicacao, Aplicacoes.AplicacaoPT, Aplicacoes.AplicacaoEN, Aplicacoes.AplicacaoES, Aplicacoes.Executavel, Aplicacoes.Parametros, Aplicacoes.Principal, Aplicacoes.ArquivosPrograma from ((AcoesGrupos INNER JOIN Acoes ON Acoes.idAcao = AcoesGrupos.idAcao) INNER JOIN Grupos ON Grupos.idGrupo = AcoesGrupos.idGrupo) INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao WHERE Grupos.idGrupo in(" + ListaIds(grupo) + ") and Acoes.idTipoAcao <> 7 and Aplicacoes.Ativa=True";

					// Level 1 user part: active applications reached by actions the user is
					// allowed directly (Permitir=True).
					sql2 = "select distinct Aplicacoes.idAplicacao, Aplicacoes.AplicacaoPT, Aplicacoes.AplicacaoEN, Aplicacoes.AplicacaoES, Aplicacoes.Executavel, Aplicacoes.Parametros, Aplicacoes.Principal, Aplicacoes.ArquivosPrograma from ((AcoesUsuarios INNER JOIN Acoes ON Acoes.idAcao = AcoesUsuarios.idAcao) INNER JOIN Usuarios ON Usuarios.idUsuario = AcoesUsuarios.idUsuario) INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao WHERE Usuarios.idUsuario=" + BusPermissoes.IdUsuario + " and Acoes.idTipoAcao <> 7 and AcoesUsuarios.Permitir=True and Aplicacoes.Ativa=True";

					break;

				case 2:

					// Level 2 group part: displayable actions of application IdAplicacao granted
					// to any listed group, minus those the user is denied in AcoesUsuarios
					// (Permitir=False). group by merges an action granted by several groups into a
					// single row.
					sql = "select Acoes.idAcao, Acoes.idAcaoPai, Acoes.idAplicacao, Acoes.AcaoPT, Acoes.AcaoEN, Acoes.AcaoES, Aplicacoes.AplicacaoPT, Acoes.Chave, TiposAcoes.TipoAcao, Acoes.ObservacoesPT, Acoes.ObservacoesEN, Acoes.ObservacoesES, Aplicacoes.Executavel, Aplicacoes.ArquivosPrograma, Aplicacoes.Parametros, Acoes.LinhaComando, Acoes.DiretorioInicial, Acoes.Parametros, TiposAcoes.Ordem from (((AcoesGrupos INNER JOIN Acoes ON Acoes.idAcao = AcoesGrupos.idAcao) INNER JOIN Grupos ON Grupos.idGrupo = AcoesGrupos.idGrupo) INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao) INNER JOIN TiposAcoes ON TiposAcoes.idTipoAcao = Acoes.idTipoAcao WHERE not isnull(Acoes.idAcaoPai) and TiposAcoes.idTipoAcao not in(2,6,7) and Acoes.idAplicacao = " + this.IdAplicacao + " and Grupos.idGrupo in(" + ListaIds(grupo) + ") and Acoes.Exibir=True and Acoes.idAcao not in(select idAcao from AcoesUsuarios where idUsuario=" + BusPermissoes.IdUsuario + " and AcoesUsuarios.Permitir=False) group by Acoes.idAcao, Acoes.idAcaoPai, Acoes.idAplicacao, Acoes.AcaoPT, Acoes.AcaoEN, Acoes.AcaoES, Aplicacoes.AplicacaoPT, Acoes.Chave, TiposAcoes.TipoAcao, Acoes.ObservacoesPT, Acoes.ObservacoesEN, Acoes.ObservacoesES, Aplicacoes.Executavel, Aplicacoes.ArquivosPrograma, Aplicacoes.Parametros, Acoes.LinhaComando, Acoes.DiretorioInicial, Acoes.Parametros, TiposAcoes.Ordem order by Acoes.idAcaoPai, TiposAcoes.Ordem, Acoes.idAcao";

					// Level 2 user part: the same columns for actions granted to the user
					// directly. Both Aplicacoes and Acoes supply a Parametros column, and the
					// merge below reads them as Aplicacoes.Parametros and Acoes.Parametros.
					sql2 = "select Acoes.idAcao, Acoes.idAcaoPai, Acoes.idAplicacao, Acoes.AcaoPT, Acoes.AcaoEN, Acoes.AcaoES, Aplicacoes.AplicacaoPT, Acoes.Chave, TiposAcoes.TipoAcao, Acoes.ObservacoesPT, Acoes.ObservacoesEN, Acoes.ObservacoesES, Aplicacoes.Executavel, Aplicacoes.ArquivosPrograma, Aplicacoes.Parametros, Acoes.LinhaComando, Acoes.DiretorioInicial, Acoes.Parametros, TiposAcoes.Ordem from (((AcoesUsuarios INNER JOIN Acoes ON Acoes.idAcao = AcoesUsuarios.idAcao) INNER JOIN Usuarios ON Usuarios.idUsuario = AcoesUsuarios.idUsuario) INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao) INNER JOIN TiposAcoes ON TiposAcoes.idTipoAcao = Acoes.idTipoAcao WHERE not isnull(Acoes.idAcaoPai) and TiposAcoes.idTipoAcao not in(2,6,7) and Acoes.idAplicacao = " + this.IdAplicacao + " and Usuarios.idUsuario=" + BusPermissoes.IdUsuario + " and Acoes.Exibir=True and AcoesUsuarios.Permitir=True group by Acoes.idAcao, Acoes.idAcaoPai, Acoes.idAplicacao, Acoes.AcaoPT, Acoes.AcaoEN, Acoes.AcaoES, Aplicacoes.AplicacaoPT, Acoes.Chave, TiposAcoes.TipoAcao, Acoes.ObservacoesPT, Acoes.ObservacoesEN, Acoes.ObservacoesES, Aplicacoes.Executavel, Aplicacoes.ArquivosPrograma, Aplicacoes.Parametros, Acoes.LinhaComando, Acoes.DiretorioInicial, Acoes.Parametros, TiposAcoes.Ordem order by Acoes.idAcaoPai, TiposAcoes.Ordem, Acoes.idAcao";

					break;

				default:

					sql = "";
					break;
			}

			DataTable itemAplicacao;
			try
			{
				// Verifica se é o primeiro nivel da arvore
				if (nivel == 1)
				{
					// itemAplicacao stays this empty table unless a row is appended, and that
					// decides below whether the result gets sorted.
					itemAplicacao = new DataTable();

					bd = new AcessoDados(caminho);
					ds = bd.RetornaDataSet(sql);

					bd = new AcessoDados(caminho);
					ds1 = bd.RetornaDataSet(sql2);

					int i = 0;
					while(i < ds1.Tables[0].Rows.Count)
					{
						// The default view's RowFilter checks whether the group result already
						// holds this application. Only missing applications are appended, and they
						// go into ds.Tables[0] itself.
						ds.Tables[0].DefaultView.RowFilter = "idAplicacao=" + ds1.Tables[0].Rows[i]["idAplicacao"].ToString();

						if (ds.Tables[0].DefaultView.Count == 0)
						{
							itemAplicacao = ds.Tables[0];
							DataRow nNewItem = itemAplicacao.NewRow();
							nNewItem["idAplicacao"] = ds1.Tables[0].Rows[i]["idAplicacao"];
							nNewItem["AplicacaoPT"] = ds1.Tables[0].Rows[i]["AplicacaoPT"];
							nNewItem["AplicacaoEN"] = ds1.Tables[0].Rows[i]["AplicacaoEN"];
							nNewItem["AplicacaoES"] = ds1.Tables[0].Rows[i]["AplicacaoES"];
							nNewItem["Executavel"] = ds1.Tables[0].Rows[i]["Executavel"];
							nNewItem["Parametros"] = ds1.Tables[0].Rows[i]["Parametros"];
							nNewItem["Principal"] = ds1.Tables[0].Rows[i]["Principal"];
							nNewItem["ArquivosPrograma"] = ds1.Tables[0].Rows[i]["ArquivosPrograma"];
							itemAplicacao.Rows.Add (nNewItem);
						}
						i++;
					}
					// Clears the shared view's filter; idAplicacao>-1 matches every non-negative
					// id.
					ds.Tables[0].DefaultView.RowFilter = "idAplicacao>-1";
					// Example: the groups give applications 2 and 5 and the user gives 5 and 7.
					// Application 7 is appended, itemAplicacao is ds.Tables[0], and the copy is
					// sorted by AplicacaoPT. If the user adds nothing new, the group table is
					// copied in query order.
					if (itemAplicacao.Rows.Count > 0)
					{
						DataView tempDataSet = itemAplicacao.DefaultView;

						tempDataSet.Sort = "AplicacaoPT";
						DataTable tempTable = tempDataSet.ToTable();
						myDS.Tables.Add(tempTable.Copy());
					}
					else
					{
						myDS.Tables.Add(ds.Tables[0].Copy());
					}
				}
				else
				{
					if (nivel == 2)
					{
						itemAplicacao = new DataTable();
						bd = new AcessoDados(caminho);
						ds = bd.RetornaDataSet(sql);

						bd = new AcessoDados(caminho);
						ds1 = bd.RetornaDataSet(sql2);

						int i = 0;
						while (i < ds1.Tables[0].Rows.Count)
						{
							// From the first user row on, itemAplicacao points at ds.Tables[0]
							// even when every user row turns out to be a duplicate. So the result
							// is re-sorted whenever the user part is non-empty.
							itemAplicacao = ds.Tables[0];
							DataRow nNewItem = itemAplicacao.NewRow();
							nNewItem["idAcao"] = ds1.Tables[0].Rows[i]["idAcao"];
							nNewItem["idAcaoPai"] = ds1.Tables[0].Rows[i]["idAcaoPai"];
							nNewItem["idAplicacao"] = ds1.Tables[0].Rows[i]["idAplicacao"];
							nNewItem["AcaoPT"] = ds1.Tables[0].Rows[i]["AcaoPT"];
							nNewItem["AcaoEN"] = ds1.Tables[0].Rows[i]["AcaoEN"];
							nNewItem["AcaoES"] = ds1.Tables[0].Rows[i]["AcaoES"];
							nNewItem["AplicacaoPT"] = ds1.Tables[0].Rows[i]["AplicacaoPT"];
							nNewItem["Chave"] = ds1.Tables[0].Rows[i]["Chave"];
							nNewItem["TipoAcao"] = ds1.Tables[0].Rows[i]["TipoAcao"];
							nNewItem["ObservacoesPT"] = ds1.Tables[0].Rows[i]["ObservacoesPT"];
							nNewItem["ObservacoesEN"] = ds1.Tables[0].Rows[i]["ObservacoesEN"];
							nNewItem["ObservacoesES"] = ds1.Tables[0].Rows[i]["ObservacoesES"];
							nNewItem["Executavel"] = ds1.Tables[0].Rows[i]["Executavel"];
							nNewItem["ArquivosPrograma"] = ds1.Tables[0].Rows[i]["ArquivosPrograma"];
							nNewItem["Aplicacoes.Parametros"] = ds1.Tables[0].Rows[i]["Aplicacoes.Parametros"];
							nNewItem["LinhaComando"] = ds1.Tables[0].Rows[i]["LinhaComando"];
							nNewItem["DiretorioInicial"] = ds1.Tables[0].Rows[i]["DiretorioInicial"];
							nNewItem["Acoes.Parametros"] = ds1.Tables[0].Rows[i]["Acoes.Parametros"];
							nNewItem["Ordem"] = ds1.Tables[0].Rows[i]["Ordem"];

							// A user-granted action is appended only when the group query did not
							// already return it.
							if (ds.Tables[0].Select("idAcao=" + nNewItem["idAcao"]).Length == 0)
								itemAplicacao.Rows.Add (nNewItem);

							i++;
						}
						if (itemAplicacao.Rows.Count > 0)
						{
							DataView tempDataSet = itemAplicacao.DefaultView;

							// Restores the queries' order of parent, type Ordem, then id, so
							// appended user actions land among their siblings.
							tempDataSet.Sort = "idAcaoPai, Ordem, idAcao";
							DataTable tempTable = tempDataSet.ToTable();
							myDS.Tables.Add(tempTable.Copy());
						}
						else
						{
							myDS.Tables.Add(ds.Tables[0].Copy());
						}
					}
				}
			}
			catch(Exception erro) 
			{
				throw new Exception(erro.ToString());
			}

			return myDS;
		}

		/// <summary>
		/// Uses the same levels as DadosArvore, but levels 1 to 3 ignore chave and span all
		/// applications. Level 1 adds idAplicacao so callers can place each root, and level 3 lists
		/// every action. Level 4 matches a single group and does not exclude type 7; levels 0, 5
		/// and 6 match DadosArvore.
		/// </summary>
		public DataSet DadosArvoreNew(int nivel, int chave)
		{
			DataSet myDS = new DataSet();

			bd = new AcessoDados(caminho);

			if (nivel < 0)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			string sql;

			switch (nivel)
			{
				case 0:

					sql = "select distinct Aplicacoes.idAplicacao, Aplicacoes.AplicacaoPT, Aplicacoes.Principal " +
						"from Aplicacoes";

					break;

				case 1:

					sql = "select distinct Acoes.idAcao, Acoes.AcaoPT, Aplicacoes.idAplicacao " +
						"from Acoes " +
						"INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao " +
						"where isnull(IdAcaoPai) order by idAcao";

					break;

				case 2:

					sql = "select Acoes.idAcao, " +
						"Acoes.idAcaoPai, " +
						"Acoes.AcaoPT, " +
						"Acoes.Chave, " +
						"TiposAcoes.TipoAcao " +
						"from Acoes " +
						"INNER JOIN TiposAcoes ON TiposAcoes.idTipoAcao = Acoes.idTipoAcao " +
						"where not isnull(Acoes.idAcaoPai) and TiposAcoes.idTipoAcao <> 2 " +
						"order by Acoes.idAcaoPai, TiposAcoes.Ordem, Acoes.idAcao";

					break;

				case 3:

					sql = "select Acoes.idAcao, " +
						"Acoes.AcaoPT " +
						"from Acoes " +
						"order by Acoes.idAcao";

					break;

				case 4:

					sql = "select distinct Aplicacoes.idAplicacao, Aplicacoes.AplicacaoPT, Aplicacoes.AplicacaoEN, Aplicacoes.AplicacaoES, Aplicacoes.Executavel, Aplicacoes.Parametros, Aplicacoes.Principal, Aplicacoes.ArquivosPrograma from ((AcoesGrupos INNER JOIN Acoes ON Acoes.idAcao = AcoesGrupos.idAcao) INNER JOIN Grupos ON Grupos.idGrupo = AcoesGrupos.idGrupo) INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao WHERE Grupos.idGrupo=" + chave;

					break;

				case 5:

					sql = "select Acoes.idAcao, Acoes.idAcaoPai, Acoes.idAplicacao, Acoes.AcaoPT, Acoes.AcaoEN, Acoes.AcaoES, Aplicacoes.AplicacaoPT, Grupos.Grupo, Acoes.Chave, TiposAcoes.TipoAcao, Acoes.ObservacoesPT, Acoes.ObservacoesEN, Acoes.ObservacoesES, Aplicacoes.Executavel, Aplicacoes.ArquivosPrograma, Aplicacoes.Parametros, Acoes.LinhaComando, Acoes.DiretorioInicial, Acoes.Parametros from (((AcoesGrupos INNER JOIN Acoes ON Acoes.idAcao = AcoesGrupos.idAcao) INNER JOIN Grupos ON Grupos.idGrupo = AcoesGrupos.idGrupo) INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao) INNER JOIN TiposAcoes ON TiposAcoes.idTipoAcao = Acoes.idTipoAcao WHERE not isnull(Acoes.idAcaoPai) and TiposAcoes.idTipoAcao not in(2,6,7) and Acoes.idAplicacao = " + this.IdAplicacao + " and Grupos.idGrupo=" + chave + " and Acoes.Exibir=True order by Acoes.idAcaoPai, TiposAcoes.Ordem, Acoes.idAcao";

					break;

				// Opção de Sobre
				case 6:   

					sql = "select distinct Aplicacoes.idAplicacao, Aplicacoes.AplicacaoPT, Aplicacoes.Principal from Aplicacoes where idAplicacao=6";

					break;

				default:  		// Default

					sql = "";
					break;
			}

			try
			{
				myDS = bd.RetornaDataSet(sql);
			}
			catch(Exception erro) 
			{
				throw new Exception(erro.ToString());
			}

			return myDS;
		}

		/// <summary>
		/// Returns the actions whose ids are listed in itens, after ListaIds, excluding type 9.
		/// Application and parent are described by their Chave columns instead of ids, so
		/// ImportarAcoes can resolve them against another database's rows.
		/// </summary>
		public DataSet DadosExportar(string itens)
		{
			DataSet myDS = new DataSet();

			bd = new AcessoDados(caminho);

			string sql = "select Acoes.idTipoAcao, " +
				"Aplicacoes.chave, " +
				"Acoes.AcaoPT, " +
				"Acoes.AcaoEN, " +
				"Acoes.AcaoES, " +
				"Acoes.Chave, " +
				"AcoesPai.Chave as ChavePai, " +
				"Acoes.LinhaComando, " +
				"Acoes.DiretorioInicial, " +
				"Acoes.Parametros, " +
				"Acoes.ObservacoesPT, " +
				"Acoes.ObservacoesEN, " +
				"Acoes.ObservacoesES, " +
				"Acoes.Exibir " +
				"from ((Acoes " +
				"INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao) " +
				"INNER JOIN TiposAcoes ON TiposAcoes.idTipoAcao = Acoes.idTipoAcao) " +
				"LEFT OUTER JOIN Acoes AS AcoesPai ON AcoesPai.idAcao = Acoes.idAcaoPai " +
				"WHERE TiposAcoes.idTipoAcao <> 9 AND Acoes.idAcao in(" + ListaIds(itens) + ") " +
				"order by Acoes.idAplicacao, Acoes.idAcaoPai, TiposAcoes.Ordem, Acoes.idAcao";

			try
			{
				myDS = bd.RetornaDataSet(sql);
			}
			catch(Exception erro) 
			{
				throw new Exception(erro.ToString());
			}

			return myDS;
		}

		/// <summary>
		/// Lists every action except type 9 with its own Chave and its parent's Chave as ChavePai.
		/// ImportarAcoes filters this list by Acoes.Chave to find existing actions and parents.
		/// </summary>
		public DataSet DadosImportar()
		{
			DataSet myDS = new DataSet();

			bd = new AcessoDados(caminho);

			string sql = "select Acoes.idAcao, " +
				"Aplicacoes.chave, " +
				"AcoesPai.AcaoPT AS AcaoPai, " +
				" Acoes.idAplicacao, " +
				"Acoes.idTipoAcao, " +
				"Acoes.idAcaoPai, " +
				"Acoes.AcaoPT, " +
				"Acoes.AcaoEN, " +
				"Acoes.AcaoES, " +
				"Acoes.Chave, " +
				"AcoesPai.Chave AS ChavePai, " +
				"Acoes.LinhaComando, " +
				"Acoes.DiretorioInicial, " +
				"Acoes.Parametros, " +
				"Acoes.ObservacoesPT, " +
				"Acoes.ObservacoesEN, " +
				"Acoes.ObservacoesES, " +
				"Acoes.Exibir  " +
				"from ((Acoes " +
				"INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao) " +
				"INNER JOIN TiposAcoes ON TiposAcoes.idTipoAcao = Acoes.idTipoAcao) " +
				"LEFT OUTER JOIN Acoes AS AcoesPai ON AcoesPai.idAcao = Acoes.idAcaoPai " +
                "WHERE TiposAcoes.idTipoAcao <> 9 " +
				"order by Acoes.idAplicacao, Acoes.idAcaoPai, TiposAcoes.Ordem, Acoes.idAcao";

			try
			{
				myDS = bd.RetornaDataSet(sql);
			}
			catch(Exception erro) 
			{
				throw new Exception(erro.ToString());
			}

			return myDS;
		}

		/// <summary>
		/// Imports actions from an XML file and returns "read|inserted", for example "5|3" when 3
		/// of 5 keys were new. Rows whose key already exists are skipped, not updated. New ids are
		/// predicted from a temporary action inserted first, so parents and children in the file
		/// can be linked before anything is saved, and the whole batch then goes out in one
		/// SalvaDataSet call.
		/// </summary>
		public string ImportarAcoes(string arquivo)
		{
			string resultado = "";
			int iCount = 0;
			int iQtd = 0;

			// Formatação do arquivo

			DataSet myDSArquivo = new DataSet();
			// ReadXml infers the tables from the file, and only Tables[0] is used. Its columns are
			// read by the names Acoes.Chave, ChavePai, Aplicacoes.Chave, idTipoAcao and the plain
			// action fields.
			myDSArquivo.ReadXml(arquivo);

			// Acoes cadastradas no banco de dados

			DataSet dsDados = this.DadosImportar();

			// Verifica as acoes que serão inseridas

			DataSet myDatasetInserir = new DataSet();

			// With IdAcao at 0, DadosByChave returns the Acoes columns as the table to fill.
			// Renaming it to acoes matches the table name given to the adapter and to
			// SalvaDataSet.
			this.IdAcao = 0;

				DataTable tempTable = this.DadosByChave().Tables[0];
				tempTable.TableName = "acoes";
				myDatasetInserir.Tables.Add(tempTable.Copy());

			// Seleciona as aplicacoes

			BusAplicacoes busAplicacoes = new BusAplicacoes();
			// Applications are matched by their chave column against this list, and its first row
			// also hosts the temporary action.
			DataSet dsAplicacoes = busAplicacoes.Dados();

			bd = new AcessoDados(caminho);
			// The adapter for the acoes table is created before the loop, and SalvaDataSet uses it
			// to write the queued rows.
			OleDbDataAdapter tempDA = bd.RetornaDataAdapter("acoes");

				// Insere uma acao temporaria para obter a chave primaria

				if (myDSArquivo.Tables[0].Rows.Count > 0) 
				{
					// Removes a temporary action left by an import that stopped with an exception,
					// so that the reload inside Inserir finds the newly inserted one.
					this.Chave = "chave_temporaria";
					this.ExcluirPorChave();

					this.IdAplicacao = Convert.ToInt32(dsAplicacoes.Tables[0].Rows[0]["idAplicacao"]);
					this.IdTipoAcao = 7;
					this.AcaoPT = "temporaria";
					this.Chave = "chave_temporaria";
					this.Exibir = false;
					// Inserir accepts these values and reloads the row by its key, leaving the
					// generated id in IdAcao. That id is the base of the counter and is also the
					// row deleted at the end.
					this.Inserir();

					iCount = this.IdAcao;

				}

				resultado = myDSArquivo.Tables[0].Rows.Count.ToString();

				int k = 0;
				while(k < myDSArquivo.Tables[0].Rows.Count)
				{
					string chave = myDSArquivo.Tables[0].Rows[k]["Acoes.Chave"].ToString();

					// A file row whose Acoes.Chave is already stored is skipped and adds nothing.
					dsDados.Tables[0].DefaultView.RowFilter = "Acoes.Chave='" + chave + "'";
					if (dsDados.Tables[0].DefaultView.Count == 0)
					{
						// Only queued rows advance the counter, as the database numbers the saved rows
						// in turn after the temporary action: with it at 120, the third file row gets
						// 121 when the first two already existed.
						iCount++;
						DataRow newItem = myDatasetInserir.Tables["acoes"].NewRow();
						newItem["idAcao"] = iCount;

						try
						{
							// Verifica se existe Acao pai

							if (myDSArquivo.Tables[0].Rows[k]["ChavePai"].ToString() != String.Empty) 
							{
								// A row whose key equals its parent key becomes its own parent
								// under its predicted id, matching what Inserir does for types 1
								// and 8.
								if (myDSArquivo.Tables[0].Rows[k]["Acoes.Chave"].ToString() == myDSArquivo.Tables[0].Rows[k]["ChavePai"].ToString())
								{
									newItem["idAcaoPai"] = newItem["idAcao"];
								}
								else
								{
									// Verifica se a acao pai existe no banco de dados

									dsDados.Tables[0].DefaultView.RowFilter = "Acoes.Chave='" + myDSArquivo.Tables[0].Rows[k]["ChavePai"].ToString() + "'";

                                    // A parent is looked up first among stored actions and then
                                    // among rows queued earlier in this run. So a new parent must
                                    // come before its children in the file.
                                    if (dsDados.Tables[0].DefaultView.Count == 1)
									{
										newItem["idAcaoPai"] = dsDados.Tables[0].DefaultView[0]["idAcao"];
									}
									else
									{
										myDatasetInserir.Tables[0].DefaultView.RowFilter = "Chave='" + myDSArquivo.Tables[0].Rows[k]["ChavePai"].ToString() + "'";

										if (myDatasetInserir.Tables[0].DefaultView.Count == 1)
										{
											newItem["idAcaoPai"] = myDatasetInserir.Tables[0].DefaultView[0]["idAcao"];
										}
										else
										{
											throw (new Exception("Ação Pai não cadastrada" + myDSArquivo.Tables[0].Rows[k]["ChavePai"].ToString()));
										}
									}
								}

							}
							}
						
						catch
						{
							// A parent missing from both places ends the import, as a missing application does.
							throw;
						}

						newItem["idTipoAcao"] = myDSArquivo.Tables[0].Rows[k]["idTipoAcao"].ToString();
						
						// Verifica se exite aplicacao

							dsAplicacoes.Tables[0].DefaultView.RowFilter = "chave='" + myDSArquivo.Tables[0].Rows[k]["Aplicacoes.Chave"].ToString()+"'";

                            // The application must match exactly one row by chave, otherwise the
                            // import stops before anything is saved. The temporary action then
                            // stays until the next import removes it.
                            if (dsAplicacoes.Tables[0].DefaultView.Count == 1)
							{
								newItem["idAplicacao"] =dsAplicacoes.Tables[0].DefaultView[0]["idAplicacao"];
							}
							else
							{
								throw (new Exception("Aplicação não cadastrada" + myDSArquivo.Tables[0].Rows[k]["Aplicacoes.Chave"].ToString()));
							}

						// Preenche os campos da acao

						newItem["AcaoPT"] = myDSArquivo.Tables[0].Rows[k]["AcaoPT"];
						newItem["AcaoEN"] = myDSArquivo.Tables[0].Rows[k]["AcaoEN"];
						newItem["AcaoES"] = myDSArquivo.Tables[0].Rows[k]["AcaoES"];
						newItem["chave"] = myDSArquivo.Tables[0].Rows[k]["Acoes.Chave"];
						newItem["LinhaComando"] = myDSArquivo.Tables[0].Rows[k]["LinhaComando"];
                        newItem["DiretorioInicial"] = myDSArquivo.Tables[0].Rows[k]["DiretorioInicial"];
						newItem["Parametros"] = myDSArquivo.Tables[0].Rows[k]["Parametros"];
						newItem["ObservacoesPT"] = myDSArquivo.Tables[0].Rows[k]["ObservacoesPT"];
						newItem["ObservacoesEN"] = myDSArquivo.Tables[0].Rows[k]["ObservacoesEN"];
						newItem["ObservacoesES"] = myDSArquivo.Tables[0].Rows[k]["ObservacoesES"];
						newItem["Exibir"] = myDSArquivo.Tables[0].Rows[k]["Exibir"];
						
						
						// iQtd counts the queued rows and becomes the second part of the result.
						myDatasetInserir.Tables["acoes"].Rows.Add (newItem);
						iQtd++;
					}
					k++;
				}

				bd = new AcessoDados(caminho);

				// Nothing from the file reaches the database before this call; all queued rows are
				// written together with their predicted ids.
				bd.SalvaDataSet(tempDA, myDatasetInserir, "acoes");

				// IdAcao still holds the temporary action's id from Inserir, because the loop
				// never changes it, so this removes that row.
				this.Excluir();

				resultado = resultado + "|" + Convert.ToString(iQtd);

			return resultado;
		}

		/// <summary>
		/// Returns true when a required value is missing: IdTipoAcao or IdAplicacao is 0, or AcaoPT
		/// or Chave is blank after trimming; false means the record may be written. When both ids
		/// are set, a null AcaoPT or Chave makes Trim throw NullReferenceException instead.
		/// </summary>
		bool ValidaCamposObrigatorios()
		{
			if (this.IdTipoAcao != 0 && this.IdAplicacao != 0 && this.AcaoPT.Trim() != string.Empty && this.Chave.Trim() != string.Empty)
				return false;
			else
				return true;
		}
}

} // Fim do Namespace
