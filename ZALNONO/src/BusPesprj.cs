using System;
using System.Data;
using System.Data.OleDb;
using CamadaAcessoDados;
using BLLControleUsuarioAplicacao;

namespace ZALNONO
{
	/// <summary>
	/// Reads and writes the pesprj table in mob_usuario.mdb, one row per instance. The properties
	/// hold the row that Pesquisar loads and that Inserir and Alterar write.
	/// </summary>
	public class BusPesprj
		: System.IDisposable, IBLLWBC
	{
		private AcessoDados bd;

		private int pesprj_codigo;
		private bool pesprj_desabilitado;
		private string pescab_nome;


		private string caminho = BLLControleUsuarioAplicacao.BusPermissoes.DiretorioDados + "mob_usuario.mdb";
		/// <summary>
		/// Field initializers run before either constructor body, so this password still applies
		/// when the path constructor replaces caminho.
		/// </summary>
		private string senha = BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco("mob_usuario.mdb");

		private bool disposed = false;
		private bool obteveRetorno = false;

		public BusPesprj() { }

		public BusPesprj(string caminhoBD)
		{
			// caminhoBD is a folder without a trailing separator, e.g. C:\dados becomes
			// C:\dados\mob_usuario.mdb.
			caminho = caminhoBD + "\\mob_usuario.mdb";
		}

		~BusPesprj()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Nothing is held here to release; this only records that Dispose ran. Each operation
		/// creates its own AcessoDados.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
				}
			}
			disposed = true;
		}

		public bool ObteveRetorno
		{
			get
			{
				return obteveRetorno;
			}
		}

		public int Pesprj_codigo
		{
			get { return pesprj_codigo; }
			set { pesprj_codigo = value; }
		}

		public bool Pesprj_desabilitado
		{
			get { return pesprj_desabilitado; }
			set { pesprj_desabilitado = value; }
		}

		public string Pescab_nome
		{
			get { return pescab_nome; }
			set { pescab_nome = value; }
		}

		/// <summary>
		/// Inserts only the disabled flag. pesprj_codigo is not sent, and the new key is not read
		/// back into Pesprj_codigo.
		/// </summary>
		public void Inserir()
		{
			//Verifica se os campos obrigatorios foram preenchidos...
			if (ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");

			//Cria instancia para abertura do banco de dados
			bd = new AcessoDados(caminho, senha);

			//Monta o sql de insert
			string sql = "insert into pesprj(pesprj_codigo, pesprj_desabilitado) values(" + Pesprj_codigo + "," + Pesprj_desabilitado + ")";

			//Executa instrucao SQL...
			try
			{
				bd.ExecutarSQL(sql);
			}
			catch(Exception ex)
			{
				// Callers get a plain Exception whose message is the whole inner text, stack trace
				// included; the original exception type is not kept.
				throw new Exception(ex.ToString());
			}
		}

		public void Alterar()
		{
			string sql;
			
			//Verifica se a chave primaria foi preenchida...
			if (Pesprj_codigo <= 0) 
				throw new Exception("Informe a chave do registro a ser alterado.");

			//Verifica se os campos obrigatorios foram preenchidos...
			if (ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");

			//Cria instancia para abertura do banco de dados
			bd = new AcessoDados(caminho, senha);

			//Monta o sql de update
			sql = "update pesprj set " +
				"pesprj_desabilitado=" + Pesprj_desabilitado + 
				" where Pesprj_codigo=" + Pesprj_codigo;

			//Executa instrucao SQL...
			try
			{
				bd.ExecutarSQL(sql);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}
		}

		public void Excluir()
		{
			//Verifica se a chave primaria foi preenchida...
			if (Pesprj_codigo <= 0) 
				throw new Exception("Informe a chave do registro a ser excluido.");

			//Cria instancia para abertura do banco de dados
			bd = new AcessoDados(caminho, senha);

			//Monta o sql de delete
			string sql = "delete * from pesprj where Pesprj_codigo=" + Pesprj_codigo;

			//Executa instrucao SQL...
			try
			{
				bd.ExecutarSQL(sql);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}
		}

		/// <summary>
		/// The inner join on pescab_codigo means a pesprj row without a matching Pescab row comes
		/// back as no row at all.
		/// </summary>
		public void Pesquisar()
		{
			string sql;
			OleDbDataReader dados;
			
			//Verifica se a chave primaria foi preenchida...
			if (Pesprj_codigo <= 0) 
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			//Cria instancia para abertura do banco de dados
			bd = new AcessoDados(caminho, senha);

			//Monta o sql e
			//retorna um DataReader, contendo os dados requeridos
			sql = "select pesprj.*, Pescab.pescab_nome from pesprj " +
				"INNER JOIN Pescab ON Pescab.pescab_codigo = pesprj.pesprj_codigo "+
				"where Pesprj_codigo=" + Pesprj_codigo;
			try
			{
				dados = bd.ExecutarDataReader(sql);

				if(dados.HasRows)
				{
					dados.Read();
					obteveRetorno = true;

					Pesprj_codigo = Convert.ToInt32(dados["pesprj_codigo"]);
					Pesprj_desabilitado = Convert.ToBoolean(dados["pesprj_desabilitado"]);
					Pescab_nome = dados["pescab_nome"].ToString();
				}
				else
				{
					// The properties then keep their earlier values.
					obteveRetorno = false;
				}
				
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}
			dados.Close();
			dados.Dispose();
		}

		public DataSet Dados()
		{
			DataSet Ds = new DataSet();

			//Cria instancia para abertura do banco de dados
			bd = new AcessoDados(caminho, senha);

			// pescab_codinome is aliased to pescab_nome so callers see the same column name
			// Pesquisar reads. The order by uses the real Pescab.pescab_nome column, not the
			// alias.
			string sql = "select pesprj.*, Pescab.pescab_codinome as pescab_nome from pesprj INNER JOIN " +
				"Pescab ON Pescab.pescab_codigo = pesprj.pesprj_codigo order by Pescab.pescab_nome";

			try
			{
				Ds = bd.RetornaDataSet(sql);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}

			return Ds;
		}

		public DataSet DadosByChave()
		{
			DataSet Ds = new DataSet();

			//Cria instancia para abertura do banco de dados
			bd = new AcessoDados(caminho, senha);

			if (Pesprj_codigo <= 0) 
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			string sql = "select * from pesprj where Pesprj_codigo=" + Pesprj_codigo;
			try
			{
				Ds = bd.RetornaDataSet(sql);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}

			return Ds;
		}
		
		

		/// <summary>
		/// Returns true when a required field is missing, and callers throw on true.
		/// </summary>
		private bool ValidaCamposObrigatorios()
		{
			if(  Pesprj_desabilitado.ToString().Trim() == string.Empty )
				return true;
			else
				return false;
		}
	}
}
