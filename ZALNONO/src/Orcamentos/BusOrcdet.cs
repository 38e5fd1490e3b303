/*
 * Maps one row of the ORCDET budget-detail table onto properties, and runs that table's inserts,
 * updates, deletes, copies and report queries. Each operation goes through a new AcessoDados built
 * on the stored database path. Callers fill the properties and call Inserir or Alterar, or set
 * Orcdet_grupo and call Pesquisar to load a row of that group back into the properties. Several
 * deletes, the colour and code swaps and both copy methods then call the matching BusOrcGrid
 * method, so the orcgrid table gets the same change. SQL is built by concatenation, with TextoSql
 * doubling quotes and NumeroSql reducing a text group key to an integer or NULL, and most database
 * failures are rethrown as a plain Exception.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CamadaAcessoDados;

namespace ZALNONO.Orcamentos
{
    /// <summary>
    /// The instance holds both the column values and the database path and is reused across calls.
    /// Pesquisar overwrites every property, and the copy methods overwrite Orcdet_grupo, so set the
    /// key again before relying on it after those calls.
    /// </summary>
    public class BusOrcdet : IDisposable, IBLLWBC
    {
        #region "Atributos"

        /// <summary>
        /// Replaced by a new AcessoDados on caminho at the start of each database method, sometimes
        /// several times within one method, so no AcessoDados instance is carried from one call to
        /// the next.
        /// </summary>
        private AcessoDados bd;

        /// <summary>
        /// Database path handed to every AcessoDados and BusOrcGrid this class creates. The
        /// parameterless constructor leaves it null.
        /// </summary>
        private String caminho;

        /// <summary>
        /// Set by Dispose(bool) so the release branch runs at most once.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Written only by Pesquisar: true when the group returned a row, false when it returned
        /// none. It stays false until Pesquisar first runs.
        /// </summary>
        private bool obteveRetorno = false;

        public bool ObteveRetorno
        {
            get { return obteveRetorno; }
        }

        /// <summary>
        /// Group key column. Alterar, Excluir() and DadosByChave filter on it alone, so their
        /// updates, deletes and reads reach every row of the group. CopiarCorte, CopiarItem and
        /// CopiarOrcamento set it to 0 as a side effect.
        /// </summary>
        private int orcdet_grupo;
        public int Orcdet_grupo
        {
            get { return orcdet_grupo; }
            set { orcdet_grupo = value; }
        }

        /// <summary>
        /// Text subgroup, quoted in filters and placed in the middle of the grupo.subgrupo.item
        /// key, for example "01" in "12.01.3".
        /// </summary>
        private string orcdet_subgrupo;
        public string Orcdet_subgrupo
        {
            get { return orcdet_subgrupo; }
            set { orcdet_subgrupo = value; }
        }

        private int orcdet_item;
        public int Orcdet_item
        {
            get { return orcdet_item; }
            set { orcdet_item = value; }
        }

        /// <summary>
        /// Text cut code, used with the cut id to pick one cut. DadosCorteLinha looks the same kind
        /// of code up in gen_dtc.
        /// </summary>
        private string orcdet_corte;
        public string Orcdet_corte
        {
            get { return orcdet_corte; }
            set { orcdet_corte = value; }
        }

        private int orcdet_nr_seq;
        public int Orcdet_nr_seq
        {
            get { return orcdet_nr_seq; }
            set { orcdet_nr_seq = value; }
        }

        /// <summary>
        /// Text identifier of a cut. The cut delete, copy and quantity methods match it as a quoted
        /// string, and CopiarCorte replaces it with idNovo on the copies.
        /// </summary>
        private string orcdet_nr_seq_crt;
        public string Orcdet_nr_seq_crt
        {
            get { return orcdet_nr_seq_crt; }
            set { orcdet_nr_seq_crt = value; }
        }

        /// <summary>
        /// Product code, joined to ORCMAT.orcmat_codigo in the material and cost queries, and
        /// renamed across all groups by TrocarCodigo.
        /// </summary>
        private string orcdet_codigo;
        public string Orcdet_codigo
        {
            get { return orcdet_codigo; }
            set { orcdet_codigo = value; }
        }

        private string orcdet_cor;
        public string Orcdet_cor
        {
            get { return orcdet_cor; }
            set { orcdet_cor = value; }
        }

        /// <summary>
        /// Decimal quantity, written by the insert and update with ToString(), which follows the
        /// current culture's decimal separator. ExcluirItemDetalhes and TrocarQtde compare or write
        /// it as an integer.
        /// </summary>
        private decimal orcdet_qtde;
        public decimal Orcdet_qtde
        {
            get { return orcdet_qtde; }
            set { orcdet_qtde = value; }
        }

        /// <summary>
        /// The three dep_ flags go into SQL unquoted as True or False. DadosVariaveisTroca
        /// multiplies the stored values into its size columns.
        /// </summary>
        private bool dep_alt;
        public bool Dep_alt
        {
            get { return dep_alt; }
            set { dep_alt = value; }
        }

        private bool dep_compr;
        public bool Dep_compr
        {
            get { return dep_compr; }
            set { dep_compr = value; }
        }

        private bool dep_prof;
        public bool Dep_prof
        {
            get { return dep_prof; }
            set { dep_prof = value; }
        }

        /// <summary>
        /// DEPARTAMENTO, SETOR and UTILIZACAO are read together by DadosGridDpt and
        /// DadosDepartamentoArvore, which group or sort by them in that order.
        /// </summary>
        private string dEPARTAMENTO;
        public string DEPARTAMENTO
        {
            get { return dEPARTAMENTO; }
            set { dEPARTAMENTO = value; }
        }

        private int iDCJTO;
        public int IDCJTO
        {
            get { return iDCJTO; }
            set { iDCJTO = value; }
        }

        /// <summary>
        /// Part of the ExcluirCorteProduto filter and a grouping column in DadosCorteProduto.
        /// ValidaCamposObrigatorios counts 0 as missing.
        /// </summary>
        private int mATERIALEXTRA;
        public int MATERIALEXTRA
        {
            get { return mATERIALEXTRA; }
            set { mATERIALEXTRA = value; }
        }

        private string orcdet_acessorio;
        public string Orcdet_acessorio
        {
            get { return orcdet_acessorio; }
            set { orcdet_acessorio = value; }
        }

        private string oRCDET_AGRUPAMENTO;
        public string ORCDET_AGRUPAMENTO
        {
            get { return oRCDET_AGRUPAMENTO; }
            set { oRCDET_AGRUPAMENTO = value; }
        }

        /// <summary>
        /// Multiplied with dep_alt in DadosVariaveisTroca to give ALTURA. Comprimento and
        /// Profundidade work the same way with their own flags.
        /// </summary>
        private decimal orcdet_Altura;
        public decimal Orcdet_Altura
        {
            get { return orcdet_Altura; }
            set { orcdet_Altura = value; }
        }

        private string orcdet_chb;
        public string Orcdet_chb
        {
            get { return orcdet_chb; }
            set { orcdet_chb = value; }
        }

        private string oRCDET_CODIGO_ORI;
        public string ORCDET_CODIGO_ORI
        {
            get { return oRCDET_CODIGO_ORI; }
            set { oRCDET_CODIGO_ORI = value; }
        }

        private decimal orcdet_Comprimento;
        public decimal Orcdet_Comprimento
        {
            get { return orcdet_Comprimento; }
            set { orcdet_Comprimento = value; }
        }

        private string oRCDET_CORESADC;
        public string ORCDET_CORESADC
        {
            get { return oRCDET_CORESADC; }
            set { oRCDET_CORESADC = value; }
        }

        private decimal orcdet_fator_ref;
        public decimal Orcdet_fator_ref
        {
            get { return orcdet_fator_ref; }
            set { orcdet_fator_ref = value; }
        }

        private bool orcdet_flag_imprimir;
        public bool Orcdet_flag_imprimir
        {
            get { return orcdet_flag_imprimir; }
            set { orcdet_flag_imprimir = value; }
        }

        private bool orcdet_flag_suprimir;
        public bool Orcdet_flag_suprimir
        {
            get { return orcdet_flag_suprimir; }
            set { orcdet_flag_suprimir = value; }
        }

        private string orcdet_identificador;
        public string Orcdet_identificador
        {
            get { return orcdet_identificador; }
            set { orcdet_identificador = value; }
        }

        private string orcdet_obs;
        public string Orcdet_obs
        {
            get { return orcdet_obs; }
            set { orcdet_obs = value; }
        }

        private string orcdet_onde_incluir;
        public string Orcdet_onde_incluir
        {
            get { return orcdet_onde_incluir; }
            set { orcdet_onde_incluir = value; }
        }

        private decimal orcdet_peso;
        public decimal Orcdet_peso
        {
            get { return orcdet_peso; }
            set { orcdet_peso = value; }
        }

        private int oRCDET_PRC_ALTURA;
        public int ORCDET_PRC_ALTURA
        {
            get { return oRCDET_PRC_ALTURA; }
            set { oRCDET_PRC_ALTURA = value; }
        }

        private int oRCDET_PRC_COMPRIMENTO;
        public int ORCDET_PRC_COMPRIMENTO
        {
            get { return oRCDET_PRC_COMPRIMENTO; }
            set { oRCDET_PRC_COMPRIMENTO = value; }
        }

        private int oRCDET_PRC_FORMULA;
        public int ORCDET_PRC_FORMULA
        {
            get { return oRCDET_PRC_FORMULA; }
            set { oRCDET_PRC_FORMULA = value; }
        }

        private int oRCDET_PRC_LARGURA;
        public int ORCDET_PRC_LARGURA
        {
            get { return oRCDET_PRC_LARGURA; }
            set { oRCDET_PRC_LARGURA = value; }
        }

        private int orcdet_prd_ref;
        public int Orcdet_prd_ref
        {
            get { return orcdet_prd_ref; }
            set { orcdet_prd_ref = value; }
        }

        private decimal orcdet_preco_lista;
        public decimal Orcdet_preco_lista
        {
            get { return orcdet_preco_lista; }
            set { orcdet_preco_lista = value; }
        }

        private decimal orcdet_Profundidade;
        public decimal Orcdet_Profundidade
        {
            get { return orcdet_Profundidade; }
            set { orcdet_Profundidade = value; }
        }

        /// <summary>
        /// Taken with MAX as BASALT in DadosVariaveisTroca, where it is also the second sort key.
        /// </summary>
        private decimal oRCDETBASALT;
        public decimal ORCDETBASALT
        {
            get { return oRCDETBASALT; }
            set { oRCDETBASALT = value; }
        }

        private string orcdetbase;
        public string Orcdetbase
        {
            get { return orcdetbase; }
            set { orcdetbase = value; }
        }

        private decimal oRCDETBASPRF1;
        public decimal ORCDETBASPRF1
        {
            get { return oRCDETBASPRF1; }
            set { oRCDETBASPRF1 = value; }
        }

        private decimal oRCDETBASPRF2;
        public decimal ORCDETBASPRF2
        {
            get { return oRCDETBASPRF2; }
            set { oRCDETBASPRF2 = value; }
        }

        private decimal oRCDETBASPRFEST;
        public decimal ORCDETBASPRFEST
        {
            get { return oRCDETBASPRFEST; }
            set { oRCDETBASPRFEST = value; }
        }

        private int oRCDETBASQTD;
        public int ORCDETBASQTD
        {
            get { return oRCDETBASQTD; }
            set { oRCDETBASQTD = value; }
        }

        /// <summary>
        /// Matched with orcdet_codigo against ORCMAT.OrcMatCorPesquisa in the cost queries. Both
        /// must match for a row to get a price.
        /// </summary>
        private string orcdetcorpesquisa;
        public string Orcdetcorpesquisa
        {
            get { return orcdetcorpesquisa; }
            set { orcdetcorpesquisa = value; }
        }

        /// <summary>
        /// A column separate from orcdet_preco_lista. CopiarOrcamento reads this one as the price
        /// it passes on.
        /// </summary>
        private decimal orcDetPrecoLista;
        public decimal OrcDetPrecoLista
        {
            get { return orcDetPrecoLista; }
            set { orcDetPrecoLista = value; }
        }

        private string orcDetProdutoImagem;
        public string OrcDetProdutoImagem
        {
            get { return orcDetProdutoImagem; }
            set { orcDetProdutoImagem = value; }
        }

        private int oRCDETPROPOSTAGRUPO;
        public int ORCDETPROPOSTAGRUPO
        {
            get { return oRCDETPROPOSTAGRUPO; }
            set { oRCDETPROPOSTAGRUPO = value; }
        }

        private string orcDetTipoProduto;
        public string OrcDetTipoProduto
        {
            get { return orcDetTipoProduto; }
            set { orcDetTipoProduto = value; }
        }

        /// <summary>
        /// Ori_alt, Ori_compr and Ori_prof feed ORIALT, ORICMP and ORIPRO in DadosVariaveisTroca,
        /// multiplied by the same dep_ flags as the current sizes.
        /// </summary>
        private int ori_alt;
        public int Ori_alt
        {
            get { return ori_alt; }
            set { ori_alt = value; }
        }

        private int ori_compr;
        public int Ori_compr
        {
            get { return ori_compr; }
            set { ori_compr = value; }
        }

        private int ori_prof;
        public int Ori_prof
        {
            get { return ori_prof; }
            set { ori_prof = value; }
        }

        private string sETOR;
        public string SETOR
        {
            get { return sETOR; }
            set { sETOR = value; }
        }

        private string uTILIZACAO;
        public string UTILIZACAO
        {
            get { return uTILIZACAO; }
            set { uTILIZACAO = value; }
        }

        private string varusr;
        public string Varusr
        {
            get { return varusr; }
            set { varusr = value; }
        }

        /// <summary>
        /// Multiplier applied with dep_compr to both comprimento values in DadosVariaveisTroca.
        /// ValidaCamposObrigatorios counts 0 as missing.
        /// </summary>
        private int oRCDETCMPMULTI;
        public int ORCDETCMPMULTI
        {
            get { return oRCDETCMPMULTI; }
            set { oRCDETCMPMULTI = value; }
        }

        /// <summary>
        /// Set to DBNull on rows cloned by CopiarCorte and CopiarItem rather than copied from the
        /// source. It must be nonzero to pass ValidaCamposObrigatorios.
        /// </summary>
        private int oRCDET_COUNTER;
        public int ORCDET_COUNTER
        {
            get { return oRCDET_COUNTER; }
            set { oRCDET_COUNTER = value; }
        }

        private bool oRCDET_EXP_FLAG_CMP;
        public bool ORCDET_EXP_FLAG_CMP
        {
            get { return oRCDET_EXP_FLAG_CMP; }
            set { oRCDET_EXP_FLAG_CMP = value; }
        }

        private bool oRCDET_EXP_FLAG_ALT;
        public bool ORCDET_EXP_FLAG_ALT
        {
            get { return oRCDET_EXP_FLAG_ALT; }
            set { oRCDET_EXP_FLAG_ALT = value; }
        }

        private bool oRCDET_EXP_FLAG_LRG;
        public bool ORCDET_EXP_FLAG_LRG
        {
            get { return oRCDET_EXP_FLAG_LRG; }
            set { oRCDET_EXP_FLAG_LRG = value; }
        }

        private decimal oRCDET_KCAL;
        public decimal ORCDET_KCAL
        {
            get { return oRCDET_KCAL; }
            set { oRCDET_KCAL = value; }
        }
                #endregion "Atributos"

        #region "Construtor"
        
        /// <summary>
        /// Construtor do metodo Orcdet
        /// </summary>
        public BusOrcdet()
        {
        }

        /// <summary>
        /// Construtor do metodo Orcdet
        /// </summary>
        public BusOrcdet(string caminhoBD)
        {
            // The only constructor that sets caminho. Every database method passes that value on.
            caminho = caminhoBD;
        }

        /// <summary>
        /// Destrutor do metodo Orcdet
        /// </summary>
        ~BusOrcdet()
        {
            // Finalizer path: passes false, so only the disposed flag changes.
            Dispose(false);
        }
        #endregion "Construtor"

        #region "Implementação de Dispose"

        /// <summary>
        /// Método de implementação da interface IDisposable.
        /// </summary>
        public void Dispose()
        {
            //Passa true, no parâmetro disposing(liberação).
            Dispose(true);
            //Diz para o coletor de lixo que não é preciso executar o objeto Finalize, 
            //pois os recursos já foram liberados (passo 6).
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Método disparado pela interface IDisposable.
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            //Verifica se o objeto já foi liberado.
            if (!this.disposed)
            {
                //Verifica se os recursos serão liberados.
                if (disposing)
                {
                    //Libera recursos neste ponto.
                    //Como esta classe não possui recurso algum para a liberação, este trecho de código fica vazio.
                }
            }
            // Set whether disposing is true or false, so after either path a later Dispose call
            // skips the release branch.
            disposed = true;
        }
        #endregion "Implementação de Dispose"

        #region "Metodos"

        /// <summary>
        /// Metodo responsável por inserir um registro na tabela orcdet a qual esta ligada atraves da conexão
        /// </summary>
        public void Inserir()
        {
            // ValidaCamposObrigatorios returns true when a required value is missing, so this
            // throws before any SQL is built. Orcdet_grupo itself is not checked here.
            if (ValidaCamposObrigatorios()) { throw new Exception("Há campos obrigatórios não preenchidos."); }

            bd = new AcessoDados(caminho);

            // Strings pass through TextoSql and are quoted. Integers and decimals are also put
            // inside quotes as text for the database to convert. Orcdet_grupo and the bool flags
            // go in bare. Each value sits in the same position as its column in the list, so
            // columns and values must be added or removed in pairs.
            string SQL = @"insert into ORCDET(orcdet_grupo, orcdet_subgrupo, orcdet_item, orcdet_corte, orcdet_nr_seq, orcdet_nr_seq_crt, orcdet_codigo, orcdet_cor, orcdet_qtde, dep_alt, dep_compr, dep_prof, DEPARTAMENTO, IDCJTO, MATERIALEXTRA, orcdet_acessorio, ORCDET_AGRUPAMENTO, orcdet_Altura, orcdet_chb, ORCDET_CODIGO_ORI, orcdet_Comprimento, ORCDET_CORESADC, orcdet_fator_ref, orcdet_flag_imprimir, orcdet_flag_suprimir, orcdet_identificador, orcdet_obs, orcdet_onde_incluir, orcdet_peso, ORCDET_PRC_ALTURA, ORCDET_PRC_COMPRIMENTO, ORCDET_PRC_FORMULA, ORCDET_PRC_LARGURA, orcdet_prd_ref, orcdet_preco_lista, orcdet_Profundidade, ORCDETBASALT, orcdetbase, ORCDETBASPRF1, ORCDETBASPRF2, ORCDETBASPRFEST, ORCDETBASQTD, orcdetcorpesquisa, OrcDetPrecoLista, OrcDetProdutoImagem, ORCDETPROPOSTAGRUPO, OrcDetTipoProduto, ori_alt, ori_compr, ori_prof, SETOR, UTILIZACAO, varusr, ORCDETCMPMULTI, ORCDET_COUNTER, ORCDET_EXP_FLAG_CMP, ORCDET_EXP_FLAG_ALT, ORCDET_EXP_FLAG_LRG, ORCDET_KCAL) values(" + Orcdet_grupo + ",'" + TextoSql(Orcdet_subgrupo) + "','" + Orcdet_item.ToString() + "','" + TextoSql(Orcdet_corte) + "','" + Orcdet_nr_seq.ToString() + "','" + TextoSql(Orcdet_nr_seq_crt) + "','" + TextoSql(Orcdet_codigo) + "','" + TextoSql(Orcdet_cor) + "','" + Orcdet_qtde.ToString() + "'," + Dep_alt + "," + Dep_compr + "," + Dep_prof + ",'" + TextoSql(DEPARTAMENTO) + "','" + IDCJTO.ToString() + "','" + MATERIALEXTRA.ToString() + "','" + TextoSql(Orcdet_acessorio) + "','" + TextoSql(ORCDET_AGRUPAMENTO) + "','" + Orcdet_Altura.ToString() + "','" + TextoSql(Orcdet_chb) + "','" + TextoSql(ORCDET_CODIGO_ORI) + "','" + Orcdet_Comprimento.ToString() + "','" + TextoSql(ORCDET_CORESADC) + "','" + Orcdet_fator_ref.ToString() + "'," + Orcdet_flag_imprimir + "," + Orcdet_flag_suprimir + ",'" + TextoSql(Orcdet_identificador) + "','" + TextoSql(Orcdet_obs) + "','" + TextoSql(Orcdet_onde_incluir) + "','" + Orcdet_peso.ToString() + "','" + ORCDET_PRC_ALTURA.ToString() + "','" + ORCDET_PRC_COMPRIMENTO.ToString() + "','" + ORCDET_PRC_FORMULA.ToString() + "','" + ORCDET_PRC_LARGURA.ToString() + "','" + Orcdet_prd_ref.ToString() + "','" + Orcdet_preco_lista.ToString() + "','" + Orcdet_Profundidade.ToString() + "','" + ORCDETBASALT.ToString() + "','" + TextoSql(Orcdetbase) + "','" + ORCDETBASPRF1.ToString() + "','" + ORCDETBASPRF2.ToString() + "','" + ORCDETBASPRFEST.ToString() + "','" + ORCDETBASQTD.ToString() + "','" + TextoSql(Orcdetcorpesquisa) + "','" + OrcDetPrecoLista.ToString() + "','" + TextoSql(OrcDetProdutoImagem) + "','" + ORCDETPROPOSTAGRUPO.ToString() + "','" + TextoSql(OrcDetTipoProduto) + "','" + Ori_alt.ToString() + "','" + Ori_compr.ToString() + "','" + Ori_prof.ToString() + "','" + TextoSql(SETOR) + "','" + TextoSql(UTILIZACAO) + "','" + TextoSql(Varusr) + "','" + ORCDETCMPMULTI.ToString() + "','" + ORCDET_COUNTER.ToString() + "'," + ORCDET_EXP_FLAG_CMP + "," + ORCDET_EXP_FLAG_ALT + "," + ORCDET_EXP_FLAG_LRG + ",'" + ORCDET_KCAL.ToString() + "')";

            try
            {
                bd.ExecutarSQL(SQL);
            }
            catch (Exception ex)
            {
                // The new exception's message is the original's ToString(), so it carries the
                // inner type, message and stack trace as text. The caller can only catch it as
                // Exception.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Metodo responsável por alterar um registro na tabela orcdet a qual esta ligada atraves da conexão
        /// </summary>		
        public void Alterar()
        {
            string SQL;

            // Only a positive key is required here. The WHERE clause uses Orcdet_grupo alone, so
            // the update rewrites every row of that group with the same values.
            if (Orcdet_grupo <= 0) { throw new Exception("Informe a chave do registro a ser alterado."); }
            if (ValidaCamposObrigatorios()) { throw new Exception("Há campos obrigatórios não preenchidos."); }

            bd = new AcessoDados(caminho);

            // Orcdet_grupo is the filter and is not in the SET list. The other columns are
            // formatted as in Inserir.
            SQL = @"update ORCDET set orcdet_subgrupo='" + TextoSql(Orcdet_subgrupo) + "',orcdet_item='" + Orcdet_item.ToString() + "',orcdet_corte='" + TextoSql(Orcdet_corte) + "',orcdet_nr_seq='" + Orcdet_nr_seq.ToString() + "',orcdet_nr_seq_crt='" + TextoSql(Orcdet_nr_seq_crt) + "',orcdet_codigo='" + TextoSql(Orcdet_codigo) + "',orcdet_cor='" + TextoSql(Orcdet_cor) + "',orcdet_qtde='" + Orcdet_qtde.ToString() + "',dep_alt=" + Dep_alt + ",dep_compr=" + Dep_compr + ",dep_prof=" + Dep_prof + ",DEPARTAMENTO='" + TextoSql(DEPARTAMENTO) + "',IDCJTO='" + IDCJTO.ToString() + "',MATERIALEXTRA='" + MATERIALEXTRA.ToString() + "',orcdet_acessorio='" + TextoSql(Orcdet_acessorio) + "',ORCDET_AGRUPAMENTO='" + TextoSql(ORCDET_AGRUPAMENTO) + "',orcdet_Altura='" + Orcdet_Altura.ToString() + "',orcdet_chb='" + TextoSql(Orcdet_chb) + "',ORCDET_CODIGO_ORI='" + TextoSql(ORCDET_CODIGO_ORI) + "',orcdet_Comprimento='" + Orcdet_Comprimento.ToString() + "',ORCDET_CORESADC='" + TextoSql(ORCDET_CORESADC) + "',orcdet_fator_ref='" + Orcdet_fator_ref.ToString() + "',orcdet_flag_imprimir=" + Orcdet_flag_imprimir + ",orcdet_flag_suprimir=" + Orcdet_flag_suprimir + ",orcdet_identificador='" + TextoSql(Orcdet_identificador) + "',orcdet_obs='" + TextoSql(Orcdet_obs) + "',orcdet_onde_incluir='" + TextoSql(Orcdet_onde_incluir) + "',orcdet_peso='" + Orcdet_peso.ToString() + "',ORCDET_PRC_ALTURA='" + ORCDET_PRC_ALTURA.ToString() + "',ORCDET_PRC_COMPRIMENTO='" + ORCDET_PRC_COMPRIMENTO.ToString() + "',ORCDET_PRC_FORMULA='" + ORCDET_PRC_FORMULA.ToString() + "',ORCDET_PRC_LARGURA='" + ORCDET_PRC_LARGURA.ToString() + "',orcdet_prd_ref='" + Orcdet_prd_ref.ToString() + "',orcdet_preco_lista='" + Orcdet_preco_lista.ToString() + "',orcdet_Profundidade='" + Orcdet_Profundidade.ToString() + "',ORCDETBASALT='" + ORCDETBASALT.ToString() + "',orcdetbase='" + TextoSql(Orcdetbase) + "',ORCDETBASPRF1='" + ORCDETBASPRF1.ToString() + "',ORCDETBASPRF2='" + ORCDETBASPRF2.ToString() + "',ORCDETBASPRFEST='" + ORCDETBASPRFEST.ToString() + "',ORCDETBASQTD='" + ORCDETBASQTD.ToString() + "',orcdetcorpesquisa='" + TextoSql(Orcdetcorpesquisa) + "',OrcDetPrecoLista='" + OrcDetPrecoLista.ToString() + "',OrcDetProdutoImagem='" + TextoSql(OrcDetProdutoImagem) + "',ORCDETPROPOSTAGRUPO='" + ORCDETPROPOSTAGRUPO.ToString() + "',OrcDetTipoProduto='" + TextoSql(OrcDetTipoProduto) + "',ori_alt='" + Ori_alt.ToString() + "',ori_compr='" + Ori_compr.ToString() + "',ori_prof='" + Ori_prof.ToString() + "',SETOR='" + TextoSql(SETOR) + "',UTILIZACAO='" + TextoSql(UTILIZACAO) + "',varusr='" + TextoSql(Varusr) + "',ORCDETCMPMULTI='" + ORCDETCMPMULTI.ToString() + "',ORCDET_COUNTER='" + ORCDET_COUNTER.ToString() + "',ORCDET_EXP_FLAG_CMP=" + ORCDET_EXP_FLAG_CMP + ",ORCDET_EXP_FLAG_ALT=" + ORCDET_EXP_FLAG_ALT + ",ORCDET_EXP_FLAG_LRG=" + ORCDET_EXP_FLAG_LRG + ",ORCDET_KCAL='" + ORCDET_KCAL.ToString() + "' where Orcdet_grupo=" + Orcdet_grupo;

            try
            {
                bd.ExecutarSQL(SQL);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Metodo responsável por alterar a foto na tabela PRDGRP a qual esta ligada atraves da conexão
        /// </summary>		
        public void AlterarFotoGrid(byte[] arquivo)
        {
            OleDbParameter parFoto = null;

            // The UPDATE has no WHERE clause, so every PRDGRP row's FotoTextoPropostaItem receives
            // these bytes.
            OleDbCommand oleCmd = new OleDbCommand("UPDATE PRDGRP SET FotoTextoPropostaItem=@file");
            // A binary parameter carries the raw bytes, so the file content needs no quoting or
            // text conversion.
            parFoto = oleCmd.Parameters.Add("@file", OleDbType.Binary);
            parFoto.Value = arquivo;

            bd = new AcessoDados(caminho);
            // No try/catch here, so failures reach the caller unwrapped.
            bd.ExecutarCommand(oleCmd);
        }

        /// <summary>
        /// Metodo responsável por excluir um registro na tabela orcdet a qual esta ligada atraves da conexão
        /// </summary>		
        public void Excluir()
        {
            // A zero or negative key is refused. Any positive value deletes every ORCDET row of
            // that group and leaves orcgrid untouched.
            if (Orcdet_grupo <= 0) { throw new Exception("Informe a chave do registro a ser excluido."); }

            bd = new AcessoDados(caminho);

            string SQL = "delete * from ORCDET where Orcdet_grupo=" + Orcdet_grupo;

            try
            {
                bd.ExecutarSQL(SQL);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Metodo responsável por excluir um registro na tabela orcdet a qual esta ligada atraves da conexão
        /// </summary>		
        public void Excluir(string grupo, string subgrupo, int item, string corte, string codigo, string cor)
        {

            // This overload does no key check. grupo goes through NumeroSql, so a non-numeric
            // grupo becomes NULL, and ORCDET_GRUPO=NULL matches no row, so nothing is deleted.
            bd = new AcessoDados(caminho);

            // All six values must match. This overload does not touch orcgrid.
            string SQL = "DELETE FROM ORCDET WHERE ORCDET_ITEM=" + item + " AND ORCDET_CORTE='" + TextoSql(corte) + "' AND ORCDET_CODIGO='" + TextoSql(codigo) + "' AND ORCDET_COR='" + TextoSql(cor) + "' AND ORCDET_GRUPO=" + NumeroSql(grupo) + " AND ORCDET_SUBGRUPO='" + TextoSql(subgrupo) + "'";

            try
            {
                bd.ExecutarSQL(SQL);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Metodo responsável por excluir um registro na tabela orcdet a qual esta ligada atraves da conexão
        /// </summary>	
        public void ExcluirItem(string grupo, string subgrupo, int item)
        {
            // Empty strings and item 0 are refused, but a null grupo passes this check. NumeroSql
            // then turns it into NULL and the delete matches nothing.
            if (grupo == string.Empty || subgrupo == string.Empty || item == 0) { throw new Exception("Informe a chave do registro a ser excluido."); }

            bd = new AcessoDados(caminho);

            // Removes every detail row of the item, across all of its cuts and products.
            string SQL = "DELETE FROM ORCDET WHERE ORCDET_GRUPO=" + NumeroSql(grupo) + " AND ORCDET_SUBGRUPO='" + TextoSql(subgrupo) + "' AND ORCDET_ITEM=" + item;

            try
            {
                bd.ExecutarSQL(SQL);

                // Reached only after the ORCDET delete returned without an exception. If this call
                // throws, the ORCDET delete has already been executed.
                BusOrcGrid orcgrid = new BusOrcGrid(caminho);
                orcgrid.ExcluirItem(grupo, subgrupo, item);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }


        public void ExcluirCorte(string grupo, string subgrupo, int item, string corte, string id)
        {
            // Same key check as ExcluirItem. corte and id are not checked, so empty values match
            // rows whose cut or id is empty.
            if (grupo == string.Empty || subgrupo == string.Empty || item == 0) { throw new Exception("Informe a chave do registro a ser excluido."); }

            bd = new AcessoDados(caminho);

            // Narrower than ExcluirItem: only the rows of one cut, identified by corte plus its
            // text id.
            string SQL = "DELETE FROM ORCDET WHERE ORCDET_GRUPO=" + NumeroSql(grupo) + " AND ORCDET_SUBGRUPO='" + TextoSql(subgrupo) + "' AND ORCDET_ITEM=" + item + " AND ORCDET_CORTE='" + TextoSql(corte) + "' AND ORCDET_NR_SEQ_CRT='" + TextoSql(id) + "'";

            try
            {
                bd.ExecutarSQL(SQL);

                BusOrcGrid orcgrid = new BusOrcGrid(caminho);
                orcgrid.ExcluirCorte(grupo, subgrupo, item, corte, id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// grupo is an int here, so it goes into the SQL directly, without NumeroSql.
        /// </summary>
        public void ExcluirCorteProduto(int grupo, string subgrupo, int item, string corte, string id, string codigo, string cor, int materialExtra)
        {
            // A zero grupo or item, or an empty subgrupo or codigo, is refused. corte, id and cor
            // may be empty and then match rows holding empty values.
            if (grupo == 0 || subgrupo == string.Empty || item == 0 || codigo == string.Empty) { throw new Exception("Informe a chave do registro a ser alterado."); }

            bd = new AcessoDados(caminho);

            // Adds codigo, cor and materialextra to the cut filter, so one product line of one cut
            // is removed. For example, the same code in the same cut with MATERIALEXTRA 0 and 1
            // forms two lines, and only the line given here is deleted.
            string SQL = "DELETE * FROM ORCDET WHERE orcdet_grupo=" + grupo + " AND orcdet_subgrupo='" + TextoSql(subgrupo) + "' AND orcdet_item=" + item + " AND orcdet_corte='" + TextoSql(corte) + "' AND orcdet_nr_seq_crt='" + TextoSql(id) + "' AND orcdet_codigo='" + TextoSql(codigo) + "' AND orcdet_cor='" + TextoSql(cor) + "' AND materialextra=" + materialExtra + "";

            try
            {
                bd.ExecutarSQL(SQL);

                BusOrcGrid orcgrid = new BusOrcGrid(caminho);
                orcgrid.ExcluirCorteProduto(grupo, subgrupo, item, corte, id, codigo, cor, materialExtra);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public void ExcluirItemDetalhes(int grupo, string subgrupo, int item, string corte, string id, string codigo, string cor, int quantidade)
        {
            if (grupo == 0 || subgrupo == string.Empty || item == 0 || codigo == string.Empty || quantidade == 0) { throw new Exception("Informe a chave do registro a ser alterado."); }

            bd = new AcessoDados(caminho);

            // quantidade is an int compared with orcdet_qtde, so a row holding a fractional
            // quantity such as 2.5 never matches. This method does not update orcgrid.
            string SQL = "DELETE * FROM ORCDET WHERE orcdet_grupo=" + grupo + " AND orcdet_subgrupo='" + TextoSql(subgrupo) + "' AND orcdet_item=" + item + " AND orcdet_corte='" + TextoSql(corte) + "' AND orcdet_nr_seq_crt='" + TextoSql(id) + "' AND orcdet_codigo='" + TextoSql(codigo) + "' AND orcdet_cor='" + TextoSql(cor) + "' AND orcdet_qtde=" + quantidade + "";

            try
            {
                bd.ExecutarSQL(SQL);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public void TrocarCor(string codigo, string corAntiga, string corNova)
        {
            // Only codigo is checked. An empty corAntiga or corNova is allowed.
            if (codigo == string.Empty) { throw new Exception("Informe a chave do registro a ser incluido."); }

            bd = new AcessoDados(caminho);

            // The filter has no grupo or item, so the colour changes for that code on every row of
            // ORCDET. An empty corAntiga matches rows whose colour is empty.
            string SQL = "UPDATE ORCDET SET ORCDET_COR='" + TextoSql(corNova) + "' WHERE ORCDET_CODIGO='" + TextoSql(codigo) + "' AND ORCDET_COR = '" + TextoSql(corAntiga) + "'";

            try
            {
                bd.ExecutarSQL(SQL);

                // orcgrid gets the same colour swap only after the ORCDET update returned without
                // an exception.
                new BusOrcGrid(caminho).TrocarCor(codigo, corAntiga, corNova);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public void TrocarCodigo(string codigoAntigo, string codigoNovo, string cor)
        {
            // Both codes must be non-empty. cor is not checked, so an empty value targets rows
            // whose colour is empty.
            if (codigoAntigo == string.Empty || codigoNovo == string.Empty) { throw new Exception("Informe a chave do registro a ser incluido."); }

            bd = new AcessoDados(caminho);

            // Like TrocarCor, there is no grupo or item filter. Renaming "A" to "B" in colour "X"
            // changes every such row in every group of ORCDET.
            string SQL = "UPDATE ORCDET SET ORCDET_CODIGO='" + TextoSql(codigoNovo) + "' WHERE ORCDET_CODIGO='" + TextoSql(codigoAntigo) + "' AND ORCDET_COR='" + TextoSql(cor) + "'";

            try
            {
                bd.ExecutarSQL(SQL);

                BusOrcGrid busOrcGrid = new BusOrcGrid(caminho);
                busOrcGrid.TrocarCodigo(codigoAntigo, codigoNovo, cor);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public void TrocarQtde(int grupo, string subgrupo, int item, string corte, string id, string codigo, string cor, int quantidade)
        {
            if (grupo == 0 || subgrupo == string.Empty || item == 0 || codigo == string.Empty || quantidade == 0) { throw new Exception("Informe a chave do registro a ser alterado."); }

            bd = new AcessoDados(caminho);

            // Writes the integer quantity to the rows of one product in one cut. This method does
            // not update orcgrid.
            string SQL = "UPDATE ORCDET SET orcdet_qtde=" + quantidade + " WHERE orcdet_grupo=" + grupo + " AND orcdet_subgrupo='" + TextoSql(subgrupo) + "' AND orcdet_item=" + item + " AND orcdet_corte='" + TextoSql(corte) + "' AND orcdet_nr_seq_crt='" + TextoSql(id) + "' AND orcdet_codigo='" + TextoSql(codigo) + "' AND orcdet_cor='" + TextoSql(cor) + "'";

            try
            {
                bd.ExecutarSQL(SQL);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public void CopiarCorte(string grupo, string subgrupo, int item, string corte, string id, int itemNovo, string idNovo)
        {
            int totalRows = 0, numeroSequencial = 0;
            OleDbDataAdapter dtAdp = new OleDbDataAdapter();
            DataSet dtSet = new DataSet();

            // item must be positive and the other keys non-empty. itemNovo and idNovo are not
            // checked.
            if (grupo == string.Empty || subgrupo == string.Empty || item <= 0 || corte == string.Empty || id == string.Empty) { throw new Exception("Informe a chave do registro a ser inserido."); }

            try
            {
                // With the key at 0, DadosByChave selects the ORCDET rows whose grupo is 0. The
                // resulting table only serves as a target with ORCDET's columns, to which the
                // copies are added.
                Orcdet_grupo = 0;
                DataTable dtExportar = DadosByChave().Tables[0];
                // Renamed so the table can be reached as "orcdet" here and by SalvaDataSet below.
                dtExportar.TableName = "orcdet";

                DataSet dtSetGravar = new DataSet();
                // Copy() gives a separate table with the same columns and rows, which can be added
                // to the new DataSet because a DataTable can belong to only one DataSet.
                dtSetGravar.Tables.Add(dtExportar.Copy());

                bd = new AcessoDados(caminho);
                // The adapter for OrcDet is obtained before the loop and passed to SalvaDataSet at
                // the end to write the added rows.
                dtAdp = bd.RetornaDataAdapter("OrcDet");

                bd = new AcessoDados(caminho);
                // Source rows: every detail row of the cut being copied.
                string strSql = "SELECT * From orcdet WHERE orcdet.orcdet_grupo=" + NumeroSql(grupo) + " AND orcdet.orcdet_subgrupo='" + TextoSql(subgrupo) + "' AND orcdet.orcdet_item=" + item + " AND orcdet.orcdet_corte='" + TextoSql(corte) + "' AND orcdet.orcdet_nr_seq_crt='" + TextoSql(id) + "'";

                dtSet = bd.RetornaDataSet(strSql);

                totalRows = dtSet.Tables[0].Rows.Count;

                // Builds one new row per source row. With no source rows, nothing is added, but
                // SalvaDataSet and the orcgrid copy still run.
                for (int i = 0; i < totalRows; i++)
                {
                    DataTable dt = dtSetGravar.Tables["orcdet"];
                    DataRow row = dt.NewRow();

                    for (int j = 0; j < dtSet.Tables[0].Columns.Count; j++)
                    {
                        string col = dtSet.Tables[0].Columns[j].ColumnName;

                        // Names are compared in lower case so the match does not depend on the
                        // casing the query returns. The item, cut id and counter are skipped
                        // because they get new values below.
                        if (col.ToLower() != "orcdet_item" && col.ToLower() != "orcdet_nr_seq_crt" && col.ToLower() != "orcdet_counter")
                        {
                            row[col] = dtSet.Tables[0].Rows[i][col];
                        }
                    }

                    // The counter is left null rather than copied, so the new row does not repeat
                    // the source's counter.
                    row["orcdet_counter"] = DBNull.Value;

                    row["orcdet_item"] = itemNovo;
                    row["orcdet_nr_seq_crt"] = idNovo;

                    // Adding the row gives it the Added state. The rows are written together after
                    // the loop.
                    dt.Rows.Add(row);
                }

                bd = new AcessoDados(caminho);
                bd.SalvaDataSet(dtAdp, dtSetGravar, "orcdet");

                BusOrcGrid bus = new BusOrcGrid(caminho);
                // Copies the orcgrid rows of the cut with the same old and new keys, after ORCDET
                // has been saved.
                bus.CopiarCorte(grupo, subgrupo, item, corte, id, itemNovo, idNovo);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Works like CopiarCorte for a whole item: every row of grupo, subgrupo and item is cloned
        /// under itemNovo, keeping each row's cut and cut id. An item with two cuts of four rows
        /// each gives eight new rows.
        /// </summary>
        public void CopiarItem(string grupo, string subgrupo, int item, int itemNovo)
        {
            int totalRows = 0, numeroSequencial = 0;
            OleDbDataAdapter dtAdp = new OleDbDataAdapter();
            DataSet dtSet = new DataSet();

            if (grupo == string.Empty || subgrupo == string.Empty || item <= 0 || itemNovo <= 0) { throw new Exception("Informe a chave do registro a ser inserido."); }

            try
            {
                Orcdet_grupo = 0;
                DataTable dtExportar = DadosByChave().Tables[0];
                dtExportar.TableName = "orcdet";

                DataSet dtSetGravar = new DataSet();
                dtSetGravar.Tables.Add(dtExportar.Copy());

                bd = new AcessoDados(caminho);
                dtAdp = bd.RetornaDataAdapter("OrcDet");

                bd = new AcessoDados(caminho);
                string strSql = "SELECT * From orcdet WHERE orcdet.orcdet_grupo=" + NumeroSql(grupo) + " AND orcdet.orcdet_subgrupo='" + TextoSql(subgrupo) + "' AND orcdet.orcdet_item=" + item;
                dtSet = bd.RetornaDataSet(strSql);

                totalRows = dtSet.Tables[0].Rows.Count;

                for (int i = 0; i < totalRows; i++)
                {
                    DataTable dt = dtSetGravar.Tables["orcdet"];
                    DataRow row = dt.NewRow();

                    for (int j = 0; j < dtSet.Tables[0].Columns.Count; j++)
                    {
                        string col = dtSet.Tables[0].Columns[j].ColumnName;

                        // Only the item and counter are excluded here, so each copy keeps its
                        // source's cut id.
                        if (col.ToLower() != "orcdet_item" && col.ToLower() != "orcdet_counter")
                        {
                            row[col] = dtSet.Tables[0].Rows[i][col];
                        }
                    }

                    row["orcdet_counter"] = DBNull.Value;

                    row["orcdet_item"] = itemNovo;

                    dt.Rows.Add(row);
                }

                bd = new AcessoDados(caminho);
                bd.SalvaDataSet(dtAdp, dtSetGravar, "orcdet");

                BusOrcGrid bus = new BusOrcGrid(caminho);
                bus.CopiarItem(grupo, subgrupo, item, itemNovo);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Metodo responsável por pesquisar um registro na tabela orcdet a qual esta ligada atraves da conexão
        /// </summary>
        public void Pesquisar()
        {
            // The key must be positive. Unlike DadosByChave, zero is refused.
            if (Orcdet_grupo <= 0)
            {
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            }

            bd = new AcessoDados(caminho);
            string SQL = "select * from ORCDET where Orcdet_grupo=" + Orcdet_grupo;

            OleDbDataReader dr = null;

            try
            {
                dr = bd.ExecutarDataReader(SQL);
                // Only the first row returned is read. The query has no ORDER BY, so in a group
                // with several rows, which row is first is not fixed.
                if (dr.HasRows)
                {
                    dr.Read();

                    // Set before the columns are converted, so if a conversion below throws,
                    // ObteveRetorno is already true and the properties are partly filled.
                    obteveRetorno = true;

                    Orcdet_grupo = Convert.ToInt32(dr["orcdet_grupo"]);
                    Orcdet_subgrupo = dr["orcdet_subgrupo"].ToString();
                    // Convert.ToInt32, ToDecimal and ToBoolean throw InvalidCastException on
                    // DBNull, so a null in any numeric or flag column makes the load fail. Text
                    // columns become "" through ToString().
                    Orcdet_item = Convert.ToInt32(dr["orcdet_item"]);
                    Orcdet_corte = dr["orcdet_corte"].ToString();
                    Orcdet_nr_seq = Convert.ToInt32(dr["orcdet_nr_seq"]);
                    Orcdet_nr_seq_crt = dr["orcdet_nr_seq_crt"].ToString();
                    Orcdet_codigo = dr["orcdet_codigo"].ToString();
                    Orcdet_cor = dr["orcdet_cor"].ToString();
                    Orcdet_qtde = Convert.ToDecimal(dr["orcdet_qtde"]);
                    Dep_alt = Convert.ToBoolean(dr["dep_alt"]);
                    Dep_compr = Convert.ToBoolean(dr["dep_compr"]);
                    Dep_prof = Convert.ToBoolean(dr["dep_prof"]);
                    DEPARTAMENTO = dr["DEPARTAMENTO"].ToString();
                    IDCJTO = Convert.ToInt32(dr["IDCJTO"]);
                    MATERIALEXTRA = Convert.ToInt32(dr["MATERIALEXTRA"]);
                    Orcdet_acessorio = dr["orcdet_acessorio"].ToString();
                    ORCDET_AGRUPAMENTO = dr["ORCDET_AGRUPAMENTO"].ToString();
                    Orcdet_Altura = Convert.ToDecimal(dr["orcdet_Altura"]);
                    Orcdet_chb = dr["orcdet_chb"].ToString();
                    ORCDET_CODIGO_ORI = dr["ORCDET_CODIGO_ORI"].ToString();
                    Orcdet_Comprimento = Convert.ToDecimal(dr["orcdet_Comprimento"]);
                    ORCDET_CORESADC = dr["ORCDET_CORESADC"].ToString();
                    Orcdet_fator_ref = Convert.ToDecimal(dr["orcdet_fator_ref"]);
                    Orcdet_flag_imprimir = Convert.ToBoolean(dr["orcdet_flag_imprimir"]);
                    Orcdet_flag_suprimir = Convert.ToBoolean(dr["orcdet_flag_suprimir"]);
                    Orcdet_identificador = dr["orcdet_identificador"].ToString();
                    Orcdet_obs = dr["orcdet_obs"].ToString();
                    Orcdet_onde_incluir = dr["orcdet_onde_incluir"].ToString();
                    Orcdet_peso = Convert.ToDecimal(dr["orcdet_peso"]);
                    ORCDET_PRC_ALTURA = Convert.ToInt32(dr["ORCDET_PRC_ALTURA"]);
                    ORCDET_PRC_COMPRIMENTO = Convert.ToInt32(dr["ORCDET_PRC_COMPRIMENTO"]);
                    ORCDET_PRC_FORMULA = Convert.ToInt32(dr["ORCDET_PRC_FORMULA"]);
                    ORCDET_PRC_LARGURA = Convert.ToInt32(dr["ORCDET_PRC_LARGURA"]);
                    Orcdet_prd_ref = Convert.ToInt32(dr["orcdet_prd_ref"]);
                    Orcdet_preco_lista = Convert.ToDecimal(dr["orcdet_preco_lista"]);
                    Orcdet_Profundidade = Convert.ToDecimal(dr["orcdet_Profundidade"]);
                    ORCDETBASALT = Convert.ToDecimal(dr["ORCDETBASALT"]);
                    Orcdetbase = dr["orcdetbase"].ToString();
                    ORCDETBASPRF1 = Convert.ToDecimal(dr["ORCDETBASPRF1"]);
                    ORCDETBASPRF2 = Convert.ToDecimal(dr["ORCDETBASPRF2"]);
                    ORCDETBASPRFEST = Convert.ToDecimal(dr["ORCDETBASPRFEST"]);
                    ORCDETBASQTD = Convert.ToInt32(dr["ORCDETBASQTD"]);
                    Orcdetcorpesquisa = dr["orcdetcorpesquisa"].ToString();
                    OrcDetPrecoLista = Convert.ToDecimal(dr["OrcDetPrecoLista"]);
                    OrcDetProdutoImagem = dr["OrcDetProdutoImagem"].ToString();
                    ORCDETPROPOSTAGRUPO = Convert.ToInt32(dr["ORCDETPROPOSTAGRUPO"]);
                    OrcDetTipoProduto = dr["OrcDetTipoProduto"].ToString();
                    Ori_alt = Convert.ToInt32(dr["ori_alt"]);
                    Ori_compr = Convert.ToInt32(dr["ori_compr"]);
                    Ori_prof = Convert.ToInt32(dr["ori_prof"]);
                    SETOR = dr["SETOR"].ToString();
                    UTILIZACAO = dr["UTILIZACAO"].ToString();
                    Varusr = dr["varusr"].ToString();
                    ORCDETCMPMULTI = Convert.ToInt32(dr["ORCDETCMPMULTI"]);
                    ORCDET_COUNTER = Convert.ToInt32(dr["ORCDET_COUNTER"]);
                    ORCDET_EXP_FLAG_CMP = Convert.ToBoolean(dr["ORCDET_EXP_FLAG_CMP"]);
                    ORCDET_EXP_FLAG_ALT = Convert.ToBoolean(dr["ORCDET_EXP_FLAG_ALT"]);
                    ORCDET_EXP_FLAG_LRG = Convert.ToBoolean(dr["ORCDET_EXP_FLAG_LRG"]);
                    ORCDET_KCAL = Convert.ToDecimal(dr["ORCDET_KCAL"]);
                }
                else
                {
                    // When the group has no row, the properties keep their earlier values, so
                    // check ObteveRetorno before reading them.
                    obteveRetorno = false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            dr.Close();
            dr.Dispose();
        }

        /// <summary>
        /// Metodo responsável por retornar DataSet contendo todos os registros de orcdets
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet Dados()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho);

            // Every ORCDET row, unfiltered. CopiarOrcamento uses this as its source.
            string strSql = "select * from ORCDET";

            try
            {
                ds = bd.RetornaDataSet(strSql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return ds;
        }

        public DataSet DadosChave()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho);
            // Builds one text key per item as grupo.subgrupo.item: grupo 12, subgrupo "01" and
            // item 3 give "12.01.3". GROUP BY collapses the rows of an item, and the sort uses the
            // numeric grupo and item, not the text key.
            string strSql = "SELECT cstr(orcdet_grupo) + '.' + orcdet_subgrupo + '.' + cstr(orcdet_item) as chave from Orcdet group by orcdet_grupo, orcdet_subgrupo, orcdet_item order by orcdet_grupo, orcdet_subgrupo, orcdet_item";

            try
            {
                ds = bd.RetornaDataSet(strSql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return ds;
        }

        public DataSet DadosGrid()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho);
            // The inner joins keep only items that have an ORCITM row and a PRDGRP row for their
            // group and subgroup. The result has one row per item with ORCITM's total, plus an
            // empty imagem column.
            string strSql = "SELECT cstr(ORCDET.orcdet_grupo) + '.' + ORCDET.orcdet_subgrupo + '.' + cstr(ORCDET.orcdet_item) as chave, PRDGRP.Descricao, ORCDET.orcdet_item, PRDGRP.Proposta_texto_item, ORCITM.orcitm_valor_total, '' as imagem, ORCDET.orcdet_grupo, ORCDET.orcdet_subgrupo FROM (ORCDET INNER JOIN ORCITM ON ORCITM.orcitm_grupo = ORCDET.orcdet_grupo AND ORCITM.orcitm_subgrupo = ORCDET.orcdet_subgrupo AND ORCITM.orcitm_item = ORCDET.orcdet_item) INNER JOIN PRDGRP ON PRDGRP.Grupo = ORCDET.orcdet_grupo AND PRDGRP.Subgrupo = ORCDET.orcdet_subgrupo GROUP BY ORCDET.orcdet_grupo, ORCDET.orcdet_subgrupo, ORCDET.orcdet_item, PRDGRP.Descricao, PRDGRP.Proposta_texto_item, ORCITM.orcitm_valor_total ORDER BY ORCDET.orcdet_grupo, ORCDET.orcdet_subgrupo, ORCDET.orcdet_item, PRDGRP.Descricao, PRDGRP.Proposta_texto_item";

            try
            {
                ds = bd.RetornaDataSet(strSql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return ds;
        }



        public DataSet DadosGridDpt()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho);

            // Quantity is summed per item, code, colour and accessory, then turned into text with
            // the unit appended: a sum of 4 with unit "m" gives "4m", and a null unit gives "4".
            // orcdet_cor is grouped but not selected, so the same code in two colours gives two
            // rows that look alike.
            string strSql = "SELECT cstr(ORCDET.orcdet_grupo) + '.' + ORCDET.orcdet_subgrupo + '.' + cstr(ORCDET.orcdet_item) as chave, ORCDET.Departamento, ORCDET.Setor, ORCDET.Utilizacao, ORCDET.orcdet_codigo as codigo, ORCDET.orcdet_acessorio, CStr(sum(ORCDET.orcdet_qtde)) + IIf(isnull(ORCMAT.orcmat_prdunidade), '' ,ORCMAT.orcmat_prdunidade) AS qtde FROM ((ORCDET INNER JOIN ORCMAT ON ORCMAT.orcmat_codigo = ORCDET.orcdet_codigo) INNER JOIN PRDGRP ON PRDGRP.Grupo = ORCDET.orcdet_grupo AND PRDGRP.Subgrupo = ORCDET.orcdet_subgrupo) GROUP BY ORCDET.orcdet_grupo, ORCDET.orcdet_subgrupo, ORCDET.orcdet_item, PRDGRP.Proposta_texto_item, ORCMAT.orcmat_prdunidade, ORCDET.orcdet_codigo, orcdet_cor, orcdet_acessorio, ORCDET.Departamento, ORCDET.Setor, ORCDET.Utilizacao ORDER BY ORCDET.orcdet_grupo, ORCDET.orcdet_subgrupo, ORCDET.orcdet_item, ORCDET.orcdet_acessorio";
            try
            {
                ds = bd.RetornaDataSet(strSql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return ds;
        }

        public DataSet DadosDetalhesGrid()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho);

            // Gives the same sum-and-unit text as DadosGridDpt, without the department columns.
            // The inner join on ORCMAT drops detail rows whose code has no ORCMAT row.
            string strSql = "SELECT ORCDET.orcdet_grupo, ORCDET.orcdet_subgrupo, ORCDET.orcdet_item, cstr(ORCDET.orcdet_grupo) + '.' + ORCDET.orcdet_subgrupo + '.' + cstr(ORCDET.orcdet_item) as chave, PRDGRP.Proposta_texto_item, CStr(sum(ORCDET.orcdet_qtde)) + IIf(isnull(ORCMAT.orcmat_prdunidade), \"\" ,ORCMAT.orcmat_prdunidade) AS qtde, ORCDET.orcdet_codigo as codigo, ORCDET.orcdet_acessorio FROM ((ORCDET INNER JOIN ORCMAT ON ORCMAT.orcmat_codigo = ORCDET.orcdet_codigo) INNER JOIN PRDGRP ON PRDGRP.Grupo = ORCDET.orcdet_grupo AND PRDGRP.Subgrupo = ORCDET.orcdet_subgrupo)GROUP BY ORCDET.orcdet_grupo, ORCDET.orcdet_subgrupo, ORCDET.orcdet_item, PRDGRP.Proposta_texto_item, ORCMAT.orcmat_prdunidade, ORCDET.orcdet_codigo, orcdet_cor, orcdet_acessorio ORDER BY ORCDET.orcdet_grupo, ORCDET.orcdet_subgrupo, ORCDET.orcdet_item, ORCDET.orcdet_acessorio";

            try
            {
                ds = bd.RetornaDataSet(strSql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return ds;
        }

        public DataSet DadosMateriais()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho);
            // The left joins keep every ORCMAT row. A material not used in ORCDET appears once
            // with a null colour, and one used in several colours appears once per colour.
            String strSql = "SELECT ORCMAT.orcmat_codigo, ORCMAT.orcmat_descricao, ORCDET.orcdet_cor, ORCMAT.OrcMatCorPesquisa, ORCMAT.orcmat_qtde, ORCMAT.orcmat_preco, PRDGRP.Base FROM (ORCMAT LEFT OUTER JOIN PRDGRP ON PRDGRP.Grupo = ORCMAT.OrcMatGrupo AND PRDGRP.SubGrupo = ORCMAT.OrcMatSubGrupo) LEFT OUTER JOIN ORCDET ON ORCDET.orcdet_codigo = ORCMAT.orcmat_codigo GROUP BY ORCMAT.ORCMAT_CODIGO, ORCMAT.ORCMAT_DESCRICAO, ORCDET.orcdet_cor, ORCMAT.ORCMATCorPesquisa, ORCMAT.ORCMAT_qtde, ORCMAT.orcmat_preco, PRDGRP.Base ORDER BY ORCMAT.ORCMAT_CODIGO, ORCMAT.ORCMAT_DESCRICAO";

            try
            {
                ds = bd.RetornaDataSet(strSql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return ds;
        }

        public DataSet DadosMateriaisItens()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho);
            // Quantities are summed per cut, chb, product and colour, so rows that differ only in
            // other columns, such as orcdet_nr_seq, merge into one.
            string strSql = "SELECT orcdet.orcdet_grupo, orcdet.orcdet_subgrupo, orcdet.orcdet_item, orcdet.orcdet_corte, orcdet.orcdet_nr_seq_crt, orcdet.orcdet_chb, orcdet.orcdet_codigo, orcdet.orcdet_cor, Sum(orcdet.orcdet_qtde) AS qtde From orcdet GROUP BY orcdet.orcdet_grupo, orcdet.orcdet_subgrupo, orcdet.orcdet_item, orcdet.orcdet_corte, orcdet.orcdet_nr_seq_crt, orcdet.orcdet_chb, orcdet.orcdet_codigo, orcdet.orcdet_cor ORDER BY orcdet.orcdet_grupo, orcdet.orcdet_subgrupo, orcdet.orcdet_item, orcdet.orcdet_corte, orcdet.orcdet_nr_seq_crt, orcdet.orcdet_chb;";

            try
            {
                ds = bd.RetornaDataSet(strSql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return ds;
        }

        public DataSet DadosDepartamentoArvore()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho);
            // Returns the distinct department, sector and use combinations of items that join to
            // ORCITM and PRDGRP, sorted in that order.
            string strSql = "SELECT distinct ORCDET.Departamento, ORCDET.Setor, ORCDET.Utilizacao FROM (ORCDET INNER JOIN ORCITM ON ORCITM.orcitm_grupo = ORCDET.orcdet_grupo AND ORCITM.orcitm_subgrupo = ORCDET.orcdet_subgrupo AND ORCITM.orcitm_item = ORCDET.orcdet_item) INNER JOIN PRDGRP ON PRDGRP.Grupo = ORCDET.orcdet_grupo AND PRDGRP.Subgrupo = ORCDET.orcdet_subgrupo ORDER BY ORCDET.Departamento, ORCDET.Setor, ORCDET.Utilizacao";

            try
            {
                ds = bd.RetornaDataSet(strSql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return ds;
        }

        public DataSet DadosByChave()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho);

            // Only negative keys are refused. Zero is allowed because the copy methods call this
            // with 0 to get a table shaped like ORCDET.
            if (Orcdet_grupo < 0) { throw new Exception("Informe a chave do registro a ser pesquisado."); }

            string strSql = "select * from ORCDET where Orcdet_grupo=" + Orcdet_grupo;

            try
            {
                ds = bd.RetornaDataSet(strSql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return ds;
        }

        public DataSet DadosVariaveisTroca()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho);
            // Access stores True as -1 and False as 0, so each product with *-1 keeps the size
            // when its flag is set and gives 0 when it is not. For example, comprimento 120 with
            // dep_compr True and ORCDETCMPMULTI 2 gives 120 × -1 × 2 × -1 = 240, and with
            // dep_compr False gives 0. MAX then keeps the largest value per proposal group, item
            // and cut, and the rows are sorted by those maxima.
            String strSql = "SELECT PRDGRP.PROPOSTA_GRUPO, ORCDET.ORCDET_ITEM, MAX([ORCDET_COMPRIMENTO]*[DEP_COMPR]*[ORCDETCMPMULTI]*-1) AS COMPRIMENTO, MAX([DEP_PROF]*[ORCDET_PROFUNDIDADE]*-1) AS PROFUNDIDADE, MAX([ORCDET_ALTURA]*[DEP_ALT]*-1) AS ALTURA, MAX([ORI_COMPR]*[DEP_COMPR]*[ORCDETCMPMULTI]*-1) AS ORICMP, MAX([DEP_PROF]*[ORI_PROF]*-1) AS ORIPRO, MAX([ORI_ALT]*[DEP_ALT]*-1) AS ORIALT, MAX(ORCDET.ORCDETBASALT) AS BASALT, MAX(ORCDET.ORCDETBASPRF1) AS BASPRF1, MAX(ORCDET.ORCDETBASPRF2) AS BASPRF2, MAX(ORCDET.ORCDETBASPRFEST) AS BASPRFEST, ORCDET.ORCDET_CORTE, ORCDET.ORCDET_NR_SEQ_CRT, PRDGRP.PRDGRP_AGRUPAR_QTDE_MOD AS QTDE_MOD, PRDGRP.TIPO_CAD, PRDGRP.PRDGRP_OUTROS FROM PRDGRP INNER JOIN ORCDET ON (PRDGRP.SUBGRUPO = ORCDET.ORCDET_SUBGRUPO) AND (PRDGRP.GRUPO = ORCDET.ORCDET_GRUPO) GROUP BY PRDGRP.PROPOSTA_GRUPO, ORCDET.ORCDET_ITEM, ORCDET.ORCDET_CORTE, ORCDET.ORCDET_NR_SEQ_CRT, PRDGRP.PRDGRP_AGRUPAR_QTDE_MOD, PRDGRP.TIPO_CAD, PRDGRP.PRDGRP_OUTROS ORDER BY MAX([ORCDET_COMPRIMENTO]*[DEP_COMPR]*[ORCDETCMPMULTI]*-1), MAX(ORCDET.ORCDETBASALT), MAX([DEP_PROF]*[ORCDET_PROFUNDIDADE]*-1), ORCDET.ORCDET_CORTE;";

            try
            {
                ds = bd.RetornaDataSet(strSql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return ds;
        }

        public string DadosCorteLinha(string corte)
        {
            bd = new AcessoDados(caminho);
            OleDbDataReader dr;
            string retorno = "";
            // Returns the dtc_linha of the first gen_dtc row with that code, or "" when there is
            // none. Errors here are not wrapped.
            string strSql = "select dtc_linha from gen_dtc where dtc_codigo='" + TextoSql(corte) + "'";

            bd.AbreConexao();

            dr = bd.ExecutarDataReader(strSql);
            if (dr.Read())
                retorno = dr["dtc_linha"].ToString();
            bd.FechaConexao();
            dr.Close();
            dr.Dispose();

            return retorno;
        }

        /// <summary>
        /// Reads the whole orcgrid table, not ORCDET. There is no try/catch, so errors reach the
        /// caller unwrapped.
        /// </summary>
        public DataSet DadosItens()
        {
            bd = new AcessoDados(caminho);
            DataSet ds;
            string strSql = "select * from orcgrid";

            ds = bd.RetornaDataSet(strSql);

            return ds;
        }

        public DataSet DadosGrupos()
        {
            bd = new AcessoDados(caminho);
            DataSet ds;
            // Lists the groups used in ORCDET with the description from their PRDGRP row whose
            // Subgrupo is '00'. The inner join leaves out groups without such a row.
            string strSql = "select distinct orcdet.orcdet_grupo, PRDGRP.Descricao from orcdet INNER JOIN PRDGRP ON PRDGRP.Grupo = orcdet.orcdet_grupo WHERE PRDGRP.Subgrupo = '00'";

            ds = bd.RetornaDataSet(strSql);

            return ds;
        }

        /// <summary>
        /// Returns the orcdet_item of the first grouped row whose cut id equals item, or 0 when
        /// none matches.
        /// </summary>
        public int DadosMaterialExtra(string item)
        {
            OleDbDataReader dr;
            int retorno = 0;

            bd = new AcessoDados(caminho);
            // item is the cut's id, a text column compared as text like the other lookups by id.
            string strSql = @"SELECT orcdet.orcdet_grupo, orcdet.orcdet_subgrupo, orcdet.orcdet_item, orcdet.orcdet_corte, orcdet.orcdet_codigo, orcdet.orcdet_cor, orcdet.orcdet_nr_seq_crt AS IDCAD, Sum(orcdet.orcdet_qtde) AS qtde From orcdet GROUP BY orcdet.orcdet_grupo, orcdet.orcdet_subgrupo, orcdet.orcdet_item, orcdet.orcdet_corte, orcdet.orcdet_codigo, orcdet.orcdet_cor, orcdet.orcdet_nr_seq_crt HAVING (((orcdet.orcdet_nr_seq_crt) = '" + TextoSql(item) + "'));";

            bd.AbreConexao();

            dr = bd.ExecutarDataReader(strSql);
            if (dr.Read())
            {
                // Only orcdet_item is read from the grouped row. The quantity sum is not used.
                retorno = Convert.ToInt32(dr["orcdet_item"]);
            }
            bd.FechaConexao();
            dr.Close();
            dr.Dispose();

            return retorno;
        }
        #endregion "Metodos"

        public DataSet DadosCorte()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho);
            // Returns one row per cut. ContarDeorcdet_nr_seq_crt counts its detail rows, total
            // sums quantity × ORCMAT price where code and search colour both match, and
            // Orcdet_Comprimento is the cut's largest length. The left join keeps rows without a
            // price, whose null product Sum leaves out.
            string strSql =
                "SELECT orcdet.orcdet_grupo, orcdet.orcdet_subgrupo, orcdet.orcdet_item, orcdet.orcdet_corte, orcdet.orcdet_nr_seq_crt, Count(orcdet.orcdet_nr_seq_crt) AS ContarDeorcdet_nr_seq_crt, Sum([orcdet_qtde]*[orcmat_preco]) AS total, Max(orcdet.orcdet_Comprimento) AS orcdet_Comprimento FROM orcdet LEFT JOIN orcmat ON (orcdet.orcdet_codigo = orcmat.orcmat_codigo) AND (orcdet.orcdetcorpesquisa = orcmat.OrcMatCorPesquisa) GROUP BY orcdet.orcdet_grupo, orcdet.orcdet_subgrupo, orcdet.orcdet_item, orcdet.orcdet_corte, orcdet.orcdet_nr_seq_crt";

            try
            {
                ds = bd.RetornaDataSet(strSql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return ds;
        }

        public DataSet DadosCorteProduto()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho);

            // Returns one row per product line in a cut, with description and total from ORCMAT
            // under the same code and search-colour match. MATERIALEXTRA and the product type are
            // grouping columns, so the same code split by them gives separate lines.
            string strSql = "SELECT orcdet.orcdet_grupo, orcdet.orcdet_subgrupo, orcdet.orcdet_item, orcdet.orcdet_corte, orcdet.orcdet_nr_seq_crt, orcdet.orcdet_codigo, orcmat.orcmat_descricao, orcdet.orcdet_cor, Sum(orcdet.orcdet_qtde) AS qtde, Sum([orcdet_qtde]*[orcmat_preco]) AS Total, orcdet.MATERIALEXTRA, orcdet.orcdettipoproduto FROM orcdet LEFT JOIN orcmat ON (orcdet.orcdet_codigo = orcmat.orcmat_codigo) AND (orcdet.orcdetcorpesquisa = orcmat.OrcMatCorPesquisa) GROUP BY orcdet.orcdet_grupo, orcdet.orcdet_subgrupo, orcdet.orcdet_item, orcdet.orcdet_corte, orcdet.orcdet_nr_seq_crt, orcdet.orcdet_codigo, orcmat.orcmat_descricao, orcdet.orcdet_cor, orcdet.MATERIALEXTRA, orcdet.orcdettipoproduto";

            try
            {
                ds = bd.RetornaDataSet(strSql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return ds;
        }

        public DataSet DadosCorteResumo()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho);

            // Unlike DadosCorte, this uses an inner join, so rows without a matching ORCMAT code
            // and search colour add nothing to Total, and a cut with no matching row is missing.
            // Rows are sorted by cut first.
            string strSql = "SELECT orcdet.orcdet_corte, orcdet.orcdet_grupo, orcdet.orcdet_subgrupo, orcdet.orcdet_item, orcdet.orcdet_nr_seq_crt, Sum([orcdet_qtde]*[ORCMAT_PRECO]) AS Total FROM orcmat INNER JOIN orcdet ON (orcmat.OrcMatCorPesquisa = orcdet.orcdetcorpesquisa) AND (orcmat.orcmat_codigo = orcdet.orcdet_codigo) GROUP BY orcdet.orcdet_corte, orcdet.orcdet_grupo, orcdet.orcdet_subgrupo, orcdet.orcdet_item, orcdet.orcdet_nr_seq_crt ORDER BY orcdet.orcdet_corte, orcdet.orcdet_grupo, orcdet.orcdet_subgrupo, orcdet.orcdet_item, orcdet.orcdet_nr_seq_crt;";

            try
            {
                ds = bd.RetornaDataSet(strSql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return ds;
        }

        public DataSet DadosGrupoOrcamento()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho);
            // Returns the PRDGRP rows with Subgrupo '00' for groups that appear in ORCDET, each
            // with a constant Preco column of 0.00.
            string strSql =
                "SELECT distinct PRDGRP.grupo, PRDGRP.Descricao, 0.00 as Preco FROM PRDGRP WHERE PRDGRP.Subgrupo='00' and PRDGRP.Grupo IN (Select distinct ORCDET.orcdet_grupo from ORCDET) order by PRDGRP.Grupo";

            try
            {
                ds = bd.RetornaDataSet(strSql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return ds;
        }

        /// <summary>
        /// Passes each ORCDET row's values to CriarOrcamento.BusCriarOrcamento.CriarOrcGrid, which
        /// receives and returns one DataSet holding an "orcdet" and an "orcgrid" table. It then
        /// saves ORCDET first and orcgrid second, through adapters obtained before the loop. There
        /// is no try/catch, so errors reach the caller unwrapped.
        /// </summary>
        public void CopiarOrcamento(string numero)
        {
            DataSet dsOrcdet = new DataSet();
            DataSet dsOrcdetGravar = new DataSet();
            OleDbDataAdapter dtAdpOrcDet = new OleDbDataAdapter();
            OleDbDataAdapter dtAdpOrcGrid = new OleDbDataAdapter();

            bd = new AcessoDados(caminho);

            //DADOS DA OrcDet - ORIGEM
            dsOrcdet = Dados();
            // The loop reads these rows by column name, so each numeric and flag column used below
            // must be non-null, or Convert throws.
            DataTable dt = dsOrcdet.Tables[0];

            // Key 0 gives the target table with ORCDET's columns. This instance's Orcdet_grupo
            // stays 0 afterwards.
            Orcdet_grupo = 0;
            DataTable dtExportar = DadosByChave().Tables[0];
            dtExportar.TableName = "orcdet";
            dsOrcdetGravar.Tables.Add(dtExportar.Copy());

            bd = new AcessoDados(caminho);
            dtAdpOrcDet = bd.RetornaDataAdapter("OrcDet");

            BusOrcGrid busOrcGrid = new BusOrcGrid(caminho);
            // Acessorio is set to a single space before BusOrcGrid.DadosByChave builds the target
            // orcgrid table.
            busOrcGrid.Acessorio = " ";
            DataTable dtExportarGrid = busOrcGrid.DadosByChave().Tables[0];
            dtExportarGrid.TableName = "orcgrid";

            // Both target tables now live in dsOrcdetGravar, which CriarOrcGrid receives and
            // returns on each pass.
            dsOrcdetGravar.Tables.Add(dtExportarGrid.Copy());

            bd = new AcessoDados(caminho);
            dtAdpOrcGrid = bd.RetornaDataAdapter("OrcGrid");

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                String orcdet_versao = numero;
                string orcdet_grupo = dt.Rows[i]["orcdet_grupo"].ToString();
                int orcdet_item = Convert.ToInt32(dt.Rows[i]["orcdet_item"]);
                string orcdet_subgrupo = dt.Rows[i]["ORCDET_SUBGRUPO"].ToString();
                string orcdet_corte = dt.Rows[i]["orcdet_corte"].ToString();
                string orcdet_acessorio = dt.Rows[i]["orcdet_acessorio"].ToString();
                // The price comes from OrcDetPrecoLista, not orcdet_preco_lista.
                decimal orcdet_preco = Convert.ToDecimal(dt.Rows[i]["OrcDetPrecoLista"]);
                double orcdet_qtde = Convert.ToDouble(dt.Rows[i]["orcdet_qtde"]);
                string orcdet_codigo = dt.Rows[i]["orcdet_codigo"].ToString();
                string orcdet_cor = dt.Rows[i]["ORCDET_COR"].ToString();
                bool orcdet_flag_imprimir = Convert.ToBoolean(dt.Rows[i]["orcdet_flag_imprimir"]);
                double orcdet_altura = Convert.ToDouble(dt.Rows[i]["orcdet_altura"]);
                string idCjto = dt.Rows[i]["idcjto"].ToString();
                decimal orcdet_altura_departamento = Convert.ToDecimal(dt.Rows[i]["dep_alt"]);
                double orcdet_comprimento = Convert.ToDouble(dt.Rows[i]["orcdet_Comprimento"]);
                double orcdet_profundidade = Convert.ToDouble(dt.Rows[i]["ORCDET_PROFUNDIDADE"]);

                CriarOrcamento.BusCriarOrcamento criarOrcamento = new CriarOrcamento.BusCriarOrcamento();

                // The identifier argument is numero followed by the row index: numero "7" on the
                // third row (i = 2) gives "72". The list price is passed as a decimal in two
                // places and twice as text. The remaining arguments are fixed blanks, zeros and
                // false.
                dsOrcdetGravar = criarOrcamento.CriarOrcGrid(dsOrcdetGravar, orcdet_grupo, orcdet_item, orcdet_corte, numero + i.ToString(), orcdet_acessorio, orcdet_preco, orcdet_qtde, orcdet_codigo, orcdet_cor, "", idCjto, orcdet_preco.ToString(), orcdet_preco.ToString(), orcdet_altura, orcdet_comprimento, orcdet_profundidade, orcdet_flag_imprimir, orcdet_grupo, orcdet_subgrupo, dt.Rows[i]["orcdet_obs"].ToString(), dt.Rows[i]["Departamento"].ToString(), dt.Rows[i]["setor"].ToString(), dt.Rows[i]["utilizacao"].ToString(), "", "", "", "", 0, "", "", "", false, false, false, 0.0, 0.0, 0.0, 0.0, "", "NADA", "", orcdet_preco, "", 0, 0, "", "", 0m, "");
            }

            bd = new AcessoDados(caminho);
            // Each save uses its own adapter and picks its table by name from the shared DataSet.
            bd.SalvaDataSet(dtAdpOrcDet, dsOrcdetGravar, "orcdet");

            bd = new AcessoDados(caminho);
            bd.SalvaDataSet(dtAdpOrcGrid, dsOrcdetGravar, "orcgrid");

        }

        #region Funções esporádicas

        /// <summary>
        /// Fução responsável por validar campos obrigatórios antes de enviar para
        /// método em questão (Insert, Alter, Delete...)
        /// </summary>
        /// <returns>True ou False para o método em questão.</returns>
        private bool ValidaCamposObrigatorios()
        {

            // Returns false only when every listed value is present and true when any is missing,
            // which is why callers throw on true. The decimal and bool checks always pass because
            // their ToString() is never empty, so only strings and integers can fail, and any
            // listed integer at 0, such as MATERIALEXTRA or ORCDET_COUNTER, counts as missing.
            // Every string is trimmed, so all must be non-null, or Trim throws
            // NullReferenceException.
            if (
                !Orcdet_subgrupo.Trim().Equals(string.Empty) &&
                Orcdet_item != 0 &&
                !Orcdet_corte.Trim().Equals(string.Empty) &&
                Orcdet_nr_seq != 0 &&
                !Orcdet_nr_seq_crt.Trim().Equals(string.Empty) &&
                !Orcdet_codigo.Trim().Equals(string.Empty) &&
                !Orcdet_cor.Trim().Equals(string.Empty) &&
                !Orcdet_qtde.ToString().Trim().Equals(string.Empty) &&
                !Dep_alt.ToString().Trim().Equals(string.Empty) &&
                !Dep_compr.ToString().Trim().Equals(string.Empty) &&
                !Dep_prof.ToString().Trim().Equals(string.Empty) &&
                !DEPARTAMENTO.Trim().Equals(string.Empty) &&
                IDCJTO != 0 &&
                MATERIALEXTRA != 0 &&
                !Orcdet_acessorio.Trim().Equals(string.Empty) &&
                !ORCDET_AGRUPAMENTO.Trim().Equals(string.Empty) &&
                !Orcdet_Altura.ToString().Trim().Equals(string.Empty) &&
                !Orcdet_chb.Trim().Equals(string.Empty) &&
                !ORCDET_CODIGO_ORI.Trim().Equals(string.Empty) &&
                !Orcdet_Comprimento.ToString().Trim().Equals(string.Empty) &&
                !ORCDET_CORESADC.Trim().Equals(string.Empty) &&
                !Orcdet_fator_ref.ToString().Trim().Equals(string.Empty) &&
                !Orcdet_flag_imprimir.ToString().Trim().Equals(string.Empty) &&
                !Orcdet_flag_suprimir.ToString().Trim().Equals(string.Empty) &&
                !Orcdet_identificador.Trim().Equals(string.Empty) &&
                !Orcdet_obs.Trim().Equals(string.Empty) &&
                !Orcdet_onde_incluir.Trim().Equals(string.Empty) &&
                !Orcdet_peso.ToString().Trim().Equals(string.Empty) &&
                ORCDET_PRC_ALTURA != 0 &&
                ORCDET_PRC_COMPRIMENTO != 0 &&
                ORCDET_PRC_FORMULA != 0 &&
                ORCDET_PRC_LARGURA != 0 &&
                Orcdet_prd_ref != 0 &&
                !Orcdet_preco_lista.ToString().Trim().Equals(string.Empty) &&
                !Orcdet_Profundidade.ToString().Trim().Equals(string.Empty) &&
                !ORCDETBASALT.ToString().Trim().Equals(string.Empty) &&
                !Orcdetbase.Trim().Equals(string.Empty) &&
                !ORCDETBASPRF1.ToString().Trim().Equals(string.Empty) &&
                !ORCDETBASPRF2.ToString().Trim().Equals(string.Empty) &&
                !ORCDETBASPRFEST.ToString().Trim().Equals(string.Empty) &&
                ORCDETBASQTD != 0 &&
                !Orcdetcorpesquisa.Trim().Equals(string.Empty) &&
                !OrcDetPrecoLista.ToString().Trim().Equals(string.Empty) &&
                !OrcDetProdutoImagem.Trim().Equals(string.Empty) &&
                ORCDETPROPOSTAGRUPO != 0 &&
                !OrcDetTipoProduto.Trim().Equals(string.Empty) &&
                Ori_alt != 0 &&
                Ori_compr != 0 &&
                Ori_prof != 0 &&
                !SETOR.Trim().Equals(string.Empty) &&
                !UTILIZACAO.Trim().Equals(string.Empty) &&
                !Varusr.Trim().Equals(string.Empty) &&
                ORCDETCMPMULTI != 0 &&
                ORCDET_COUNTER != 0 &&
                !ORCDET_EXP_FLAG_CMP.ToString().Trim().Equals(string.Empty) &&
                !ORCDET_EXP_FLAG_ALT.ToString().Trim().Equals(string.Empty) &&
                !ORCDET_EXP_FLAG_LRG.ToString().Trim().Equals(string.Empty) &&
                !ORCDET_KCAL.ToString().Trim().Equals(string.Empty))
            {
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Duplica as aspas simples de um texto que vai entre aspas no SQL.
        /// </summary>
        private static string TextoSql(string valor)
        {
            // Doubles each single quote so the text stays one SQL literal: D'Agua becomes D''Agua.
            // Null comes back as null, which string concatenation turns into an empty literal ''.
            return valor == null ? valor : valor.Replace("'", "''");
        }

        /// <summary>
        /// Devolve o número inteiro contido no texto, ou NULL quando o texto não é um número.
        /// </summary>
        private static string NumeroSql(string valor)
        {
            long numero;
            // Parses with long.TryParse and prints the number back: "0012" gives "12", while
            // "12a", "1.5" or an empty string give NULL, which no equality in a WHERE clause
            // matches.
            return long.TryParse(valor, out numero) ? numero.ToString() : "NULL";
        }

        #endregion
    }
}
