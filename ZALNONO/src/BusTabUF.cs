using System;
using System.Data;
using System.Data.OleDb;
using CamadaAcessoDados;
using ZALNONO;


namespace ZALNONO
{
	/// <summary>
	/// Objeto de Negócio de Contribuinte de ICMS  
	/// </summary>
	public class BusTabUF: IDisposable, IBLLWBC
	{

		#region Atributos privados
	
		private AcessoDados bd;		
		private string tabuf_codigo;
		private string tabuf_descricao;
		private string grupoImpostos;
		private double tabuf_icms;
		private double tabuf_icms_local;
		private double incluir_fator;
		private double retirar_fator;
		private int tabuf_chave_cep;
		private string tabuf_regiao;
		private string pAISCODIGO;

		/// <summary>
		/// Both field initializers run once, as each instance is created, so a later change to the
		/// data directory does not affect an instance that already exists.
		/// </summary>
		private string caminho = BLLControleUsuarioAplicacao.BusPermissoes.DiretorioDados + "regras.mdb";
		/// <summary>
		/// The password is looked up by file name, and that name must match the one used in
		/// caminho.
		/// </summary>
		private string senha = BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco("regras.mdb");
		private bool disposed = false;
		private bool obteveRetorno = false;

		#endregion

		public BusTabUF()
		{
		}
	
		//Destructor
		~BusTabUF()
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

		/// <summary>
		/// Propriedade que define Tabuf_codigo
		/// </summary>
		public string Tabuf_codigo
		{
			get{return tabuf_codigo;}
			set{tabuf_codigo=value;}
		}
	
	
		/// <summary>
		/// Propriedade que define Tabuf_descricao
		/// </summary>
		public string Tabuf_descricao
		{
			get{return tabuf_descricao;}
			set{tabuf_descricao=value;}
		}

		/// <summary>
		/// Propriedade que define GrupoImpostos
		/// </summary>
		public string GrupoImpostos
		{
			get{return grupoImpostos;}
			set{grupoImpostos=value;}
		}
	
		/// <summary>
		/// Propriedade que define Tabuf_icms
		/// </summary>
		public double Tabuf_icms
		{
			get{return tabuf_icms;}
			set{tabuf_icms=value;}
		}
	
		/// <summary>
		/// Propriedade que define Tabuf_icms_local
		/// </summary>
		public double Tabuf_icms_local
		{
			get{return tabuf_icms_local;}
			set{tabuf_icms_local=value;}
		}
	
		/// <summary>
		/// Propriedade que define Incluir_fator
		/// </summary>
		public double Incluir_fator
		{
			get{return incluir_fator;}
			set{incluir_fator=value;}
		}
	
		/// <summary>
		/// Propriedade que define Retirar_fator
		/// </summary>
		public double Retirar_fator
		{
			get{return retirar_fator;}
			set{retirar_fator=value;}
		}
	
		/// <summary>
		/// Propriedade que define Tabuf_chave_cep
		/// </summary>
		public int Tabuf_chave_cep
		{
			get{return tabuf_chave_cep;}
			set{tabuf_chave_cep=value;}
		}
	
		/// <summary>
		/// Propriedade que define Tabuf_regiao
		/// </summary>
		public string Tabuf_regiao
		{
			get{return tabuf_regiao;}
			set{tabuf_regiao=value;}
		}
	
		/// <summary>
		/// Propriedade que define PAISCODIGO
		/// </summary>
		public string PAISCODIGO
		{
			get{return pAISCODIGO;}
			set{pAISCODIGO=value;}
		}

		#region Métodos

