/*
 * Holds one row of the prdorc table as a set of properties and moves it to and from the database
 * through CamadaAcessoDados.AcessoDados. The banco constructor builds the database path and
 * password from BusPermissoes. Each data method then opens its own AcessoDados with them and
 * stores it in the shared bd field. Callers set properties and then call Inserir,
 * InserirProdutoEspecial, Alterar or Excluir, which build SQL text from the current values.
 * Pesquisar copies the row matching Produto back into the properties and sets ObteveRetorno, while
 * the Dados methods return DataSets without touching the properties.
 */
using System;

namespace ZALNONO.IxteLix
{
    public class BusPrdorc : IDisposable, IBLLWBC
    {
        /// <summary>
        /// Access object for the current call. Every data method replaces it with a new instance,
        /// so nothing from an earlier call is reused.
        /// </summary>
        private CamadaAcessoDados.AcessoDados bd;

        /// <summary>
        /// Full database path, made of the data directory followed by the banco name. Only the
        /// banco constructor changes it from its initial value.
        /// </summary>
        private string caminho = "";
        /// <summary>
        /// Password for the banco database, looked up once in the constructor and passed to every
        /// AcessoDados the methods create.
        /// </summary>
        private string senha = "";

        //Declaração dos campos da aplicação
        private int indice;
        private string produto;
        private string descricao;
        private string unidade;
        private double peso;
        private string familia;
        private string cor_padrao;
        private string situacao;
        private double altura;
        private double comprimento;
        private double largura;
        private string prdOrcImagem;
        private double preco;
        private string pRDORCVARIAVEIS;
        private int iMPORTARESTRUTURA;
        private string oRIGEM;
        /// <summary>
        /// Boolean fields are concatenated into the SQL unquoted, so they appear as True or False
        /// in the statement text.
        /// </summary>
        private bool tRAVAR_REPRESENTANTE;
        private int pRDORCCHK;
        private bool iTEMFATURADO;
        private DateTime aTUALIZADOEM;
        private DateTime iMPORTADOEM;
        private string pRDORC_FORNECEDOR;
        private string pRDORC_GRUPOCORESADC;
        private int pRDORC_PRC_FORMULA;
        private int pRDORC_PRC_COMPRIMENTO;
        private int pRDORC_PRC_ALTURA;
        private int pRDORC_PRC_LARGURA;
        private string pRDORC_GRUPOCOR;
        private string pRDDSCORC;
        private string pRDCRTADC;
        private double pRDORC_PESO_FIX;
        private double pRDORC_PESO_CMP;
        private double pRDORC_PESO_ALT;
        private double pRDORC_PESO_PRF;
        private bool pRDORC_EXP_FLAG_CMP;
        private bool pRDORC_EXP_FLAG_ALT;
        private bool pRDORC_EXP_FLAG_LRG;
        private bool prdorc_semcentavos;

        /// <summary>
        /// Set once by Dispose(bool), so later calls through Dispose or the finalizer do nothing.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Leaves caminho and senha at their initial values, so the data methods open AcessoDados
        /// with those unchanged values.
        /// </summary>
        public BusPrdorc(){}


        /// <summary>
        /// The path is plain concatenation with no separator added. For example, a data directory
        /// ending in a slash plus a banco name gives that directory followed directly by the name.
        /// </summary>
        public BusPrdorc(string banco)
        {
            caminho = BLLControleUsuarioAplicacao.BusPermissoes.DiretorioDados + banco;
            senha = BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco(banco);
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization. It
        /// passes false so that only the non-managed part of the clean-up would run.
        /// </summary>
        ~BusPrdorc()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }
        
        /// <summary>
        /// Runs the clean-up with disposing true, then tells the garbage collector to skip the
        /// finalizer for this object, since the work is already done.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// The disposed check lets the clean-up run at most once, whichever of Dispose or the
        /// finalizer comes first. As the branch stands, the only effect is setting the flag.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if(!this.disposed)
            {
                if(disposing)
                {
                    // Release disposable objects used by this instance here.
                }

                // Release unmanaged resources. If disposing is false,
                // only the following statements will be executed.

                // Indicate that the instance has been disposed.
                this.disposed = true;
            }
        }

