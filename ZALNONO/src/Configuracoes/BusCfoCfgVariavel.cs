using System;
using System.Data;
using System.Data.OleDb;
using CamadaAcessoDados;
using ZALNONO;

namespace ZALNONO.Configuracoes
{
	/// <summary>
	/// Objeto de Negócio de Comercial Instala CFO 
	/// </summary>
	public class BusCfoCfgVariavel: IDisposable, ZALNONO.IBLLWBC
	{

		#region Atributos privados
	
		private AcessoDados bd;		
		private string grupo;
		private string secao;
		private string item;
		private string variavel;
		private string tipo;
		private string opcao;
		private string vALOR;


		private string caminho = "";
		private bool disposed = false;
		private bool obteveRetorno = false;

		#endregion

		/// <summary>
		/// The database path stays empty with this constructor, and no member sets it later.
		/// </summary>
		public BusCfoCfgVariavel()
		{
		}

		public BusCfoCfgVariavel(string banco)
		{
			// The database file is expected inside the "cfocfg" subfolder of the data directory,
			// so banco is a bare file name.
			this.caminho = BLLControleUsuarioAplicacao.BusPermissoes.DiretorioDados+"cfocfg\\"+banco;			
		}

		public BusCfoCfgVariavel(string pasta, string banco)
		{
			// The two parts are joined as they are, so pasta must end with a separator:
			// "C:\dados\" + "a.mdb" gives "C:\dados\a.mdb", while "C:\dados" gives
			// "C:\dadosa.mdb".
			this.caminho = pasta + banco;			
		}	
	
		//Destructor
		~BusCfoCfgVariavel()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


		/// <summary>
		/// No resources are held between calls, because every data method creates its own
		/// AcessoDados. Repeated calls only set the flag again.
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


		/// <summary>
		/// Only Pesquisar assigns this flag. It keeps its last value across calls.
		/// </summary>
		public bool ObteveRetorno
		{
			get
			{
				return obteveRetorno;
			}
		}

		/// <summary>
		/// Propriedade que define Grupo
		/// </summary>
		public string Grupo
		{
			get{return grupo;}
			set{grupo=value;}
		}
	

		/// <summary>
		/// Propriedade que define Secao
		/// </summary>
		public string Secao
		{
			get{return secao;}
			set{secao=value;}
		}
	

		/// <summary>
		/// Propriedade que define Item
		/// </summary>
		public string Item
		{
			get{return item;}
			set{item=value;}
		}
	

		/// <summary>
		/// Propriedade que define Variavel
		/// </summary>
		public string Variavel
		{
			get{return variavel;}
			set{variavel=value;}
		}
	

		/// <summary>
		/// Propriedade que define Tipo
		/// </summary>
		public string Tipo
		{
			get{return tipo;}
			set{tipo=value;}
		}
	

		/// <summary>
		/// Propriedade que define Opcao
		/// </summary>
		public string Opcao
		{
			get{return opcao;}
			set{opcao=value;}
		}
	

		/// <summary>
		/// Propriedade que define VALOR
		/// </summary>
		public string VALOR
		{
			get{return vALOR;}
			set{vALOR=value;}
		}
	

		#region Métodos

