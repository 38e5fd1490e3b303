/*
 * Maps one row of the ORCMAT table in an OleDb database to public properties, and runs inserts,
 * updates, deletes and lookups by building SQL text from those properties. COMISSAO_FATOR serves
 * as the row key. Alterar, Excluir, Pesquisar() and DadosByChave refuse a value of zero or less
 * and filter on it, and Pesquisar() copies the matching row into the properties. A caller sets
 * COMISSAO_FATOR and calls Pesquisar() to load a row, then edits properties and calls Alterar; or
 * it fills every property and calls Inserir. Each database method builds a fresh AcessoDados from
 * the stored path, and both Pesquisar overloads record in ObteveRetorno whether a row was found.
 * Data-layer errors are rethrown as a plain Exception whose message is the original exception's
 * full text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CamadaAcessoDados;
using BLLControleUsuarioAplicacao;

namespace ZALNONO.Orcamentos
{
    /// <summary>
    /// Classe de acesso ao banco de dados.
    /// Tabela ORCMAT
    /// 
    /// </summary>
    public class BusOrcMat : IDisposable,IBLLWBC
    {
        /// <summary>
        /// Replaced by a new AcessoDados at the start of every database method, so it only refers
        /// to the helper of the most recent call; no method reuses one from an earlier call.
        /// </summary>
        private AcessoDados bd;

        /// <summary>
        /// Caminho do banco de dados de orçamento
        /// </summary>
        /// 
        private String caminho = BusPermissoes.DiretorioDados + "30804746.mdb";

        /// <summary>
        /// Keeps the default path, which the field initializer builds from
        /// BusPermissoes.DiretorioDados and a fixed file name.
        /// </summary>
        public BusOrcMat()
        {

        }

        /// <summary>
        /// Field initializers run before this body, so the default path is computed first and then
        /// replaced by caminhoBD.
        /// </summary>
        public BusOrcMat(string caminhoBD)
        {
            // The argument is stored unchecked, so an empty or wrong path only surfaces when a
            // later method opens the database.
            this.caminho = caminhoBD;
        }


        /// <summary>
        /// Destrotor da classe.
        /// Chama o metodo Dispose
        /// </summary>
        ~BusOrcMat()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal for readability and maintainability.
            Dispose(false);
        }
        /// <summary>
        /// Da liberacao aos recursos da classe
        /// </summary>
        /// 
        public void Dispose()
        {
            // Dispose of the resources (other than memory) used by this class. 
            Dispose(true);
            // Keep the system from calling the destructor later.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Checked and set by Dispose(bool), so its release branch runs at most once even if both
        /// Dispose and the finalizer reach it.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Verifica se ha recursos nao utilizados
        /// </summary>
        /// <param name="disposing"></param>
        /// 
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                }
            }
            // Set whether disposing is true or false, so a later pass from either caller finds it
            // already true.
            this.disposed = true;
        }

        /// <summary>
        /// Duplica os apostrofos de um texto para uso dentro de um literal SQL
        /// </summary>
        private static string EscapaTexto(string valor)
        {
            // Doubling each apostrophe keeps the text inside its quoted SQL literal: copo d'agua
            // becomes copo d''agua, which the database stores as copo d'agua. Null passes through
            // unchanged, and because C# string concatenation treats null as empty, a null property
            // is written as the empty literal ''.
            return valor == null ? null : valor.Replace("'", "''");
        }

        //------------------------------------------------------------
        //------------------Inicio dos Atributos----------------------
        //------------------------------------------------------------

        private bool obteveRetorno = false;

        /// <summary>
        /// Indicador se ha retorno
        /// </summary>
        /// 
        public bool ObteveRetorno
        {
            // Read-only outside the class. It starts false and only the two Pesquisar overloads
            // change it, so it reports the last lookup made through this instance, not whether the
            // current properties match a stored row.
            get { return obteveRetorno; }

        }

        /// <summary>
        /// Chave primaria
        /// </summary>
        /// 

        /// <summary>
        /// Genérica
        /// </summary>
        /// 

        private decimal cOMISSAO_FATOR;


        /// <summary>
        /// Acts as the row key. Alterar, Excluir, Pesquisar() and DadosByChave throw when it is
        /// zero or negative and append it unquoted to their WHERE clauses; Inserir does not write
        /// it. Pesquisar() overwrites it with the value read from the row.
        /// </summary>
        public decimal COMISSAO_FATOR
        {
            get { return cOMISSAO_FATOR; }
            set { cOMISSAO_FATOR = value; }
        }

        private decimal eNCARGOS_VALOR;


        /// <summary>
        /// Inserir and Alterar write decimal properties like this one inside quotes using
        /// decimal.ToString under the current culture, so 12.5 becomes '12.5' or '12,5' depending
        /// on that culture. Pesquisar() reads them back with Convert.ToDecimal.
        /// </summary>
        public decimal ENCARGOS_VALOR
        {
            get { return eNCARGOS_VALOR; }
            set { eNCARGOS_VALOR = value; }
        }

        private decimal freteValor;


        public decimal FreteValor
        {
            get { return freteValor; }
            set { freteValor = value; }
        }

        private decimal icmsBase;


        public decimal IcmsBase
        {
            get { return icmsBase; }
            set { icmsBase = value; }
        }

        private decimal icmsFator;


        public decimal IcmsFator
        {
            get { return icmsFator; }
            set { icmsFator = value; }
        }

        private decimal icmsRedutor;


        public decimal IcmsRedutor
        {
            get { return icmsRedutor; }
            set { icmsRedutor = value; }
        }

        private decimal icmsValor;


        public decimal IcmsValor
        {
            get { return icmsValor; }
            set { icmsValor = value; }
        }

        private decimal ipiBase;


        public decimal IpiBase
        {
            get { return ipiBase; }
            set { ipiBase = value; }
        }

        private decimal ipiFator;


        public decimal IpiFator
        {
            get { return ipiFator; }
            set { ipiFator = value; }
        }

        private decimal ipiValor;


        public decimal IpiValor
        {
            get { return ipiValor; }
            set { ipiValor = value; }
        }

        private decimal montagemValor;


        public decimal MontagemValor
        {
            get { return montagemValor; }
            set { montagemValor = value; }
        }

        private string nATUREZA;


        /// <summary>
        /// Like every string property, this must be non-null and not only whitespace before Inserir
        /// or Alterar, because ValidaCamposObrigatorios calls Trim on it. Pesquisar() loads it with
        /// ToString, so a NULL column comes back as an empty string.
        /// </summary>
        public string NATUREZA
        {
            get { return nATUREZA; }
            set { nATUREZA = value; }
        }

        private string orcmat_codigo;


        /// <summary>
        /// Code and colour are the pair that Pesquisar(codigo, cor) and Inserir(codigo, cor, ...)
        /// match on, though those overloads take the values as arguments rather than reading these
        /// properties.
        /// </summary>
        public string Orcmat_codigo
        {
            get { return orcmat_codigo; }
            set { orcmat_codigo = value; }
        }

        private string orcmat_codigo_pai;


        public string Orcmat_codigo_pai
        {
            get { return orcmat_codigo_pai; }
            set { orcmat_codigo_pai = value; }
        }

        private string orcmat_cor;


        public string Orcmat_cor
        {
            get { return orcmat_cor; }
            set { orcmat_cor = value; }
        }

        private string orcmat_descricao;


        public string Orcmat_descricao
        {
            get { return orcmat_descricao; }
            set { orcmat_descricao = value; }
        }

        private string oRCMAT_FORNECEDOR;


        public string ORCMAT_FORNECEDOR
        {
            get { return oRCMAT_FORNECEDOR; }
            set { oRCMAT_FORNECEDOR = value; }
        }

        private string oRCMAT_IDMDESCRICAO;


        public string ORCMAT_IDMDESCRICAO
        {
            get { return oRCMAT_IDMDESCRICAO; }
            set { oRCMAT_IDMDESCRICAO = value; }
        }

        private string oRCMAT_IDMUNIDADE;


        public string ORCMAT_IDMUNIDADE
        {
            get { return oRCMAT_IDMUNIDADE; }
            set { oRCMAT_IDMUNIDADE = value; }
        }

        private decimal orcmat_peso;


        public decimal Orcmat_peso
        {
            get { return orcmat_peso; }
            set { orcmat_peso = value; }
        }

        private int oRCMAT_PRC_ALTURA;


        /// <summary>
        /// This and every other int property count as missing in ValidaCamposObrigatorios when they
        /// equal 0, so Inserir and Alterar need all of them nonzero.
        /// </summary>
        public int ORCMAT_PRC_ALTURA
        {
            get { return oRCMAT_PRC_ALTURA; }
            set { oRCMAT_PRC_ALTURA = value; }
        }

        private int oRCMAT_PRC_COMPRIMENTO;


        public int ORCMAT_PRC_COMPRIMENTO
        {
            get { return oRCMAT_PRC_COMPRIMENTO; }
            set { oRCMAT_PRC_COMPRIMENTO = value; }
        }

        private int oRCMAT_PRC_FORMULA;


        public int ORCMAT_PRC_FORMULA
        {
            get { return oRCMAT_PRC_FORMULA; }
            set { oRCMAT_PRC_FORMULA = value; }
        }

        private bool oRCMAT_SEMCENTAVOS;


        /// <summary>
        /// The only bool column. Inserir and Alterar write it without quotes as the bool's text,
        /// True or False, while every other value is quoted. Pesquisar() reads it back with
        /// Convert.ToBoolean.
        /// </summary>
        public bool ORCMAT_SEMCENTAVOS
        {
            get { return oRCMAT_SEMCENTAVOS; }
            set { oRCMAT_SEMCENTAVOS = value; }
        }

        private int oRCMAT_PRC_LARGURA;


        public int ORCMAT_PRC_LARGURA
        {
            get { return oRCMAT_PRC_LARGURA; }
            set { oRCMAT_PRC_LARGURA = value; }
        }

        private string oRCMAT_PRDUNIDADE;


        public string ORCMAT_PRDUNIDADE
        {
            get { return oRCMAT_PRDUNIDADE; }
            set { oRCMAT_PRDUNIDADE = value; }
        }

        private decimal orcmat_preco;


        /// <summary>
        /// Multiplied by Orcmat_qtde for each row and summed per group as precovenda in
        /// DadosDetalhesOrcamento.
        /// </summary>
        public decimal Orcmat_preco
        {
            get { return orcmat_preco; }
            set { orcmat_preco = value; }
        }

        private decimal orcmat_preco_lista;


        /// <summary>
        /// Multiplied by Orcmat_qtde for each row and summed per group as precolista in
        /// DadosDetalhesOrcamento.
        /// </summary>
        public decimal Orcmat_preco_lista
        {
            get { return orcmat_preco_lista; }
            set { orcmat_preco_lista = value; }
        }

        private decimal orcmat_preco_lista_sem;


        public decimal Orcmat_preco_lista_sem
        {
            get { return orcmat_preco_lista_sem; }
            set { orcmat_preco_lista_sem = value; }
        }

        private decimal oRCMAT_PRECO_TAB;


        public decimal ORCMAT_PRECO_TAB
        {
            get { return oRCMAT_PRECO_TAB; }
            set { oRCMAT_PRECO_TAB = value; }
        }

        private decimal orcmat_qtde;


        public decimal Orcmat_qtde
        {
            get { return orcmat_qtde; }
            set { orcmat_qtde = value; }
        }

        private int oRCMATALTURA;


        public int ORCMATALTURA
        {
            get { return oRCMATALTURA; }
            set { oRCMATALTURA = value; }
        }

        private string orcmatbase;


        public string Orcmatbase
        {
            get { return orcmatbase; }
            set { orcmatbase = value; }
        }

        private int oRCMATCOMPRIMENTO;


        public int ORCMATCOMPRIMENTO
        {
            get { return oRCMATCOMPRIMENTO; }
            set { oRCMATCOMPRIMENTO = value; }
        }

        private string orcMatCorPesquisa;


        public string OrcMatCorPesquisa
        {
            get { return orcMatCorPesquisa; }
            set { orcMatCorPesquisa = value; }
        }

        private decimal oRCMATDESCONTO;


        public decimal ORCMATDESCONTO
        {
            get { return oRCMATDESCONTO; }
            set { oRCMATDESCONTO = value; }
        }

        private int orcMatGrupo;


        /// <summary>
        /// Joined to prdgrp.grupo in DadosDetalhesOrcamento, so a row whose group has no prdgrp
        /// entry with subgrupo '00' is left out of those totals.
        /// </summary>
        public int OrcMatGrupo
        {
            get { return orcMatGrupo; }
            set { orcMatGrupo = value; }
        }

        private int oRCMATLARGURA;


        public int ORCMATLARGURA
        {
            get { return oRCMATLARGURA; }
            set { oRCMATLARGURA = value; }
        }

        private string orcmatlista;


        public string Orcmatlista
        {
            get { return orcmatlista; }
            set { orcmatlista = value; }
        }

        private string oRCMATSITUACAO;


        public string ORCMATSITUACAO
        {
            get { return oRCMATSITUACAO; }
            set { oRCMATSITUACAO = value; }
        }

        private string orcMatSubGrupo;


        public string OrcMatSubGrupo
        {
            get { return orcMatSubGrupo; }
            set { orcMatSubGrupo = value; }
        }

        private decimal pISCOFINSFATOR;


        public decimal PISCOFINSFATOR
        {
            get { return pISCOFINSFATOR; }
            set { pISCOFINSFATOR = value; }
        }

        private decimal pISCOFINSVALOR;


        public decimal PISCOFINSVALOR
        {
            get { return pISCOFINSVALOR; }
            set { pISCOFINSVALOR = value; }
        }

        private int pRDORCCHK;


        public int PRDORCCHK
        {
            get { return pRDORCCHK; }
            set { pRDORCCHK = value; }
        }

        private decimal preco_fixo;


        public decimal Preco_fixo
        {
            get { return preco_fixo; }
            set { preco_fixo = value; }
        }

        private decimal pISFATOR;


        public decimal PISFATOR
        {
            get { return pISFATOR; }
            set { pISFATOR = value; }
        }

        private decimal cOFINSFATOR;


        public decimal COFINSFATOR
        {
            get { return cOFINSFATOR; }
            set { cOFINSFATOR = value; }
        }

        private decimal rOYALTIES_CALCULO;


        public decimal ROYALTIES_CALCULO
        {
            get { return rOYALTIES_CALCULO; }
            set { rOYALTIES_CALCULO = value; }
        }

        private decimal cUSTO_CALCULO;


        public decimal CUSTO_CALCULO
        {
            get { return cUSTO_CALCULO; }
            set { cUSTO_CALCULO = value; }
        }

        private decimal rEPASSE_CALCULO;


        public decimal REPASSE_CALCULO
        {
            get { return rEPASSE_CALCULO; }
            set { rEPASSE_CALCULO = value; }
        }

        private decimal fRETE_CALCULO;


        public decimal FRETE_CALCULO
        {
            get { return fRETE_CALCULO; }
            set { fRETE_CALCULO = value; }
        }

        private decimal iNDICE_COMPRA;


        public decimal INDICE_COMPRA
        {
            get { return iNDICE_COMPRA; }
            set { iNDICE_COMPRA = value; }
        }

        private decimal iNDICE_FATURAMENTO;


        public decimal INDICE_FATURAMENTO
        {
            get { return iNDICE_FATURAMENTO; }
            set { iNDICE_FATURAMENTO = value; }
        }

        private decimal iPI_NAO_INCLUSO;


        public decimal IPI_NAO_INCLUSO
        {
            get { return iPI_NAO_INCLUSO; }
            set { iPI_NAO_INCLUSO = value; }
        }
    

        //------------------------------------------------------------
        //------------------Termino dos Atributos---------------------
        //------------------------------------------------------------


        //------------------------------------------------------------
        //------------------Inicio dos Metodos------------------------
        //------------------------------------------------------------


        /// <summary>
        /// Cria um registro
        /// </summary>
        /// 
        public void Inserir()
        {
            // ValidaCamposObrigatorios returns true when something is missing, so true means
            // reject here. The check runs before any database object is created, so a rejected
            // record touches nothing.
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");

            bd = new AcessoDados(caminho);
            // Lists every property except COMISSAO_FATOR, in the same order in the column list and
            // the values list. A new column must go at the same position in both lists, or values
            // land in the wrong columns. Text goes through EscapaTexto, numbers are quoted, and
            // ORCMAT_SEMCENTAVOS alone is unquoted.
            string sql = "insert into ORCMAT(ENCARGOS_VALOR, FreteValor, IcmsBase, IcmsFator, IcmsRedutor, IcmsValor, IpiBase, IpiFator, IpiValor, MontagemValor, NATUREZA, orcmat_codigo, orcmat_codigo_pai, orcmat_cor, orcmat_descricao, ORCMAT_FORNECEDOR, ORCMAT_IDMDESCRICAO, ORCMAT_IDMUNIDADE, orcmat_peso, ORCMAT_PRC_ALTURA, ORCMAT_PRC_COMPRIMENTO, ORCMAT_PRC_FORMULA, ORCMAT_SEMCENTAVOS, ORCMAT_PRC_LARGURA, ORCMAT_PRDUNIDADE, orcmat_preco, orcmat_preco_lista, orcmat_preco_lista_sem, ORCMAT_PRECO_TAB, orcmat_qtde, ORCMATALTURA, orcmatbase, ORCMATCOMPRIMENTO, OrcMatCorPesquisa, ORCMATDESCONTO, OrcMatGrupo, ORCMATLARGURA, orcmatlista, ORCMATSITUACAO, OrcMatSubGrupo, PISCOFINSFATOR, PISCOFINSVALOR, PRDORCCHK, preco_fixo, PISFATOR, COFINSFATOR, ROYALTIES_CALCULO, CUSTO_CALCULO, REPASSE_CALCULO, FRETE_CALCULO, INDICE_COMPRA, INDICE_FATURAMENTO, IPI_NAO_INCLUSO) values('" + this.ENCARGOS_VALOR + "','" + this.FreteValor + "','" + this.IcmsBase + "','" + this.IcmsFator + "','" + this.IcmsRedutor + "','" + this.IcmsValor + "','" + this.IpiBase + "','" + this.IpiFator + "','" + this.IpiValor + "','" + this.MontagemValor + "','" + EscapaTexto(this.NATUREZA) + "','" + EscapaTexto(this.Orcmat_codigo) + "','" + EscapaTexto(this.Orcmat_codigo_pai) + "','" + EscapaTexto(this.Orcmat_cor) + "','" + EscapaTexto(this.Orcmat_descricao) + "','" + EscapaTexto(this.ORCMAT_FORNECEDOR) + "','" + EscapaTexto(this.ORCMAT_IDMDESCRICAO) + "','" + EscapaTexto(this.ORCMAT_IDMUNIDADE) + "','" + this.Orcmat_peso + "','" + this.ORCMAT_PRC_ALTURA + "','" + this.ORCMAT_PRC_COMPRIMENTO + "','" + this.ORCMAT_PRC_FORMULA + "'," + this.ORCMAT_SEMCENTAVOS + ",'" + this.ORCMAT_PRC_LARGURA + "','" + EscapaTexto(this.ORCMAT_PRDUNIDADE) + "','" + this.Orcmat_preco + "','" + this.Orcmat_preco_lista + "','" + this.Orcmat_preco_lista_sem + "','" + this.ORCMAT_PRECO_TAB + "','" + this.Orcmat_qtde + "','" + this.ORCMATALTURA + "','" + EscapaTexto(this.Orcmatbase) + "','" + this.ORCMATCOMPRIMENTO + "','" + EscapaTexto(this.OrcMatCorPesquisa) + "','" + this.ORCMATDESCONTO + "','" + this.OrcMatGrupo + "','" + this.ORCMATLARGURA + "','" + EscapaTexto(this.Orcmatlista) + "','" + EscapaTexto(this.ORCMATSITUACAO) + "','" + EscapaTexto(this.OrcMatSubGrupo) + "','" + this.PISCOFINSFATOR + "','" + this.PISCOFINSVALOR + "','" + this.PRDORCCHK + "','" + this.Preco_fixo + "','" + this.PISFATOR + "','" + this.COFINSFATOR + "','" + this.ROYALTIES_CALCULO + "','" + this.CUSTO_CALCULO + "','" + this.REPASSE_CALCULO + "','" + this.FRETE_CALCULO + "','" + this.INDICE_COMPRA + "','" + this.INDICE_FATURAMENTO + "','" + this.IPI_NAO_INCLUSO + "')";
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception ex)
            {
                // The new message is the original's ToString, so callers see its type, message and
                // stack trace as text, but a catch block can only match this on Exception.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Cria um registro
        /// </summary>
        /// 
        public void Inserir(string codigo, string cor, string descricao, string corPesquisa)
        {
            try
            {
                // Throws when codigo is empty. Otherwise it only sets ObteveRetorno and does not
                // load the found row into this object's properties.
                Pesquisar(codigo, cor);

                // Inserts only when no row has this code and colour, so two calls with the same
                // pair add one row; an existing row keeps its own descricao and corPesquisa.
                if (!this.ObteveRetorno)
                {
                    bd = new AcessoDados(caminho);
                    // Writes only four columns and skips ValidaCamposObrigatorios, so this path
                    // needs none of the other properties filled.
                    string sql = "insert into ORCMAT" +
                    "(orcmat_codigo, ORCMAT_COR, orcmat_descricao, ORCMATCORPESQUISA)" +
                    " values" +
                    "('" + EscapaTexto(codigo) + "','" + EscapaTexto(cor) + "','" + EscapaTexto(descricao) + "','" + EscapaTexto(corPesquisa) + "')";
                    bd.ExecutarSQL(sql);
                }
                                
            }
            catch (Exception ex)
            {
                // Errors raised inside Pesquisar's own try are already wrapped once there, so they
                // reach the caller nested in a second exception's text; the empty-code error is
                // wrapped only here.
                throw new Exception(ex.ToString());
            }
            
        }

       

        /// <summary>
        /// Altera um registro
        /// </summary>
        /// 
        public void Alterar()
        {
            // A fresh instance has COMISSAO_FATOR at 0, so it cannot update anything until the key
            // is set. This check runs before field validation.
            if (COMISSAO_FATOR <= 0)
                throw new Exception("Informe a chave do registro a ser alterado.");
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");

            bd = new AcessoDados(caminho);

            // Rewrites every column except the key on all rows whose COMISSAO_FATOR equals this
            // value, so any property left at its default overwrites the stored value. Loading with
            // Pesquisar() first keeps columns the caller does not touch. For example, key 7
            // appends where COMISSAO_FATOR=7.
            string sql = @"update ORCMAT set ENCARGOS_VALOR='" + this.ENCARGOS_VALOR + "',FreteValor='" + this.FreteValor + "',IcmsBase='" + this.IcmsBase + "',IcmsFator='" + this.IcmsFator + "',IcmsRedutor='" + this.IcmsRedutor + "',IcmsValor='" + this.IcmsValor + "',IpiBase='" + this.IpiBase + "',IpiFator='" + this.IpiFator + "',IpiValor='" + this.IpiValor + "',MontagemValor='" + this.MontagemValor + "',NATUREZA='" + EscapaTexto(this.NATUREZA) + "',orcmat_codigo='" + EscapaTexto(this.Orcmat_codigo) + "',orcmat_codigo_pai='" + EscapaTexto(this.Orcmat_codigo_pai) + "',orcmat_cor='" + EscapaTexto(this.Orcmat_cor) + "',orcmat_descricao='" + EscapaTexto(this.Orcmat_descricao) + "',ORCMAT_FORNECEDOR='" + EscapaTexto(this.ORCMAT_FORNECEDOR) + "',ORCMAT_IDMDESCRICAO='" + EscapaTexto(this.ORCMAT_IDMDESCRICAO) + "',ORCMAT_IDMUNIDADE='" + EscapaTexto(this.ORCMAT_IDMUNIDADE) + "',orcmat_peso='" + this.Orcmat_peso + "',ORCMAT_PRC_ALTURA='" + this.ORCMAT_PRC_ALTURA + "',ORCMAT_PRC_COMPRIMENTO='" + this.ORCMAT_PRC_COMPRIMENTO + "',ORCMAT_PRC_FORMULA='" + this.ORCMAT_PRC_FORMULA + "',ORCMAT_SEMCENTAVOS=" + this.ORCMAT_SEMCENTAVOS + ",ORCMAT_PRC_LARGURA='" + this.ORCMAT_PRC_LARGURA + "',ORCMAT_PRDUNIDADE='" + EscapaTexto(this.ORCMAT_PRDUNIDADE) + "',orcmat_preco='" + this.Orcmat_preco + "',orcmat_preco_lista='" + this.Orcmat_preco_lista + "',orcmat_preco_lista_sem='" + this.Orcmat_preco_lista_sem + "',ORCMAT_PRECO_TAB='" + this.ORCMAT_PRECO_TAB + "',orcmat_qtde='" + this.Orcmat_qtde + "',ORCMATALTURA='" + this.ORCMATALTURA + "',orcmatbase='" + EscapaTexto(this.Orcmatbase) + "',ORCMATCOMPRIMENTO='" + this.ORCMATCOMPRIMENTO + "',OrcMatCorPesquisa='" + EscapaTexto(this.OrcMatCorPesquisa) + "',ORCMATDESCONTO='" + this.ORCMATDESCONTO + "',OrcMatGrupo='" + this.OrcMatGrupo + "',ORCMATLARGURA='" + this.ORCMATLARGURA + "',orcmatlista='" + EscapaTexto(this.Orcmatlista) + "',ORCMATSITUACAO='" + EscapaTexto(this.ORCMATSITUACAO) + "',OrcMatSubGrupo='" + EscapaTexto(this.OrcMatSubGrupo) + "',PISCOFINSFATOR='" + this.PISCOFINSFATOR + "',PISCOFINSVALOR='" + this.PISCOFINSVALOR + "',PRDORCCHK='" + this.PRDORCCHK + "',preco_fixo='" + this.Preco_fixo + "',PISFATOR='" + this.PISFATOR + "',COFINSFATOR='" + this.COFINSFATOR + "',ROYALTIES_CALCULO='" + this.ROYALTIES_CALCULO + "',CUSTO_CALCULO='" + this.CUSTO_CALCULO + "',REPASSE_CALCULO='" + this.REPASSE_CALCULO + "',FRETE_CALCULO='" + this.FRETE_CALCULO + "',INDICE_COMPRA='" + this.INDICE_COMPRA + "',INDICE_FATURAMENTO='" + this.INDICE_FATURAMENTO + "',IPI_NAO_INCLUSO='" + this.IPI_NAO_INCLUSO + "' where COMISSAO_FATOR=" + this.COMISSAO_FATOR;

            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }


        /// <summary>
        /// Exclui um registro
        /// </summary>
        /// 
        public void Excluir()
        {
            // Only the key is used here, so unlike Alterar no other field is validated.
            if (COMISSAO_FATOR <= 0)
                throw new Exception("Informe a chave do registro a ser excluido.");

            bd = new AcessoDados(caminho);

            // Jet SQL, which OleDb uses for .mdb files, accepts the delete * form. Every row with
            // this key value is removed, and the method reports nothing back, not even when no row
            // matched.
            string sql = "delete * from ORCMAT where COMISSAO_FATOR=" + this.COMISSAO_FATOR;

            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// Pesquisa 
        /// </summary>
        /// 
        public void Pesquisar()
        {
            // Same positive-key rule as Alterar and Excluir; a key of 0 throws before any
            // connection is opened.
            if (COMISSAO_FATOR <= 0)
                throw new Exception("Informe a chave do registro a ser pesquisado.");

            bd = new AcessoDados(caminho);

            string sql = "select * from ORCMAT where COMISSAO_FATOR=" + this.COMISSAO_FATOR;

            OleDbDataReader dr;

            try
            {
                // The reader needs the connection that AbreConexao opens; FechaConexao runs only
                // after all fields have been copied.
                bd.AbreConexao();

                dr = bd.ExecutarDataReader(sql);

                // Only the first row is read; further rows with the same key are ignored.
                if (dr.HasRows) //se tem resultado, preenche o objeto com os dados
                {
                    dr.Read();

                    // Set before the copies below, so if a conversion throws, ObteveRetorno is
                    // already true while the properties are only partly overwritten.
                    obteveRetorno = true;
                    //CAMPOS
                    this.COMISSAO_FATOR = Convert.ToDecimal(dr["COMISSAO_FATOR"]);
                    // Convert.ToDecimal and Convert.ToInt32 throw InvalidCastException on a NULL
                    // column (DBNull), which ends the load and is rewrapped below. String columns
                    // use ToString, which turns NULL into an empty string.
                    this.ENCARGOS_VALOR = Convert.ToDecimal(dr["ENCARGOS_VALOR"]);
                    this.FreteValor = Convert.ToDecimal(dr["FreteValor"]);
                    this.IcmsBase = Convert.ToDecimal(dr["IcmsBase"]);
                    this.IcmsFator = Convert.ToDecimal(dr["IcmsFator"]);
                    this.IcmsRedutor = Convert.ToDecimal(dr["IcmsRedutor"]);
                    this.IcmsValor = Convert.ToDecimal(dr["IcmsValor"]);
                    this.IpiBase = Convert.ToDecimal(dr["IpiBase"]);
                    this.IpiFator = Convert.ToDecimal(dr["IpiFator"]);
                    this.IpiValor = Convert.ToDecimal(dr["IpiValor"]);
                    this.MontagemValor = Convert.ToDecimal(dr["MontagemValor"]);
                    this.NATUREZA = dr["NATUREZA"].ToString();
                    this.Orcmat_codigo = dr["orcmat_codigo"].ToString();
                    this.Orcmat_codigo_pai = dr["orcmat_codigo_pai"].ToString();
                    this.Orcmat_cor = dr["orcmat_cor"].ToString();
                    this.Orcmat_descricao = dr["orcmat_descricao"].ToString();
                    this.ORCMAT_FORNECEDOR = dr["ORCMAT_FORNECEDOR"].ToString();
                    this.ORCMAT_IDMDESCRICAO = dr["ORCMAT_IDMDESCRICAO"].ToString();
                    this.ORCMAT_IDMUNIDADE = dr["ORCMAT_IDMUNIDADE"].ToString();
                    this.Orcmat_peso = Convert.ToDecimal(dr["orcmat_peso"]);
                    this.ORCMAT_PRC_ALTURA = Convert.ToInt32(dr["ORCMAT_PRC_ALTURA"]);
                    this.ORCMAT_PRC_COMPRIMENTO = Convert.ToInt32(dr["ORCMAT_PRC_COMPRIMENTO"]);
                    this.ORCMAT_PRC_FORMULA = Convert.ToInt32(dr["ORCMAT_PRC_FORMULA"]);
                    // Convert.ToBoolean accepts the Yes/No value of an Access column, which comes
                    // back as a bool.
                    this.ORCMAT_SEMCENTAVOS = Convert.ToBoolean(dr["ORCMAT_SEMCENTAVOS"]);
                    this.ORCMAT_PRC_LARGURA = Convert.ToInt32(dr["ORCMAT_PRC_LARGURA"]);
                    this.ORCMAT_PRDUNIDADE = dr["ORCMAT_PRDUNIDADE"].ToString();
                    this.Orcmat_preco = Convert.ToDecimal(dr["orcmat_preco"]);
                    this.Orcmat_preco_lista = Convert.ToDecimal(dr["orcmat_preco_lista"]);
                    this.Orcmat_preco_lista_sem = Convert.ToDecimal(dr["orcmat_preco_lista_sem"]);
                    this.ORCMAT_PRECO_TAB = Convert.ToDecimal(dr["ORCMAT_PRECO_TAB"]);
                    this.Orcmat_qtde = Convert.ToDecimal(dr["orcmat_qtde"]);
                    this.ORCMATALTURA = Convert.ToInt32(dr["ORCMATALTURA"]);
                    this.Orcmatbase = dr["orcmatbase"].ToString();
                    this.ORCMATCOMPRIMENTO = Convert.ToInt32(dr["ORCMATCOMPRIMENTO"]);
                    this.OrcMatCorPesquisa = dr["OrcMatCorPesquisa"].ToString();
                    this.ORCMATDESCONTO = Convert.ToDecimal(dr["ORCMATDESCONTO"]);
                    this.OrcMatGrupo = Convert.ToInt32(dr["OrcMatGrupo"]);
                    this.ORCMATLARGURA = Convert.ToInt32(dr["ORCMATLARGURA"]);
                    this.Orcmatlista = dr["orcmatlista"].ToString();
                    this.ORCMATSITUACAO = dr["ORCMATSITUACAO"].ToString();
                    this.OrcMatSubGrupo = dr["OrcMatSubGrupo"].ToString();
                    this.PISCOFINSFATOR = Convert.ToDecimal(dr["PISCOFINSFATOR"]);
                    this.PISCOFINSVALOR = Convert.ToDecimal(dr["PISCOFINSVALOR"]);
                    this.PRDORCCHK = Convert.ToInt32(dr["PRDORCCHK"]);
                    this.Preco_fixo = Convert.ToDecimal(dr["preco_fixo"]);
                    this.PISFATOR = Convert.ToDecimal(dr["PISFATOR"]);
                    this.COFINSFATOR = Convert.ToDecimal(dr["COFINSFATOR"]);
                    this.ROYALTIES_CALCULO = Convert.ToDecimal(dr["ROYALTIES_CALCULO"]);
                    this.CUSTO_CALCULO = Convert.ToDecimal(dr["CUSTO_CALCULO"]);
                    this.REPASSE_CALCULO = Convert.ToDecimal(dr["REPASSE_CALCULO"]);
                    this.FRETE_CALCULO = Convert.ToDecimal(dr["FRETE_CALCULO"]);
                    this.INDICE_COMPRA = Convert.ToDecimal(dr["INDICE_COMPRA"]);
                    this.INDICE_FATURAMENTO = Convert.ToDecimal(dr["INDICE_FATURAMENTO"]);
                    this.IPI_NAO_INCLUSO = Convert.ToDecimal(dr["IPI_NAO_INCLUSO"]);
                }
                else
                {
                    // No row found: every property keeps its previous value, the key included, so
                    // callers must test ObteveRetorno rather than the properties.
                    obteveRetorno = false;
                }

                bd.FechaConexao();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            dr.Close();
            dr.Dispose();
        }




        /// <summary>
        /// Pesquisar por código
        /// </summary>
        /// 
        public void Pesquisar(string codigo, string cor)
        {
            // Only the empty string is rejected. A null codigo passes, EscapaTexto returns null
            // and the concatenation writes '', so the query looks for an empty code. cor is not
            // checked at all.
            if (codigo == String.Empty)
                throw new Exception("Informe a chave do registro a ser pesquisado.");

            bd = new AcessoDados(caminho);

            // Both values are escaped and matched by exact equality. The semicolon ends this
            // single statement.
            string sql = "SELECT * FROM ORCMAT WHERE ORCMAT_CODIGO = '" + EscapaTexto(codigo) + "' AND ORCMAT_COR = '" + EscapaTexto(cor) + "';";

            OleDbDataReader dr;

            try
            {
                bd.AbreConexao();

                dr = bd.ExecutarDataReader(sql);

                if (dr.HasRows) //se tem resultado, preenche o objeto com os dados
                {
                    // Read only to reach the row; no column is copied, so this overload answers
                    // existence alone through ObteveRetorno.
                    dr.Read();

                    obteveRetorno = true;
                }
                else
                {
                    obteveRetorno = false;
                }

                bd.FechaConexao();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            dr.Close();
            dr.Dispose();
        }

        /// <summary>
        /// Lista todos os registro
        /// </summary>
        /// 
        public DataSet Dados()
        {
            DataSet ds = new DataSet();

            bd = new AcessoDados(caminho);

            string sql = "select * from ORCMAT";

            try
            {
                // Replaces the empty DataSet created above with the one the data layer returns.
                // The query has no filter or ORDER BY, so row order is whatever the database
                // yields.
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return ds;
        }



        /// <summary>
        /// Lista o registro da chave informada
        /// </summary>
        /// 
        public DataSet DadosByChave()
        {
            DataSet ds = new DataSet();

            // Created before the key check, so a rejected key still replaces bd.
            bd = new AcessoDados(caminho);

            if (COMISSAO_FATOR <= 0)
                throw new Exception("Informe a chave do registro a ser pesquisado.");

            // The result has the same columns as Pesquisar() reads, but stays a DataSet, and the
            // properties are not filled.
            string sql = "select * from ORCMAT where COMISSAO_FATOR=" + this.COMISSAO_FATOR;

            try
            {
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return ds;
        }


        /// <summary>
        /// Totais de venda e de lista por grupo
        /// </summary>
        /// 
        public DataSet DadosDetalhesOrcamento()
        {
            DataSet ds = new DataSet();

            bd = new AcessoDados(caminho);

            // The inner join keeps only ORCMAT rows whose group has a prdgrp row with subgrupo
            // '00', then sums price times quantity per group. Example: group 4 with rows (preco
            // 10, lista 12, qtde 2) and (preco 5, lista 6, qtde 4) gives precovenda 10*2+5*4=40
            // and precolista 12*2+6*4=48.
            string sql = "select prdgrp.descricao, orcmatgrupo, sum(orcmat_preco * orcmat_qtde) as precovenda, sum(orcmat_preco_lista  * orcmat_qtde) as precolista from orcmat INNER JOIN prdgrp on prdgrp.grupo = orcmat.orcmatgrupo where prdgrp.subgrupo = '00' group by  orcmatgrupo, prdgrp.descricao";

            try
            {
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return ds;
        }

        /// <summary>
        /// Returns true to mean a required value is missing; both Inserir and Alterar throw when it
        /// does.
        /// </summary>
        private bool ValidaCamposObrigatorios()
        {
            // The tests are joined by || and run left to right, stopping at the first hit. An int
            // counts as missing when it is 0 (new int() is 0), and a string when it trims to
            // empty. A null string makes Trim throw NullReferenceException instead of returning
            // true. So every string property needs a value, including ones the caller never set.
            if (ENCARGOS_VALOR.ToString().Trim() == String.Empty || FreteValor.ToString().Trim() == String.Empty || IcmsBase.ToString().Trim() == String.Empty || IcmsFator.ToString().Trim() == String.Empty || IcmsRedutor.ToString().Trim() == String.Empty || IcmsValor.ToString().Trim() == String.Empty || IpiBase.ToString().Trim() == String.Empty || IpiFator.ToString().Trim() == String.Empty || IpiValor.ToString().Trim() == String.Empty || MontagemValor.ToString().Trim() == String.Empty || NATUREZA.Trim() == String.Empty || Orcmat_codigo.Trim() == String.Empty || Orcmat_codigo_pai.Trim() == String.Empty || Orcmat_cor.Trim() == String.Empty || Orcmat_descricao.Trim() == String.Empty || ORCMAT_FORNECEDOR.Trim() == String.Empty || ORCMAT_IDMDESCRICAO.Trim() == String.Empty || ORCMAT_IDMUNIDADE.Trim() == String.Empty || Orcmat_peso.ToString().Trim() == String.Empty || ORCMAT_PRC_ALTURA == new int() || ORCMAT_PRC_COMPRIMENTO == new int() || ORCMAT_PRC_FORMULA == new int() || ORCMAT_SEMCENTAVOS.ToString().Trim() == String.Empty || ORCMAT_PRC_LARGURA == new int() || ORCMAT_PRDUNIDADE.Trim() == String.Empty || Orcmat_preco.ToString().Trim() == String.Empty || Orcmat_preco_lista.ToString().Trim() == String.Empty || Orcmat_preco_lista_sem.ToString().Trim() == String.Empty || ORCMAT_PRECO_TAB.ToString().Trim() == String.Empty || Orcmat_qtde.ToString().Trim() == String.Empty || ORCMATALTURA == new int() || Orcmatbase.Trim() == String.Empty || ORCMATCOMPRIMENTO == new int() || OrcMatCorPesquisa.Trim() == String.Empty || ORCMATDESCONTO.ToString().Trim() == String.Empty || OrcMatGrupo == new int() || ORCMATLARGURA == new int() || Orcmatlista.Trim() == String.Empty || ORCMATSITUACAO.Trim() == String.Empty || OrcMatSubGrupo.Trim() == String.Empty || PISCOFINSFATOR.ToString().Trim() == String.Empty || PISCOFINSVALOR.ToString().Trim() == String.Empty || PRDORCCHK == new int() || Preco_fixo.ToString().Trim() == String.Empty || PISFATOR.ToString().Trim() == String.Empty || COFINSFATOR.ToString().Trim() == String.Empty || ROYALTIES_CALCULO.ToString().Trim() == String.Empty || CUSTO_CALCULO.ToString().Trim() == String.Empty || REPASSE_CALCULO.ToString().Trim() == String.Empty || FRETE_CALCULO.ToString().Trim() == String.Empty || INDICE_COMPRA.ToString().Trim() == String.Empty || INDICE_FATURAMENTO.ToString().Trim() == String.Empty || IPI_NAO_INCLUSO.ToString().Trim() == String.Empty)
                return true;
            else
                return false;
        }
    }
}