        #region Atributos
        /// <summary>
        /// True only after a Pesquisar call that found a row. No other method resets it, so it
        /// keeps the result of the latest Pesquisar.
        /// </summary>
        public bool ObteveRetorno
        {
            get
            {
                return obteveRetorno;
            }
        }
        #endregion
        
        /// <summary>
        /// Written only by Pesquisar: true when the reader had rows, false otherwise.
        /// </summary>
        private bool obteveRetorno = false;

        public int Indice
        {
            get
            {
                return indice;
            }
            set
            {
                indice = value;
            }
        }

        public string Produto
        {
            get
            {
                return produto;
            }
            set
            {
                produto = value;
            }
        }

        public string Descricao
        {
            get
            {
                return descricao;
            }
            set
            {
                descricao = value;
            }
        }

        public string Unidade
        {
            get
            {
                return unidade;
            }
            set
            {
                unidade = value;
            }
        }

        public double Peso
        {
            get
            {
                return peso;
            }
            set
            {
                peso = value;
            }
        }

        public string Familia
        {
            get
            {
                return familia;
            }
            set
            {
                familia = value;
            }
        }

        public string Cor_padrao
        {
            get
            {
                return cor_padrao;
            }
            set
            {
                cor_padrao = value;
            }
        }

        public string Situacao
        {
            get
            {
                return situacao;
            }
            set
            {
                situacao = value;
            }
        }

        public double Altura
        {
            get
            {
                return altura;
            }
            set
            {
                altura = value;
            }
        }

        public double Comprimento
        {
            get
            {
                return comprimento;
            }
            set
            {
                comprimento = value;
            }
        }

        public double Largura
        {
            get
            {
                return largura;
            }
            set
            {
                largura = value;
            }
        }

        public string PrdOrcImagem
        {
            get
            {
                return prdOrcImagem;
            }
            set
            {
                prdOrcImagem = value;
            }
        }

        public double Preco
        {
            get
            {
                return preco;
            }
            set
            {
                preco = value;
            }
        }

        public string PRDORCVARIAVEIS
        {
            get
            {
                return pRDORCVARIAVEIS;
            }
            set
            {
                pRDORCVARIAVEIS = value;
            }
        }

        public int IMPORTARESTRUTURA
        {
            get
            {
                return iMPORTARESTRUTURA;
            }
            set
            {
                iMPORTARESTRUTURA = value;
            }
        }

        public string ORIGEM
        {
            get
            {
                return oRIGEM;
            }
            set
            {
                oRIGEM = value;
            }
        }

        public bool TRAVAR_REPRESENTANTE
        {
            get
            {
                return tRAVAR_REPRESENTANTE;
            }
            set
            {
                tRAVAR_REPRESENTANTE = value;
            }
        }

        public int PRDORCCHK
        {
            get
            {
                return pRDORCCHK;
            }
            set
            {
                pRDORCCHK = value;
            }
        }

        public bool ITEMFATURADO
        {
            get
            {
                return iTEMFATURADO;
            }
            set
            {
                iTEMFATURADO = value;
            }
        }

        public DateTime ATUALIZADOEM
        {
            get
            {
                return aTUALIZADOEM;
            }
            set
            {
                aTUALIZADOEM = value;
            }
        }

        public DateTime IMPORTADOEM
        {
            get
            {
                return iMPORTADOEM;
            }
            set
            {
                iMPORTADOEM = value;
            }
        }

        public string PRDORC_FORNECEDOR
        {
            get
            {
                return pRDORC_FORNECEDOR;
            }
            set
            {
                pRDORC_FORNECEDOR = value;
            }
        }

        public string PRDORC_GRUPOCORESADC
        {
            get
            {
                return pRDORC_GRUPOCORESADC;
            }
            set
            {
                pRDORC_GRUPOCORESADC = value;
            }
        }

        public int PRDORC_PRC_FORMULA
        {
            get
            {
                return pRDORC_PRC_FORMULA;
            }
            set
            {
                pRDORC_PRC_FORMULA = value;
            }
        }

        public int PRDORC_PRC_COMPRIMENTO
        {
            get
            {
                return pRDORC_PRC_COMPRIMENTO;
            }
            set
            {
                pRDORC_PRC_COMPRIMENTO = value;
            }
        }