		/// <summary>
		/// Metodo que insere na tabela CfoCfgVariavel
		/// </summary>
		public void Inserir()
		{			
			//Valida os campos obrigatórios
			if(this.ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");

			//Chamada ao metodo construtor do acesso a dados			
			bd = new AcessoDados(caminho);
			
			//Monta o comando SQL para inserir na tabela CfoCfgVariavel
			string SQLCommand = "insert into cfocfgvariavel" +              
			                    "(grupo, secao, item, variavel, tipo, opcao, VALOR) " +
			                    "values('" + Aspas(this.Grupo) + "','" + Aspas(this.Secao) + "','" + Aspas(this.Item) + "','" + Aspas(this.Variavel) + "','" + Aspas(this.Tipo) +
		   	                "','" + Aspas(this.Opcao) + "','" + Aspas(this.VALOR) + "')";						
			// Every catch in this class rethrows a plain Exception whose message is the full text
			// of the original, including its type and stack trace.
			try
			{				
				bd.ExecutarSQL(SQLCommand);			
			}
		   catch(Exception e)
			{
				throw new Exception(e.ToString());
			}

		}

		/// <summary>
		/// Metodo que altera na tabela CfoCfgVariavel
		/// </summary>
		public void Alterar()
		{
			//Verifica a chave primária do registro a ser alterado
			if(this.Grupo == string.Empty)
				throw new Exception("Informe a chave do registro a ser alterado.");

			//Valida os campos obrigatórios
			if(this.ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");

			//Chamada ao metodo contrutor do acesso a dados
			bd = new AcessoDados(caminho);
			
			//Monta o comando SQL para alterar na tabela CfoCfgVariavel
			string SQLCommand = "update cfocfgvariavel set" +              
			                    " secao='" + Aspas(this.Secao) + "',item='" + Aspas(this.Item) + "',variavel='" + Aspas(this.Variavel) + "',tipo='" + Aspas(this.Tipo) + "',opcao='" + Aspas(this.Opcao) + 
			                    "',VALOR='" + Aspas(this.VALOR) + "' where Grupo='" + Aspas(this.Grupo) + "' and secao='" + Aspas(this.Secao) + "' and item='" + Aspas(this.Item) + "' and variavel='" + Aspas(this.Variavel) + "'";
			try
			{
				bd.ExecutarSQL(SQLCommand);
			}
		   catch(Exception e)
			{
				throw new Exception(e.ToString());
			}

		}

		/// <summary>
		/// Changes only valor, and only on rows that match all four key parts. The key check
		/// compares with the empty string exactly, so null or whitespace-only parts are let
		/// through.
		/// </summary>
		public void Alterar(string grupo, string secao, string item, string variavel, string valor)
		{
			//Verifica a chave primária do registro a ser alterado
			if(grupo==string.Empty || secao==string.Empty || item==string.Empty || variavel==string.Empty)
				throw new Exception("Informe a chave do registro a ser alterado.");

			//Chamada ao metodo contrutor do acesso a dados
			bd = new AcessoDados(caminho);

			//Monta o comando SQL para alterar na tabela CfoCfgVariavel
			string SQLCommand = "update cfocfgvariavel set "+              
				"valor='"+Aspas(valor)+"' where grupo='"+Aspas(grupo)+"' and secao='"+Aspas(secao)+"' and item='"+Aspas(item)+"' and variavel='"+Aspas(variavel)+"'" ;
			try
			{
				bd.ExecutarSQL(SQLCommand);			
			}
			catch(Exception e)
			{
				throw new Exception(e.ToString());
			}

		}

		/// <summary>
		/// Metodo que exclui da tabela CfoCfgVariavel
		/// </summary>
		public void Excluir()
		{
			//Verifica a chave primária do registro a ser excluido
			if(this.Grupo == string.Empty)
				throw new Exception("Informe a chave do registro a ser excluido.");

			//Chamada ao metodo construtor do acesso a dados
			bd = new AcessoDados(caminho);
			
			//Monta o comando SQL para excluir o registro da tabela CfoCfgVariavel
			string SQLCommand = "delete * from cfocfgvariavel where Grupo='" + Aspas(this.Grupo) + "'";
			try
			{				
				bd.ExecutarSQL(SQLCommand);			
			}
		   catch(Exception e)
			{
				throw new Exception(e.ToString());
			}

		}

		/// <summary>
		/// Metodo que pesquisa e atribui os dados na tabela CfoCfgVariavel
		/// </summary>
		public void Pesquisar()
		{
			//Verifica a chave primária do registro a ser pesquisado
			if(this.Grupo == string.Empty)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			//Chamada ao objeto de acesso a dados
			bd = new AcessoDados(caminho);
			
			//Monta o comando SQL para pesquisar o registro na tabela CfoCfgVariavel
			string SQLCommand = "select * from cfocfgvariavel where Grupo='" + Aspas(Grupo) + "'";
			OleDbDataReader drCfoCfgVariavel;
			try
			{
				// The connection is opened here because the reader is read directly below.
				bd.AbreConexao();
				drCfoCfgVariavel = bd.ExecutarDataReader(SQLCommand); //Armazena o resultado da consulta no DataReader
				if(drCfoCfgVariavel.HasRows)
				{
					// Only the first row is loaded. With no ORDER BY, which row comes first among
					// rows that share the same Grupo is up to the database.
					drCfoCfgVariavel.Read();

					this.obteveRetorno = true;
						
					// DBNull.ToString() returns an empty string, so null columns are loaded as ""
					// rather than null.
					this.Grupo = drCfoCfgVariavel["grupo"].ToString();
					
					this.Secao = drCfoCfgVariavel["secao"].ToString();
					
					this.Item = drCfoCfgVariavel["item"].ToString();
					
					this.Variavel = drCfoCfgVariavel["variavel"].ToString();
					
					this.Tipo = drCfoCfgVariavel["tipo"].ToString();
					
					this.Opcao = drCfoCfgVariavel["opcao"].ToString();
					
					this.VALOR = drCfoCfgVariavel["VALOR"].ToString();
				}
				else
				{
					this.obteveRetorno = false;
				}
				bd.FechaConexao();
			}
			catch(Exception e)
			{
				throw new Exception(e.ToString());
			}
			drCfoCfgVariavel.Close();
			drCfoCfgVariavel.Dispose();
		}

		/// <summary>
		/// Metodo que retorna um DataSet com os registros contidos na tabela do Banco, tabela CfoCfgVariavel
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet Dados()
		{			
			DataSet ds = new DataSet();
			
			//Chamada ao objeto de acesso a dados
			bd = new AcessoDados(caminho);			
			
			//Monta o comando SQL para retornar os registros do Banco
			string SQLCommand = "select * from cfocfgvariavel";
			try
			{
				//Retorna os registros contidos na tabela CfoCfgVariavel
				ds = bd.RetornaDataSet(SQLCommand);			
			}
		   catch(Exception e)
			{
				throw new Exception(e.ToString());
			}			

			return ds;
		}

		/// <summary>
		/// Metodo que retorna um DataSet com os registros contidos na tabela do Banco, tabela CfoCfgVariavel
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet DadosImpressao()
		{			
			// Rows are sorted by grupo, then secao, then item, so rows that belong together are
			// printed next to each other.
			DataSet ds = new DataSet();
			
			//Chamada ao objeto de acesso a dados
			bd = new AcessoDados(caminho);			
			
			//Monta o comando SQL para retornar os registros do Banco
			string SQLCommand = "select * from cfocfgvariavel order by grupo, secao, item";
			try
			{
				//Retorna os registros contidos na tabela CfoCfgVariavel
				ds = bd.RetornaDataSet(SQLCommand);			
			}
		   catch(Exception e)
			{
				throw new Exception(e.ToString());
			}			

			return ds;
		}

		/// <summary>
		/// Metodo que retorna um DataSet com os registros contidos na tabela do Banco, tabela CfoCfgVariavel
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet DadosImpressaoRTF()
		{			
			// LIKE '%.rtf%' matches ".rtf" anywhere in valor, so "a.rtf" and "a.rtf.bak" both
			// match. Only the template-file settings are returned.
			DataSet ds = new DataSet();
			
			//Chamada ao objeto de acesso a dados
			bd = new AcessoDados(caminho);			
			
			//Monta o comando SQL para retornar os registros do Banco
			string SQLCommand = "select * from cfocfgvariavel where valor like '%.rtf%' order by grupo, secao, item";
			try
			{
				//Retorna os registros contidos na tabela CfoCfgVariavel
				ds = bd.RetornaDataSet(SQLCommand);			
			}
			catch(Exception e)
			{
				throw new Exception(e.ToString());
			}			

			return ds;
		}


		/// <summary>
		/// Metodo que retorna um DataSet com os registros contidos na tabela do Banco, tabela CfoCfgVariavel
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet DadosByChave()
		{			
			DataSet ds = new DataSet();
			
			//Chamada ao objeto de acesso a dados
			bd = new AcessoDados(caminho);			
			
			//Verifica a chave primária do registro a ser pesquisado
			if(this.Grupo == string.Empty)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			//Monta o comando SQL para retornar os registros do Banco
			string SQLCommand = "select * from cfocfgvariavel where Grupo='" + Aspas(this.Grupo) + "'";
			try
			{
				//Retorna os registros contidos na tabela CfoCfgVariavel
				ds = bd.RetornaDataSet(SQLCommand);			
			}
		   catch(Exception e)
			{
				throw new Exception(e.ToString());
			}			

			return ds;
		}


		#endregion

		#region Validações Extras

		/// <summary>
		/// Metodo que verifica se os campos obrigatórios estão preenchidos
		/// </summary>
		/// <returns>Verdadeiro caso algum campo obrigatório não esteja preenchido</returns>
		private bool ValidaCamposObrigatorios()
		{			
			// Grupo is not checked here. A property that is null throws NullReferenceException
			// from Trim() instead of counting as missing. Whitespace-only counts as missing.
			if(Secao.Trim() == string.Empty || 
				Item.Trim() == string.Empty||
				Variavel.Trim() == string.Empty 
				)
				return true;

			return false;
		}

		/// <summary>
		/// Metodo que duplica os apóstrofos de um valor usado entre aspas no comando SQL
		/// </summary>
		/// <returns>Valor pronto para ser colocado entre aspas simples</returns>
		private static string Aspas(string valor)
		{
			// A null value passes through unchanged. When it is concatenated it becomes empty
			// text, so the column receives ''.
			if(valor == null)
				return valor;

			// Every apostrophe is doubled so the value stays inside its quotes, e.g. d'agua
			// becomes d''agua.
			return valor.Replace("'", "''");
		}
	
		#endregion
	
	}
}