		/// <summary>
		/// Metodo que insere na tabela TabUF
		/// </summary>
		public void Inserir()
		{			
			//Chamada ao metodo construtor do acesso a dados			
			bd = new AcessoDados(caminho, senha);
			
			//Monta o comando SQL para inserir na tabela TabUF
			string SQLCommand = "insert into tabuf" +              
			                    "(tabuf_descricao, GrupoImpostos, tabuf_icms, tabuf_icms_local, Incluir_fator, Retirar_fator, tabuf_chave_cep, tabuf_regiao, PAISCODIGO) " +
			                    "values('" + Aspas(this.Tabuf_descricao) + "','" + Aspas(this.GrupoImpostos) + "','" + this.Tabuf_icms.ToString() + "','" + this.Tabuf_icms_local.ToString() + "','" + this.Incluir_fator.ToString() +
			                    "','" + this.Retirar_fator.ToString() + "','" + this.Tabuf_chave_cep.ToString() + "','" + Aspas(this.Tabuf_regiao) + "','" + Aspas(this.PAISCODIGO) + "')";
			// tabuf_codigo is not in the column list, so its value is left to the database.
			// Numbers are written as quoted text from ToString() in the current culture, so 17.5
			// is written as '17,5' under a culture that uses a decimal comma.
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
		/// Metodo que altera na tabela TabUF
		/// </summary>
		public void Alterar()
		{					
			//Valida os campos obrigatórios
			if( this.ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");

			//Chamada ao metodo contrutor do acesso a dados
			bd = new AcessoDados(caminho, senha);
			
			//Monta o comando SQL para alterar na tabela TabUF
			string SQLCommand = "update tabuf set" +              
			                    " tabuf_descricao='" + Aspas(this.Tabuf_descricao) + "',GrupoImpostos='" + Aspas(this.GrupoImpostos) + "',tabuf_icms='" + this.Tabuf_icms.ToString() + "',tabuf_icms_local='" + this.Tabuf_icms_local.ToString() + "',Incluir_fator='" + this.Incluir_fator.ToString() +
			                    "',Retirar_fator='" + this.Retirar_fator.ToString() + "',tabuf_chave_cep='" + this.Tabuf_chave_cep.ToString() + "',tabuf_regiao='" + Aspas(this.Tabuf_regiao) + "',PAISCODIGO='" + Aspas(this.PAISCODIGO) + 
			                    "' where Tabuf_codigo=" + Numero(this.Tabuf_codigo);
			// Numero runs while the SQL text is built, before this try. A bad key therefore
			// surfaces as its own exception, not wrapped.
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
		/// Metodo que exclui da tabela TabUF
		/// </summary>
		public void Excluir()
		{			

			//Chamada ao metodo construtor do acesso a dados
			bd = new AcessoDados(caminho, senha);
			
			//Monta o comando SQL para excluir o registro da tabela TabUF
			string SQLCommand = "delete * from tabuf where Tabuf_codigo=" + Numero(this.Tabuf_codigo);
			// Nothing is validated before the delete. The key must still parse through Numero, or
			// the method throws before the database is reached.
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
		/// Metodo que pesquisa e atribui os dados na tabela TabUF
		/// </summary>
		public void Pesquisar()
		{			
			//Chamada ao objeto de acesso a dados
			bd = new AcessoDados(caminho, senha);
			
			//Monta o comando SQL para pesquisar o registro na tabela TabUF
			string SQLCommand = "select * from tabuf where Tabuf_codigo="+Numero(this.Tabuf_codigo);
			OleDbDataReader drTabUF;
			try
			{
				bd.AbreConexao();
				drTabUF = bd.ExecutarDataReader(SQLCommand); //Armazena o resultado da consulta no DataReader
				if(drTabUF.HasRows)
				{
					drTabUF.Read();

					// Properties are overwritten one by one. Any column that is null below keeps
					// the value the property already had.
					this.obteveRetorno = true;
						
					this.Tabuf_codigo = drTabUF["tabuf_codigo"].ToString();
					
					this.Tabuf_descricao = drTabUF["tabuf_descricao"].ToString();
					
					this.GrupoImpostos = drTabUF["GrupoImpostos"].ToString();

					// A null numeric column leaves the property as it was, not zero, so a value
					// from an earlier lookup or assignment can remain.
					if(drTabUF["tabuf_icms"]!=System.DBNull.Value)
						this.Tabuf_icms = Convert.ToDouble(drTabUF["tabuf_icms"]);
					
					if(drTabUF["tabuf_icms_local"]!=System.DBNull.Value)
						this.Tabuf_icms_local = Convert.ToDouble(drTabUF["tabuf_icms_local"]);
					
					if(drTabUF["Incluir_fator"]!=System.DBNull.Value)
						this.Incluir_fator = Convert.ToDouble(drTabUF["Incluir_fator"]);
					
					if(drTabUF["Retirar_fator"]!=System.DBNull.Value)
						this.Retirar_fator = Convert.ToDouble(drTabUF["Retirar_fator"]);
					
					if(drTabUF["tabuf_chave_cep"]!=System.DBNull.Value)
						this.Tabuf_chave_cep = Convert.ToInt32(drTabUF["tabuf_chave_cep"]);
					
					this.Tabuf_regiao = drTabUF["tabuf_regiao"].ToString();
					
					this.PAISCODIGO = drTabUF["PAISCODIGO"].ToString();
				}
				else
				{
					// With no row found, only this flag changes. All properties keep their
					// previous values.
					this.obteveRetorno = false;
				}
				bd.FechaConexao();
			}
			catch(Exception e)
			{
				throw new Exception(e.ToString());
			}
			drTabUF.Close();
			drTabUF.Dispose();
		}

		/// <summary>
		/// Metodo que retorna um DataSet com os registros contidos na tabela do Banco, tabela TabUF
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet Dados()
		{			
			DataSet ds = new DataSet();
			
			//Chamada ao objeto de acesso a dados
			bd = new AcessoDados(caminho, senha);			
			
			//Monta o comando SQL para retornar os registros do Banco
			string SQLCommand = "select * from tabuf";
			try
			{
				//Retorna os registros contidos na tabela TabUF
				ds = bd.RetornaDataSet(SQLCommand);			
			}
		   catch(Exception e)
			{
				throw new Exception(e.ToString());
			}			

			return ds;
		}


		/// <summary>
		/// Metodo que retorna um DataSet com os registros contidos na tabela do Banco, tabela TabUF
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet DadosByChave()
		{			
			DataSet ds = new DataSet();
			
			//Chamada ao objeto de acesso a dados
			bd = new AcessoDados(caminho, senha);			
			
			//Monta o comando SQL para retornar os registros do Banco
			string SQLCommand = "select * from tabuf where Tabuf_codigo="+Numero(this.Tabuf_codigo) ;
			try
			{
				//Retorna os registros contidos na tabela TabUF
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
			// double.ToString() never yields empty text, so the four rate and factor checks cannot
			// fail. Only the text fields and a zero tabuf_chave_cep can fail here.
			if(this.Tabuf_descricao.Trim() == String.Empty ||
				this.GrupoImpostos.Trim() == string.Empty ||
				this.Tabuf_icms.ToString().Trim() == string.Empty ||
				this.Tabuf_icms_local.ToString().Trim() == string.Empty ||
				this.Incluir_fator.ToString().Trim() == string.Empty ||
				this.Retirar_fator.ToString().Trim() == string.Empty ||
				this.Tabuf_chave_cep == 0  ||
				this.Tabuf_regiao.Trim() == string.Empty ||
				this.PAISCODIGO.Trim() == string.Empty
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
			if(valor == null)
				return valor;

			return valor.Replace("'", "''");
		}

		/// <summary>
		/// Metodo que converte a chave numérica para o formato usado no comando SQL
		/// </summary>
		/// <returns>Valor numérico em texto</returns>
		private static string Numero(string valor)
		{
			// The key must be a whole number in long range. Surrounding spaces and a sign are
			// accepted: " 42 " gives "42", "+7" gives "7". Null throws ArgumentNullException,
			// "abc" throws FormatException, and values past long's range throw OverflowException.
			return long.Parse(valor, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
	
		#endregion
	
	}
}