        public int PRDORC_PRC_ALTURA
        {
            get
            {
                return pRDORC_PRC_ALTURA;
            }
            set
            {
                pRDORC_PRC_ALTURA = value;
            }
        }

        public int PRDORC_PRC_LARGURA
        {
            get
            {
                return pRDORC_PRC_LARGURA;
            }
            set
            {
                pRDORC_PRC_LARGURA = value;
            }
        }

        public string PRDORC_GRUPOCOR
        {
            get
            {
                return pRDORC_GRUPOCOR;
            }
            set
            {
                pRDORC_GRUPOCOR = value;
            }
        }

        public string PRDDSCORC
        {
            get
            {
                return pRDDSCORC;
            }
            set
            {
                pRDDSCORC = value;
            }
        }

        public string PRDCRTADC
        {
            get
            {
                return pRDCRTADC;
            }
            set
            {
                pRDCRTADC = value;
            }
        }

        public double PRDORC_PESO_FIX
        {
            get
            {
                return pRDORC_PESO_FIX;
            }
            set
            {
                pRDORC_PESO_FIX = value;
            }
        }

        public double PRDORC_PESO_CMP
        {
            get
            {
                return pRDORC_PESO_CMP;
            }
            set
            {
                pRDORC_PESO_CMP = value;
            }
        }

        public double PRDORC_PESO_ALT
        {
            get
            {
                return pRDORC_PESO_ALT;
            }
            set
            {
                pRDORC_PESO_ALT = value;
            }
        }

        public double PRDORC_PESO_PRF
        {
            get
            {
                return pRDORC_PESO_PRF;
            }
            set
            {
                pRDORC_PESO_PRF = value;
            }
        }

        public bool PRDORC_EXP_FLAG_CMP
        {
            get
            {
                return pRDORC_EXP_FLAG_CMP;
            }
            set
            {
                pRDORC_EXP_FLAG_CMP = value;
            }
        }

        public bool PRDORC_EXP_FLAG_ALT
        {
            get
            {
                return pRDORC_EXP_FLAG_ALT;
            }
            set
            {
                pRDORC_EXP_FLAG_ALT = value;
            }
        }

        public bool PRDORC_EXP_FLAG_LRG
        {
            get
            {
                return pRDORC_EXP_FLAG_LRG;
            }
            set
            {
                pRDORC_EXP_FLAG_LRG = value;
            }
        }

        public bool Prdorc_semcentavos
        {
            get
            {
                return prdorc_semcentavos;
            }
            set
            {
                prdorc_semcentavos = value;
            }
        }

        /// <summary>
        /// Doubles each single quote so that text can sit between the quote marks of the generated
        /// SQL. For example, d'agua becomes d''agua. A null input is returned as null, which string
        /// concatenation turns into empty text between the quotes.
        /// </summary>
        private static string TrataAspas(string valor)
        {
            if (valor == null)
                return valor;
            return valor.Replace("'", "''");
        }

        /// <summary>
        /// Checks the required fields first, then writes every property except Indice as one new
        /// prdorc row. Indice is not in the column list, so this statement gives it no value.
        /// </summary>
        public void Inserir()
        {
            // ValidaCamposObrigatorios returns true when a field fails its check, so true here
            // means the insert is refused before any database object is created.
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");

            bd = new CamadaAcessoDados.AcessoDados(this.caminho, senha);
            // Doubles and dates go through ToString with the current culture, so their text
            // depends on the thread culture. For example, 2.5 renders as 2.5 under the invariant
            // culture and as 2,5 under pt-BR. Integers and numbers are quoted like text, while the
            // booleans are left unquoted.
            string strSQL = "insert into prdorc(Produto, Descricao, Unidade, Peso, Familia, Cor_padrao, Situacao, Altura, Comprimento, Largura, PrdOrcImagem, Preco, PRDORCVARIAVEIS, IMPORTARESTRUTURA, ORIGEM, TRAVAR_REPRESENTANTE, PRDORCCHK, ITEMFATURADO, ATUALIZADOEM, IMPORTADOEM, PRDORC_FORNECEDOR, PRDORC_GRUPOCORESADC, PRDORC_PRC_FORMULA, PRDORC_PRC_COMPRIMENTO, PRDORC_PRC_ALTURA, PRDORC_PRC_LARGURA, PRDORC_GRUPOCOR, PRDDSCORC, PRDCRTADC, PRDORC_PESO_FIX, PRDORC_PESO_CMP, PRDORC_PESO_ALT, PRDORC_PESO_PRF, PRDORC_EXP_FLAG_CMP, PRDORC_EXP_FLAG_ALT, PRDORC_EXP_FLAG_LRG, prdorc_semcentavos) values('" + TrataAspas(this.Produto) + "','" + TrataAspas(this.Descricao) + "','" + TrataAspas(this.Unidade) + "','" + this.Peso.ToString() + "','" + TrataAspas(this.Familia) + "','" + TrataAspas(this.Cor_padrao) + "','" + TrataAspas(this.Situacao) + "','" + this.Altura.ToString() + "','" + this.Comprimento.ToString() + "','" + this.Largura.ToString() + "','" + TrataAspas(this.PrdOrcImagem) + "','" + this.Preco.ToString() + "','" + TrataAspas(this.PRDORCVARIAVEIS) + "','" + this.IMPORTARESTRUTURA.ToString() + "','" + TrataAspas(this.ORIGEM) + "'," + this.TRAVAR_REPRESENTANTE + ",'" + this.PRDORCCHK.ToString() + "'," + this.ITEMFATURADO + ",'" + this.ATUALIZADOEM.ToString() + "','" + this.IMPORTADOEM.ToString() + "','" + TrataAspas(this.PRDORC_FORNECEDOR) + "','" + TrataAspas(this.PRDORC_GRUPOCORESADC) + "','" + this.PRDORC_PRC_FORMULA.ToString() + "','" + this.PRDORC_PRC_COMPRIMENTO.ToString() + "','" + this.PRDORC_PRC_ALTURA.ToString() + "','" + this.PRDORC_PRC_LARGURA.ToString() + "','" + TrataAspas(this.PRDORC_GRUPOCOR) + "','" + TrataAspas(this.PRDDSCORC) + "','" + TrataAspas(this.PRDCRTADC) + "','" + this.PRDORC_PESO_FIX.ToString() + "','" + this.PRDORC_PESO_CMP.ToString() + "','" + this.PRDORC_PESO_ALT.ToString() + "','" + this.PRDORC_PESO_PRF.ToString() + "'," + this.PRDORC_EXP_FLAG_CMP + "," + this.PRDORC_EXP_FLAG_ALT + "," + this.PRDORC_EXP_FLAG_LRG + "," + this.Prdorc_semcentavos + ")";
            try
            {
                bd.ExecutarSQL(strSQL);
            }
            catch (Exception err)
            {
                // Rethrows as a plain Exception whose message is the whole ToString of the
                // original error, including its type and stack trace. The original exception type
                // is not kept.
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// Writes only eleven columns and runs no required-field check, so a product can be saved
        /// with most of its properties unset. Familia and all the PRDORC fields are left out of
        /// this statement.
        /// </summary>
        public void InserirProdutoEspecial()
        {
            bd = new CamadaAcessoDados.AcessoDados(this.caminho, senha);
            // Uses the same quoting and culture-dependent number formatting as Inserir, but only
            // for the eleven listed columns.
            string strSQL = "insert into prdorc(Produto, Descricao, Unidade, Peso, Cor_padrao, Situacao, Altura, Comprimento, Largura, PrdOrcImagem, Preco) values('" + TrataAspas(this.Produto) + "','" + TrataAspas(this.Descricao) + "','" + TrataAspas(this.Unidade) + "','" + this.Peso.ToString() + "','" + TrataAspas(this.Cor_padrao) + "','" + TrataAspas(this.Situacao) + "','" + this.Altura.ToString() + "','" + this.Comprimento.ToString() + "','" + this.Largura.ToString() + "','" + TrataAspas(this.PrdOrcImagem) + "','" + this.Preco.ToString() + "')";

            try
            {
                bd.ExecutarSQL(strSQL);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

		/// <summary>
		/// Updates the row whose Indice matches, overwriting every column listed in Inserir with
		/// the current property values.
		/// </summary>
		public void Alterar()
		{
			// The key check runs before the required-field check. A missing key is therefore
			// reported even when other fields are also empty.
			if (!(Indice > 0))
				throw new Exception("Informe a chave do registro a ser alterado.");

            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");

            bd = new CamadaAcessoDados.AcessoDados(this.caminho, senha);
            // The where clause uses Indice unquoted, as a number. If no row has that key, the
            // statement changes nothing and no error is raised here.
            string strSQL = "update prdorc set Produto='" + TrataAspas(this.Produto) + "',Descricao='" + TrataAspas(this.Descricao) + "',Unidade='" + TrataAspas(this.Unidade) + "',Peso='" + this.Peso.ToString() + "',Familia='" + TrataAspas(this.Familia) + "',Cor_padrao='" + TrataAspas(this.Cor_padrao) + "',Situacao='" + TrataAspas(this.Situacao) + "',Altura='" + this.Altura.ToString() + "',Comprimento='" + this.Comprimento.ToString() + "',Largura='" + this.Largura.ToString() + "',PrdOrcImagem='" + TrataAspas(this.PrdOrcImagem) + "',Preco='" + this.Preco.ToString() + "',PRDORCVARIAVEIS='" + TrataAspas(this.PRDORCVARIAVEIS) + "',IMPORTARESTRUTURA='" + this.IMPORTARESTRUTURA.ToString() + "',ORIGEM='" + TrataAspas(this.ORIGEM) + "',TRAVAR_REPRESENTANTE=" + this.TRAVAR_REPRESENTANTE + ",PRDORCCHK='" + this.PRDORCCHK.ToString() + "',ITEMFATURADO=" + this.ITEMFATURADO + ",ATUALIZADOEM='" + this.ATUALIZADOEM.ToString() + "',IMPORTADOEM='" + this.IMPORTADOEM.ToString() + "',PRDORC_FORNECEDOR='" + TrataAspas(this.PRDORC_FORNECEDOR) + "',PRDORC_GRUPOCORESADC='" + TrataAspas(this.PRDORC_GRUPOCORESADC) + "',PRDORC_PRC_FORMULA='" + this.PRDORC_PRC_FORMULA.ToString() + "',PRDORC_PRC_COMPRIMENTO='" + this.PRDORC_PRC_COMPRIMENTO.ToString() + "',PRDORC_PRC_ALTURA='" + this.PRDORC_PRC_ALTURA.ToString() + "',PRDORC_PRC_LARGURA='" + this.PRDORC_PRC_LARGURA.ToString() + "',PRDORC_GRUPOCOR='" + TrataAspas(this.PRDORC_GRUPOCOR) + "',PRDDSCORC='" + TrataAspas(this.PRDDSCORC) + "',PRDCRTADC='" + TrataAspas(this.PRDCRTADC) + "',PRDORC_PESO_FIX='" + this.PRDORC_PESO_FIX.ToString() + "',PRDORC_PESO_CMP='" + this.PRDORC_PESO_CMP.ToString() + "',PRDORC_PESO_ALT='" + this.PRDORC_PESO_ALT.ToString() + "',PRDORC_PESO_PRF='" + this.PRDORC_PESO_PRF.ToString() + "',PRDORC_EXP_FLAG_CMP=" + this.PRDORC_EXP_FLAG_CMP + ",PRDORC_EXP_FLAG_ALT=" + this.PRDORC_EXP_FLAG_ALT + ",PRDORC_EXP_FLAG_LRG=" + this.PRDORC_EXP_FLAG_LRG + ",prdorc_semcentavos=" + this.Prdorc_semcentavos + " where Indice=" + this.Indice + "";
			try
			{
				bd.ExecutarSQL(strSQL);
			}
			catch (Exception err)
			{
				throw new Exception(err.ToString());
			}
		}

		/// <summary>
		/// Deletes the row with the given Indice. The key check runs before any database object is
		/// created.
		/// </summary>
		public void Excluir()
		{
			if (!(Indice > 0))
				throw new Exception("Informe a chave do registro a ser excluido.");

            bd = new CamadaAcessoDados.AcessoDados(this.caminho, senha);
            // The delete * form names no columns. It is the row-deleting syntax this OleDb
            // database accepts.
            string strSQL = "delete * from prdorc where Indice=" + Indice + "";
			try
			{
				bd.ExecutarSQL(strSQL);
			}
			catch (Exception err)
			{
				throw new Exception(err.ToString());
			}
		}

		/// <summary>
		/// Looks up a row by Produto and copies its values into this object's properties, reporting
		/// through ObteveRetorno whether a row was found.
		/// </summary>
		public void Pesquisar()
		{
            // Only the exact empty string is refused here. Whitespace passes this check, and a
            // null Produto also passes and is written as empty text between the quotes.
            if (Produto == string.Empty)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

            bd = new CamadaAcessoDados.AcessoDados(this.caminho, senha);
            string strSQL = "select * from prdorc where produto='" + TrataAspas(Produto) + "'";
			System.Data.OleDb.OleDbDataReader dr;
			try
			{
				// The reader needs an open connection, so AbreConexao must come before
				// ExecutarDataReader.
				bd.AbreConexao();
				dr = bd.ExecutarDataReader(strSQL);
				if (dr.HasRows)
				{
					// Only the first matching row is read. Any further rows with the same Produto
					// are ignored.
					dr.Read();
					obteveRetorno = true;
					Indice = Convert.ToInt32(dr["indice"]);
					Produto = dr["Produto"].ToString();
					Descricao = dr["Descricao"].ToString();
					Unidade = dr["Unidade"].ToString();
					// Numeric and date columns are assigned only when not DBNull. A null column
					// therefore leaves whatever value the property already had, for example from
					// an earlier Pesquisar on the same object.
					if (dr["Peso"] != DBNull.Value) Peso = Convert.ToDouble(dr["Peso"]);
					Familia = dr["Familia"].ToString();
					Cor_padrao = dr["Cor_padrao"].ToString();
					Situacao = dr["Situacao"].ToString();
					if (dr["Altura"] != DBNull.Value) Altura = Convert.ToDouble(dr["Altura"]);
					if (dr["Comprimento"] != DBNull.Value) Comprimento = Convert.ToDouble(dr["Comprimento"]);
					if (dr["Largura"] != DBNull.Value) Largura = Convert.ToDouble(dr["Largura"]);
					PrdOrcImagem = dr["PrdOrcImagem"].ToString();
					if (dr["Preco"] != DBNull.Value) Preco = Convert.ToDouble(dr["Preco"]);
					PRDORCVARIAVEIS = dr["PRDORCVARIAVEIS"].ToString();
					if (dr["IMPORTARESTRUTURA"] != DBNull.Value) IMPORTARESTRUTURA = Convert.ToInt32(dr["IMPORTARESTRUTURA"]);
					// The boolean columns are converted with no DBNull check. Convert.ToBoolean
					// throws InvalidCastException on DBNull, which the catch below rewraps.
					TRAVAR_REPRESENTANTE = Convert.ToBoolean(dr["TRAVAR_REPRESENTANTE"]);
					if (dr["PRDORCCHK"] != DBNull.Value) PRDORCCHK = Convert.ToInt32(dr["PRDORCCHK"]);
					ITEMFATURADO = Convert.ToBoolean(dr["ITEMFATURADO"]);
					if (dr["ATUALIZADOEM"] != DBNull.Value) ATUALIZADOEM = Convert.ToDateTime(dr["ATUALIZADOEM"]);
					if (dr["IMPORTADOEM"] != DBNull.Value) IMPORTADOEM = Convert.ToDateTime(dr["IMPORTADOEM"]);
					PRDORC_FORNECEDOR = dr["PRDORC_FORNECEDOR"].ToString();
					PRDORC_GRUPOCORESADC = dr["PRDORC_GRUPOCORESADC"].ToString();
					if (dr["PRDORC_PRC_FORMULA"] != DBNull.Value) PRDORC_PRC_FORMULA = Convert.ToInt32(dr["PRDORC_PRC_FORMULA"]);
					if (dr["PRDORC_PRC_COMPRIMENTO"] != DBNull.Value) PRDORC_PRC_COMPRIMENTO = Convert.ToInt32(dr["PRDORC_PRC_COMPRIMENTO"]);
					if (dr["PRDORC_PRC_ALTURA"] != DBNull.Value) PRDORC_PRC_ALTURA = Convert.ToInt32(dr["PRDORC_PRC_ALTURA"]);
					if (dr["PRDORC_PRC_LARGURA"] != DBNull.Value) PRDORC_PRC_LARGURA = Convert.ToInt32(dr["PRDORC_PRC_LARGURA"]);
					PRDORC_GRUPOCOR = dr["PRDORC_GRUPOCOR"].ToString();
					PRDDSCORC = dr["PRDDSCORC"].ToString();
					PRDCRTADC = dr["PRDCRTADC"].ToString();
					if (dr["PRDORC_PESO_FIX"] != DBNull.Value) PRDORC_PESO_FIX = Convert.ToDouble(dr["PRDORC_PESO_FIX"]);
					if (dr["PRDORC_PESO_CMP"] != DBNull.Value) PRDORC_PESO_CMP = Convert.ToDouble(dr["PRDORC_PESO_CMP"]);
					if (dr["PRDORC_PESO_ALT"] != DBNull.Value) PRDORC_PESO_ALT = Convert.ToDouble(dr["PRDORC_PESO_ALT"]);
					if (dr["PRDORC_PESO_PRF"] != DBNull.Value) PRDORC_PESO_PRF = Convert.ToDouble(dr["PRDORC_PESO_PRF"]);
					PRDORC_EXP_FLAG_CMP = Convert.ToBoolean(dr["PRDORC_EXP_FLAG_CMP"]);
					PRDORC_EXP_FLAG_ALT = Convert.ToBoolean(dr["PRDORC_EXP_FLAG_ALT"]);
					PRDORC_EXP_FLAG_LRG = Convert.ToBoolean(dr["PRDORC_EXP_FLAG_LRG"]);
                    Prdorc_semcentavos = Convert.ToBoolean(dr["prdorc_semcentavos"]);
				}
				else
				{
					// No row found leaves every property, including Indice, exactly as it was
					// before the call.
					obteveRetorno = false;
				}
				// The connection is closed while the reader is still open, and the reader is
				// closed and disposed only after this step.
				bd.FechaConexao();
			}
			catch (Exception err)
			{
				throw new Exception(err.ToString());
			}
			// Reached only when the try block finished, because the catch always rethrows.
			dr.Close();
            dr.Dispose();
		}

		/// <summary>
		/// Returns every row and column of prdorc in a new DataSet. The properties are neither read
		/// nor changed.
		/// </summary>
		public System.Data.DataSet Dados()
		{
			// This empty DataSet is replaced by the one RetornaDataSet returns. It is only the
			// return value if that call returns it unchanged.
			System.Data.DataSet ds = new System.Data.DataSet();
            bd = new CamadaAcessoDados.AcessoDados(this.caminho, senha);
            string strSQL = "select * from prdorc";
			try
			{
				ds = bd.RetornaDataSet(strSQL);
			}
			catch (Exception err)
			{
				throw new Exception(err.ToString());
			}
			return ds;
		}

        /// <summary>
        /// Lists products for a grid, joined with the PrcPrd price rows and sorted by description.
        /// </summary>
        public System.Data.DataSet DadosGrid()
		{
			System.Data.DataSet ds = new System.Data.DataSet();
            bd = new CamadaAcessoDados.AcessoDados(this.caminho, senha);
            // The RIGHT JOIN keeps every PrdOrc row. A product with no PrcPrd match appears once,
            // with null Sigla_Cor and Preco, and a product with three price rows appears three
            // times, once per row.
            string strSQL = "SELECT a.produto, a.descricao, b.Sigla_Cor, b.Preco, a.unidade, a.situacao, a.comprimento, a.altura, a.largura, a.prdorc_prc_formula FROM PrcPrd as b RIGHT JOIN PrdOrc as a ON b.Produto = a.Produto order by a.descricao";
			try
			{
				ds = bd.RetornaDataSet(strSQL);
			}
			catch (Exception err)
			{
				throw new Exception(err.ToString());
			}
			return ds;
		}
		/// <summary>
		/// Returns the prdorc row with the current Indice as a DataSet, which holds no rows when no
		/// row has that key.
		/// </summary>
		public System.Data.DataSet DadosByChave()
		{
			System.Data.DataSet ds = new System.Data.DataSet();
            // The access object is created before the key check, so a missing key still replaces
            // bd before the exception is thrown.
            bd = new CamadaAcessoDados.AcessoDados(this.caminho, senha);
			if (!(Indice > 0))
				throw new Exception("Informe a chave do registro a ser pesquisado.");
			string strSQL = "select * from prdorc where Indice=" + Indice + "";
			try
			{
				ds = bd.RetornaDataSet(strSQL);
			}
			catch (Exception err)
			{
				throw new Exception(err.ToString());
			}
			return ds;
		}

		/// <summary>
		/// Returns the rows whose Produto equals the current property as a DataSet. Unlike
		/// Pesquisar, it returns all matches and does not change the properties.
		/// </summary>
		public System.Data.DataSet DadosByProduto()
		{
			System.Data.DataSet ds = new System.Data.DataSet();
            bd = new CamadaAcessoDados.AcessoDados(this.caminho, senha);
            // As in Pesquisar, only the exact empty string is refused. A null Produto passes this
            // check.
            if (Produto == string.Empty)
				throw new Exception("Informe a chave do registro a ser pesquisado.");
            string strSQL = "select * from prdorc where Produto='" + TrataAspas(Produto) + "'";
			try
			{
				ds = bd.RetornaDataSet(strSQL);
			}
			catch (Exception err)
			{
				throw new Exception(err.ToString());
			}
			return ds;
		}

        /// <summary>
        /// Returns true when some required field fails its check, which is the condition that makes
        /// Inserir and Alterar throw.
        /// </summary>
        private bool ValidaCamposObrigatorios()
        {
            // String fields fail when empty or only whitespace. Altura, Comprimento, Largura,
            // IMPORTARESTRUTURA, PRDORCCHK and the four PRC integers fail when zero. The
            // conditions are joined with a short-circuiting OR, so checking stops at the first
            // failure. Because Trim is called directly on each string, a null string property
            // throws NullReferenceException instead of returning true, so every string field must
            // be set to non-null text before Inserir or Alterar.
            if (Produto.Trim() == "" || Descricao.Trim() == "" || Unidade.Trim() == "" ||
                Peso.ToString().Trim() == "" || Familia.Trim() == "" || Cor_padrao.Trim() == "" || Situacao.Trim() == "" ||
                Altura == 0 || Comprimento == 0 || Largura == 0 || PrdOrcImagem.Trim() == "" ||
                Preco.ToString().Trim() == "" || PRDORCVARIAVEIS.Trim() == "" || IMPORTARESTRUTURA == 0 || ORIGEM.Trim() == "" ||
                TRAVAR_REPRESENTANTE.ToString().Trim() == "" || PRDORCCHK == 0 || ITEMFATURADO.ToString().Trim() == "" || ATUALIZADOEM.ToString().Trim() == "" ||
                IMPORTADOEM.ToString().Trim() == "" || PRDORC_FORNECEDOR.Trim() == "" || PRDORC_GRUPOCORESADC.Trim() == "" || PRDORC_PRC_FORMULA == 0 ||
                PRDORC_PRC_COMPRIMENTO == 0 || PRDORC_PRC_ALTURA == 0 || PRDORC_PRC_LARGURA == 0 || PRDORC_GRUPOCOR.Trim() == "" || PRDDSCORC.Trim() == "" ||
                PRDCRTADC.Trim() == "" || PRDORC_PESO_FIX.ToString().Trim() == "" || PRDORC_PESO_CMP.ToString().Trim() == "" || PRDORC_PESO_ALT.ToString().Trim() == "" || PRDORC_PESO_PRF.ToString().Trim() == "" ||
                PRDORC_EXP_FLAG_CMP.ToString().Trim() == "" || PRDORC_EXP_FLAG_ALT.ToString().Trim() == "" || PRDORC_EXP_FLAG_LRG.ToString().Trim() == "" || Prdorc_semcentavos.ToString().Trim() == "")
                return true;
            else
                return false;
        }
    }
}
