/*
 * Maps one row of the ORCGRID table to an object with one property per column, and runs insert,
 * update, delete, copy and query commands against that table. Each public method builds its SQL as
 * a string and creates a new CamadaAcessoDados.AcessoDados from the path given to the constructor.
 * Text values are passed through TrataAspas before being joined into the SQL. Inserir and Alterar
 * first call ValidaCamposObrigatorios. Pesquisar fills the properties from the first row it finds
 * and sets ObteveRetorno. CopiarCorte and CopiarItem read matching rows and add copies with a new
 * item number, and for CopiarCorte a new id_cad, through a data adapter.
 */
using System;
using System.Data;

namespace ZALNONO.Orcamentos
{
    /// <summary>
    /// One instance holds the column values of a single ORCGRID row in its properties, while the
    /// key-based methods take their keys as parameters. Several of these calls change the shared bd
    /// field, and the copy methods also change Acessorio, so an instance should be used by one
    /// caller at a time.
    /// </summary>
    public class BusOrcGrid : IDisposable, IBLLWBC
    {
        /// <summary>
        /// Holds the data-access object for the most recent call. Every method assigns a new one
        /// before it uses it, so no connection state carries over from one call to the next.
        /// </summary>
        private CamadaAcessoDados.AcessoDados bd;
        /// <summary>
        /// The database path that every method passes to AcessoDados. With the parameterless
        /// constructor it stays the empty string.
        /// </summary>
        private string caminho = "";
        /// <summary>
        /// Set only by Dispose(bool). No method in this class reads it.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Set to true by Pesquisar when its query returned a row, and to false when it returned
        /// none. No other method changes it, so it keeps the result of the last Pesquisar call.
        /// </summary>
        private bool obteveRetorno = false;

        public BusOrcGrid()
        {
        }

        /// <summary>
        /// Use this constructor when the object must reach a particular database, because every SQL
        /// method opens its data access with caminho.
        /// </summary>
        public BusOrcGrid(string caminhoBD)
        {
            caminho = caminhoBD;
        }

        /// <summary>
        /// The finalizer passes false, while the public Dispose passes true. Both paths end up
        /// setting only the disposed flag.
        /// </summary>
        ~BusOrcGrid()
        {
            Dispose(false);
        }

        /// <summary>
        /// Because SuppressFinalize is called here, the finalizer does not run again after an
        /// explicit Dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Apart from setting the flag, this does nothing with the disposing argument or with bd.
        /// </summary>
        private void Dispose(bool disposing)
        {
            disposed = true;
        }

        /// <summary>
        /// Doubles each single quote so that a value can sit inside a quoted SQL literal. For
        /// example, a'b becomes a''b. A null input comes back as null, and joining null into a
        /// string adds nothing, so the column gets an empty literal ''.
        /// </summary>
        private static string TrataAspas(string valor)
        {
            if (valor == null)
                return valor;
            return valor.Replace("'", "''");
        }

        /// <summary>
        /// Read-only view of the result of the last Pesquisar call.
        /// </summary>
        public bool ObteveRetorno
        {
            get { return obteveRetorno; }
        }

        /// <summary>
        /// Acessorio also acts as the key for Alterar, Excluir(), Pesquisar and DadosByChave, which
        /// all match rows with WHERE Acessorio = this value. The properties below are plain field
        /// wrappers with no checks.
        /// </summary>
        private string acessorio;
        public string Acessorio
        {
            get { return acessorio; }
            set { acessorio = value; }
        }

        private decimal altura;
        public decimal Altura
        {
            get { return altura; }
            set { altura = value; }
        }

        private string codigo;
        public string Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }

        private decimal comprimento;
        public decimal Comprimento
        {
            get { return comprimento; }
            set { comprimento = value; }
        }

        private string conjunto;
        public string Conjunto
        {
            get { return conjunto; }
            set { conjunto = value; }
        }

        private int controle;
        public int Controle
        {
            get { return controle; }
            set { controle = value; }
        }

        private string cor;
        public string Cor
        {
            get { return cor; }
            set { cor = value; }
        }

        private string corte;
        public string Corte
        {
            get { return corte; }
            set { corte = value; }
        }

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

        private string departamento;
        public string Departamento
        {
            get { return departamento; }
            set { departamento = value; }
        }

        private string descritivo;
        public string Descritivo
        {
            get { return descritivo; }
            set { descritivo = value; }
        }

        private bool flag_imprimir;
        public bool Flag_imprimir
        {
            get { return flag_imprimir; }
            set { flag_imprimir = value; }
        }

        private string grupo_descricao;
        public string Grupo_descricao
        {
            get { return grupo_descricao; }
            set { grupo_descricao = value; }
        }

        private string id_cad;
        public string Id_cad
        {
            get { return id_cad; }
            set { id_cad = value; }
        }

        private int iDCJTO;
        public int IDCJTO
        {
            get { return iDCJTO; }
            set { iDCJTO = value; }
        }

        private int item;
        public int Item
        {
            get { return item; }
            set { item = value; }
        }

        private string lista;
        public string Lista
        {
            get { return lista; }
            set { lista = value; }
        }

        private int mATERIALEXTRA;
        public int MATERIALEXTRA
        {
            get { return mATERIALEXTRA; }
            set { mATERIALEXTRA = value; }
        }

        private string n_grupo;
        public string N_grupo
        {
            get { return n_grupo; }
            set { n_grupo = value; }
        }

        private string n_subgrupo;
        public string N_subgrupo
        {
            get { return n_subgrupo; }
            set { n_subgrupo = value; }
        }

        private string onde_incluir;
        public string Onde_incluir
        {
            get { return onde_incluir; }
            set { onde_incluir = value; }
        }

        private string oRCGRID_CODIGO_ORI;
        public string ORCGRID_CODIGO_ORI
        {
            get { return oRCGRID_CODIGO_ORI; }
            set { oRCGRID_CODIGO_ORI = value; }
        }

        private int oRCGRID_PRC_ALTURA;
        public int ORCGRID_PRC_ALTURA
        {
            get { return oRCGRID_PRC_ALTURA; }
            set { oRCGRID_PRC_ALTURA = value; }
        }

        private int oRCGRID_PRC_COMPRIMENTO;
        public int ORCGRID_PRC_COMPRIMENTO
        {
            get { return oRCGRID_PRC_COMPRIMENTO; }
            set { oRCGRID_PRC_COMPRIMENTO = value; }
        }

        private int oRCGRID_PRC_FORMULA;
        public int ORCGRID_PRC_FORMULA
        {
            get { return oRCGRID_PRC_FORMULA; }
            set { oRCGRID_PRC_FORMULA = value; }
        }

        private int oRCGRID_PRC_LARGURA;
        public int ORCGRID_PRC_LARGURA
        {
            get { return oRCGRID_PRC_LARGURA; }
            set { oRCGRID_PRC_LARGURA = value; }
        }

        private string orcgridbase;
        public string Orcgridbase
        {
            get { return orcgridbase; }
            set { orcgridbase = value; }
        }

        private string orcgridcorpesquisa;
        public string Orcgridcorpesquisa
        {
            get { return orcgridcorpesquisa; }
            set { orcgridcorpesquisa = value; }
        }

        private decimal orcGridPeso;
        public decimal OrcGridPeso
        {
            get { return orcGridPeso; }
            set { orcGridPeso = value; }
        }

        private decimal orcGridPrecoLista;
        public decimal OrcGridPrecoLista
        {
            get { return orcGridPrecoLista; }
            set { orcGridPrecoLista = value; }
        }

        private string orcGridProdutoImagem;
        public string OrcGridProdutoImagem
        {
            get { return orcGridProdutoImagem; }
            set { orcGridProdutoImagem = value; }
        }

        private string orcGridTipoProduto;
        public string OrcGridTipoProduto
        {
            get { return orcGridTipoProduto; }
            set { orcGridTipoProduto = value; }
        }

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

        private string posicao_modulo;
        public string Posicao_modulo
        {
            get { return posicao_modulo; }
            set { posicao_modulo = value; }
        }

        private decimal profundidade;
        public decimal Profundidade
        {
            get { return profundidade; }
            set { profundidade = value; }
        }

        private decimal qtde;
        public decimal Qtde
        {
            get { return qtde; }
            set { qtde = value; }
        }

        private string setor;
        public string Setor
        {
            get { return setor; }
            set { setor = value; }
        }

        private string total;
        public string Total
        {
            get { return total; }
            set { total = value; }
        }

        private string utilizacao;
        public string Utilizacao
        {
            get { return utilizacao; }
            set { utilizacao = value; }
        }

        private decimal valor;
        public decimal Valor
        {
            get { return valor; }
            set { valor = value; }
        }

        private decimal valor_unitario;
        public decimal Valor_unitario
        {
            get { return valor_unitario; }
            set { valor_unitario = value; }
        }

        private string varusr;
        public string Varusr
        {
            get { return varusr; }
            set { varusr = value; }
        }

        private string vizatras;
        public string Vizatras
        {
            get { return vizatras; }
            set { vizatras = value; }
        }

        private string vizfinal;
        public string Vizfinal
        {
            get { return vizfinal; }
            set { vizfinal = value; }
        }

        private string vizinicial;
        public string Vizinicial
        {
            get { return vizinicial; }
            set { vizinicial = value; }
        }

        private int orcgrid_counter;
        public int Orcgrid_counter
        {
            get { return orcgrid_counter; }
            set { orcgrid_counter = value; }
        }

        private decimal orcgrid_kcal;
        public decimal Orcgrid_kcal
        {
            get { return orcgrid_kcal; }
            set { orcgrid_kcal = value; }
        }

        private string controleCad;
        public string ControleCad
        {
            get { return controleCad; }
            set { controleCad = value; }
        }

        /// <summary>
        /// Writes the current property values as one new ORCGRID row. Validation runs before any
        /// connection object is created, so a rejected insert never reaches the database.
        /// </summary>
        public void Inserir()
        {
            // ValidaCamposObrigatorios returns true when some required value is missing. A null
            // string property makes its Trim call throw NullReferenceException here, so the insert
            // stops before any SQL is built.
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");

            // A fresh AcessoDados is created for each call, using caminho.
            bd = new CamadaAcessoDados.AcessoDados(caminho);

            // The values are written in the same order as the column list. Strings, ints and
            // decimals are quoted, and decimals are formatted with the current culture's ToString.
            // The bool values Dep_alt, Dep_compr, Dep_prof and Flag_imprimir are joined unquoted
            // as the text True or False. Orcgrid_counter is also written explicitly, with the
            // value held in the property.
            string sql = "insert into ORCGRID(acessorio, altura, codigo, comprimento, conjunto, controle, cor, corte, dep_alt, dep_compr, dep_prof, departamento, descritivo, flag_imprimir, grupo_descricao, id_cad, IDCJTO, item, lista, MATERIALEXTRA, n_grupo, n_subgrupo, onde_incluir, ORCGRID_CODIGO_ORI, ORCGRID_PRC_ALTURA, ORCGRID_PRC_COMPRIMENTO, ORCGRID_PRC_FORMULA, ORCGRID_PRC_LARGURA, orcgridbase, orcgridcorpesquisa, OrcGridPeso, OrcGridPrecoLista, OrcGridProdutoImagem, OrcGridTipoProduto, ori_alt, ori_compr, ori_prof, posicao_modulo, profundidade, qtde, setor, total, utilizacao, valor, valor_unitario, varusr, vizatras, vizfinal, vizinicial, orcgrid_counter, orcgrid_kcal, controleCad) values('" + TrataAspas(this.Acessorio) + "','" + this.Altura.ToString() + "','" + TrataAspas(this.Codigo) + "','" + this.Comprimento.ToString() + "','" + TrataAspas(this.Conjunto) + "','" + this.Controle.ToString() + "','" + TrataAspas(this.Cor) + "','" + TrataAspas(this.Corte) + "'," + this.Dep_alt + "," + this.Dep_compr + "," + this.Dep_prof + ",'" + TrataAspas(this.Departamento) + "','" + TrataAspas(this.Descritivo) + "'," + this.Flag_imprimir + ",'" + TrataAspas(this.Grupo_descricao) + "','" + TrataAspas(this.Id_cad) + "','" + this.IDCJTO.ToString() + "','" + this.Item.ToString() + "','" + TrataAspas(this.Lista) + "','" + this.MATERIALEXTRA.ToString() + "','" + TrataAspas(this.N_grupo) + "','" + TrataAspas(this.N_subgrupo) + "','" + TrataAspas(this.Onde_incluir) + "','" + TrataAspas(this.ORCGRID_CODIGO_ORI) + "','" + this.ORCGRID_PRC_ALTURA.ToString() + "','" + this.ORCGRID_PRC_COMPRIMENTO.ToString() + "','" + this.ORCGRID_PRC_FORMULA.ToString() + "','" + this.ORCGRID_PRC_LARGURA.ToString() + "','" + TrataAspas(this.Orcgridbase) + "','" + TrataAspas(this.Orcgridcorpesquisa) + "','" + this.OrcGridPeso.ToString() + "','" + this.OrcGridPrecoLista.ToString() + "','" + TrataAspas(this.OrcGridProdutoImagem) + "','" + TrataAspas(this.OrcGridTipoProduto) + "','" + this.Ori_alt.ToString() + "','" + this.Ori_compr.ToString() + "','" + this.Ori_prof.ToString() + "','" + TrataAspas(this.Posicao_modulo) + "','" + this.Profundidade.ToString() + "','" + this.Qtde.ToString() + "','" + TrataAspas(this.Setor) + "','" + TrataAspas(this.Total) + "','" + TrataAspas(this.Utilizacao) + "','" + this.Valor.ToString() + "','" + this.Valor_unitario.ToString() + "','" + TrataAspas(this.Varusr) + "','" + TrataAspas(this.Vizatras) + "','" + TrataAspas(this.Vizfinal) + "','" + TrataAspas(this.Vizinicial) + "','" + this.Orcgrid_counter.ToString() + "','" + this.Orcgrid_kcal.ToString() + "','" + TrataAspas(this.ControleCad) + "')";
            // Any failure is rethrown as a plain Exception whose message is the full ToString of
            // the original error, including its stack text. Callers therefore cannot catch the
            // original exception type. The other methods use the same wrapping.
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// Overwrites every column except Acessorio on all rows whose Acessorio equals the current
        /// value. If several rows share that value, all of them receive the same data.
        /// </summary>
        public void Alterar()
        {
            // Only the exact empty string is rejected here. A null Acessorio passes this check and
            // then hits the validation that follows.
            if (this.Acessorio == String.Empty)
                throw new Exception("Informe a chave do registro a ser alterado.");
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");

            bd = new CamadaAcessoDados.AcessoDados(caminho);

            // The SET list matches the column order of Inserir without acessorio, and the same
            // quoting and bool formatting apply. Acessorio appears only in the WHERE clause, so
            // this method cannot change the key.
            string sql = "update ORCGRID set altura='" + Altura.ToString() + "',codigo='" + TrataAspas(Codigo) + "',comprimento='" + Comprimento.ToString() + "',conjunto='" + TrataAspas(Conjunto) + "',controle='" + Controle.ToString() + "',cor='" + TrataAspas(Cor) + "',corte='" + TrataAspas(Corte) + "',dep_alt=" + Dep_alt + ",dep_compr=" + Dep_compr + ",dep_prof=" + Dep_prof + ",departamento='" + TrataAspas(Departamento) + "',descritivo='" + TrataAspas(Descritivo) + "',flag_imprimir=" + Flag_imprimir + ",grupo_descricao='" + TrataAspas(Grupo_descricao) + "',id_cad='" + TrataAspas(Id_cad) + "',IDCJTO='" + IDCJTO.ToString() + "',item='" + Item.ToString() + "',lista='" + TrataAspas(Lista) + "',MATERIALEXTRA='" + MATERIALEXTRA.ToString() + "',n_grupo='" + TrataAspas(N_grupo) + "',n_subgrupo='" + TrataAspas(N_subgrupo) + "',onde_incluir='" + TrataAspas(Onde_incluir) + "',ORCGRID_CODIGO_ORI='" + TrataAspas(ORCGRID_CODIGO_ORI) + "',ORCGRID_PRC_ALTURA='" + ORCGRID_PRC_ALTURA.ToString() + "',ORCGRID_PRC_COMPRIMENTO='" + ORCGRID_PRC_COMPRIMENTO.ToString() + "',ORCGRID_PRC_FORMULA='" + ORCGRID_PRC_FORMULA.ToString() + "',ORCGRID_PRC_LARGURA='" + ORCGRID_PRC_LARGURA.ToString() + "',orcgridbase='" + TrataAspas(Orcgridbase) + "',orcgridcorpesquisa='" + TrataAspas(Orcgridcorpesquisa) + "',OrcGridPeso='" + OrcGridPeso.ToString() + "',OrcGridPrecoLista='" + OrcGridPrecoLista.ToString() + "',OrcGridProdutoImagem='" + TrataAspas(OrcGridProdutoImagem) + "',OrcGridTipoProduto='" + TrataAspas(OrcGridTipoProduto) + "',ori_alt='" + Ori_alt.ToString() + "',ori_compr='" + Ori_compr.ToString() + "',ori_prof='" + Ori_prof.ToString() + "',posicao_modulo='" + TrataAspas(Posicao_modulo) + "',profundidade='" + Profundidade.ToString() + "',qtde='" + Qtde.ToString() + "',setor='" + TrataAspas(Setor) + "',total='" + TrataAspas(Total) + "',utilizacao='" + TrataAspas(Utilizacao) + "',valor='" + Valor.ToString() + "',valor_unitario='" + Valor_unitario.ToString() + "',varusr='" + TrataAspas(Varusr) + "',vizatras='" + TrataAspas(Vizatras) + "',vizfinal='" + TrataAspas(Vizfinal) + "',vizinicial='" + TrataAspas(Vizinicial) + "',orcgrid_counter='" + Orcgrid_counter.ToString() + "',orcgrid_kcal='" + Orcgrid_kcal.ToString() + "',controleCad='" + TrataAspas(ControleCad) + "' where Acessorio='" + TrataAspas(Acessorio) + "'";
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// Deletes by Acessorio alone, which removes every row that carries the current key value.
        /// </summary>
        public void Excluir()
        {
            if (this.Acessorio == String.Empty)
                throw new Exception("Informe a chave do registro a ser excluido.");

            bd = new CamadaAcessoDados.AcessoDados(caminho);

            // The DELETE * FROM form comes from the dialect of the target database. The other
            // delete methods use a plain DELETE FROM.
            string sql = "delete * from ORCGRID where Acessorio='" + TrataAspas(this.Acessorio) + "'";
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// Deletes the rows that match all six values: group, subgroup, item, cut, code and color.
        /// Unlike the other Excluir variants it does not check for empty arguments. A grupo of "7"
        /// is padded to "07", and an empty grupo becomes "0".
        /// </summary>
        public void Excluir(string grupo, string subgrupo, int item, string corte, string codigo, string cor)
        {
            // n_grupo is stored with two digits, as the copies write it.
            if (grupo.Length < 2)
                grupo = "0" + grupo;
            bd = new CamadaAcessoDados.AcessoDados(caminho);

            // The item is joined as an unquoted number, and the five text keys are quoted.
            string sql = "DELETE FROM ORCGRID WHERE ITEM=" + item + " AND CORTE='" + TrataAspas(corte) + "' AND CODIGO='" + TrataAspas(codigo) + "' AND COR='" + TrataAspas(cor) + "' AND N_GRUPO='" + TrataAspas(grupo) + "' AND N_SUBGRUPO='" + TrataAspas(subgrupo) + "'";
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// Removes every row of one item within a group and subgroup, whatever its cut, code or
        /// color.
        /// </summary>
        public void ExcluirItem(string grupo, string subgrupo, int item)
        {
            // Either empty string, or an item of zero, stops the call before any database access.
            // A null grupo passes this check and then throws on grupo.Length.
            if (grupo == String.Empty || subgrupo == String.Empty || item == 0)
                throw new Exception("Informe a chave do registro a ser excluido.");

            // n_grupo is stored with two digits, as the copies write it.
            if (grupo.Length < 2)
                grupo = "0" + grupo;

            bd = new CamadaAcessoDados.AcessoDados(caminho);

            // For example, grupo "3", subgrupo "A" and item 12 produce the condition N_GRUPO='03'
            // AND N_SUBGRUPO='A' AND ITEM=12.
            string sql = "DELETE FROM ORCGRID WHERE N_GRUPO='" + TrataAspas(grupo) + "' AND N_SUBGRUPO='" + TrataAspas(subgrupo) + "' AND ITEM=" + item;
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// Narrows ExcluirItem to a single cut and id_cad of the item. It applies the same
        /// empty-key check and the same two-digit padding of grupo.
        /// </summary>
        public void ExcluirCorte(string grupo, string subgrupo, int item, string corte, string id)
        {
            if (grupo == String.Empty || subgrupo == String.Empty || item == 0)
                throw new Exception("Informe a chave do registro a ser excluido.");

            // n_grupo is stored with two digits, as the copies write it.
            if (grupo.Length < 2)
                grupo = "0" + grupo;

            bd = new CamadaAcessoDados.AcessoDados(caminho);

            // The corte and id values are not checked for emptiness. An empty corte therefore
            // matches only rows whose CORTE is stored as the empty string.
            string sql = "DELETE FROM ORCGRID WHERE N_GRUPO='" + TrataAspas(grupo) + "' AND N_SUBGRUPO='" + TrataAspas(subgrupo) + "' AND ITEM=" + item + " AND CORTE='" + TrataAspas(corte) + "' AND ID_CAD='" + TrataAspas(id) + "'";
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// Unlike the string overloads, this takes grupo as an int and formats it, so the group
        /// never needs to be padded by hand.
        /// </summary>
        public void ExcluirCorteProduto(int grupo, string subgrupo, int item, string corte, string id, string codigo, string cor, int materialExtra)
        {
            // The message says "alterado", but the method only deletes. Zero group, empty
            // subgroup, zero item or empty codigo all stop the call.
            if (grupo == 0 || subgrupo == String.Empty || item == 0 || codigo == String.Empty)
                throw new Exception("Informe a chave do registro a ser alterado.");

            bd = new CamadaAcessoDados.AcessoDados(caminho);

            // grupo.ToString("00") turns 5 into "05" and leaves 12 as "12". A value of 100 or more
            // keeps all its digits, so 123 gives "123". MaterialExtra is compared as an unquoted
            // number.
            string sql = "DELETE FROM ORCGRID WHERE N_GRUPO='" + grupo.ToString("00") + "' AND N_SUBGRUPO='" + TrataAspas(subgrupo) + "' AND ITEM=" + item + " AND CORTE='" + TrataAspas(corte) + "' AND ID_CAD='" + TrataAspas(id) + "' and codigo='" + TrataAspas(codigo) + "' and cor = '" + TrataAspas(cor) + "' and materialextra=" + materialExtra;
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// Changes the color of every row that has the given code and old color, in all groups and
        /// items of the table.
        /// </summary>
        public void TrocarCor(string codigo, string corAntiga, string corNova)
        {
            if (codigo == String.Empty)
                throw new Exception("Informe a chave do registro a ser incluido.");

            bd = new CamadaAcessoDados.AcessoDados(caminho);

            // If corNova equals corAntiga the update still runs and matches the same rows, leaving
            // their data unchanged.
            string sql = "UPDATE ORCGRID SET COR='" + TrataAspas(corNova) + "' WHERE CODIGO='" + TrataAspas(codigo) + "' AND COR='" + TrataAspas(corAntiga) + "'";
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// Gives a new code to every row that has the old code and the given color, in all groups
        /// and items. The cor argument is not checked for emptiness.
        /// </summary>
        public void TrocarCodigo(string codigoAntigo, string codigoNovo, string cor)
        {
            if (codigoAntigo == String.Empty || codigoNovo == String.Empty)
                throw new Exception("Informe a chave do registro a ser incluido.");

            bd = new CamadaAcessoDados.AcessoDados(caminho);

            // Rows with the old code but a different color are not touched.
            string sql = "UPDATE ORCGRID SET CODIGO='" + TrataAspas(codigoNovo) + "' WHERE CODIGO='" + TrataAspas(codigoAntigo) + "' AND COR='" + TrataAspas(cor) + "'";
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// Duplicates all rows of one cut, meaning those that match group, subgroup, item, corte
        /// and id_cad. Each copy gets item = itemNovo and id_cad = idNovo, and all other columns
        /// except orcgrid_counter keep their values. As a side effect, the object's Acessorio is
        /// left as a single space.
        /// </summary>
        public void CopiarCorte(string grupo, string subgrupo, int item, string corte, string id, int itemNovo, string idNovo)
        {
            int qtdeRegistrosCorte = 0;
            int qtdeRegistros = 0;
            System.Data.OleDb.OleDbDataAdapter da;
            DataSet ds;

            //valida campos obrigatorios
            if(grupo == String.Empty || subgrupo == String.Empty || item <= 0 || corte == String.Empty || id == String.Empty)
                throw new Exception("Informe a chave do registro a ser inserido.");

            // Pads grupo to the two-digit form, so "4" becomes "04". The empty-string check above
            // runs before this step.
            if (grupo.Length < 2)
                grupo = "0" + grupo;

            // These first instances are replaced inside the try block before they are used.
            da = new System.Data.OleDb.OleDbDataAdapter();
            ds = new DataSet();
            try
            {
                //obtém o schema da tabela a ser copiada
                Acessorio = " ";
                // Selects the rows whose Acessorio is a single space, only to get a table that has
                // ORCGRID's columns. Any rows actually stored with that key would also be copied
                // into dts and would go to SalvaDataSet along with the new rows.
                DataTable dtb = this.DadosByChave().Tables[0];
                dtb.TableName = "orcgrid";

                // dts holds the copy that receives the new rows. It is named orcgrid so that it
                // can be looked up by that name below and saved under it.
                DataSet dts = new DataSet();
                dts.Tables.Add(dtb.Copy());

                bd = new CamadaAcessoDados.AcessoDados(caminho);
                // The adapter for OrcGrid is taken from one AcessoDados instance, and the select
                // and the save each create their own instance after it.
                da = bd.RetornaDataAdapter("OrcGrid");

                bd = new CamadaAcessoDados.AcessoDados(caminho);

                // Reads the source rows of the cut. If nothing matches, the loop adds no rows and
                // only what the schema query returned is saved.
                string sql = "SELECT * From orcgrid WHERE orcgrid.n_grupo='" + TrataAspas(grupo) + "' AND orcgrid.n_subgrupo='" + TrataAspas(subgrupo) + "' AND orcgrid.item=" + item + " AND orcgrid.corte='" + TrataAspas(corte) + "' AND orcgrid.id_cad='" + TrataAspas(id) + "'";
                ds = bd.RetornaDataSet(sql);

                //obtém a quantidade de registros de corte
                qtdeRegistrosCorte = ds.Tables[0].Rows.Count;

                //preenche o dataset com os registros obtidos na query
                for (qtdeRegistros = 0; qtdeRegistros < qtdeRegistrosCorte; qtdeRegistros++)
                {
                    // Looks up the same target table on each pass, so every copy is added to dts.
                    DataTable dt = dts.Tables["orcgrid"];

                    DataRow nRow = dt.NewRow(); ;
                    for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
                    {
                        string var = ds.Tables[0].Columns[j].ColumnName;
                        // Columns are matched by name between the two tables. Both come from a
                        // select * of ORCGRID, so each name has a column to receive it. The
                        // comparison ignores case, so a column named ITEM or ID_CAD is also
                        // skipped and set below.
                        if (var.ToLower() != "item" && var.ToLower() != "id_cad" && var.ToLower() != "orcgrid_counter")
                            nRow[var] = ds.Tables[0].Rows[qtdeRegistros][var];
                    }
                    // Setting orcgrid_counter to DBNull leaves its value for the copy open to
                    // whatever the database assigns, instead of repeating the source row's
                    // counter. For example, two source rows of item 3 and id A, copied with
                    // itemNovo 8 and idNovo B, become two new rows with item 8, id_cad B and a
                    // null counter.
                    nRow["orcgrid_counter"] = DBNull.Value;
                    nRow["item"] = itemNovo;
                    nRow["id_cad"] = idNovo;
                    dt.Rows.Add(nRow);
                }
                bd = new CamadaAcessoDados.AcessoDados(caminho);
                // Hands the adapter and the filled DataSet to SalvaDataSet under the table name
                // orcgrid, which is how the added rows reach the database.
                bd.SalvaDataSet(da, dts, "orcgrid");
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// Works like CopiarCorte but over a whole item: every row of the group, subgroup and item
        /// is copied to itemNovo, and id_cad is kept from each source row. It also leaves Acessorio
        /// set to a single space.
        /// </summary>
        public void CopiarItem(string grupo, string subgrupo, int item, int itemNovo)
        {
            int qtdeRegistrosOrcGrid = 0;
            int qtdeRegistros = 0;
            System.Data.OleDb.OleDbDataAdapter da;
            DataSet ds;

            //valida campos obrigatorios
            if (grupo == String.Empty || subgrupo == String.Empty || item <= 0 || itemNovo <= 0)
                throw new Exception("Informe a chave do registro a ser inserido.");

            // Pads a one-character group, so "9" becomes "09", to match how n_grupo is stored.
            if (grupo.Length < 2)
                grupo = "0" + grupo;

            da = new System.Data.OleDb.OleDbDataAdapter();
            ds = new DataSet();
            try
            {
                //obtém o schema da tabela a ser copiada
                Acessorio = " ";
                DataTable dtb = this.DadosByChave().Tables[0];
                dtb.TableName = "orcgrid";

                DataSet dts = new DataSet();
                dts.Tables.Add(dtb.Copy());

                bd = new CamadaAcessoDados.AcessoDados(caminho);
                da = bd.RetornaDataAdapter("OrcGrid");

                bd = new CamadaAcessoDados.AcessoDados(caminho);

                // There is no filter on corte or id_cad, so all cuts and products of the item are
                // copied together.
                String strSql = "SELECT * From orcgrid WHERE orcgrid.n_grupo='" + TrataAspas(grupo) + "' AND orcgrid.n_subgrupo='" + TrataAspas(subgrupo) + "' AND orcgrid.item=" + item;
                ds = bd.RetornaDataSet(strSql);

                //obtém a quantidade de registros do orcgrid para o produto
                qtdeRegistrosOrcGrid = ds.Tables[0].Rows.Count;

                //preenche o dataset com os registros obtidos na query
                for (qtdeRegistros = 0; qtdeRegistros < qtdeRegistrosOrcGrid; qtdeRegistros++)
                {
                    DataTable dt = dts.Tables["orcgrid"];

                    //Adiciona dados ao datatable
                    DataRow nRow = dt.NewRow();
                    for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
                    {
                        string var = ds.Tables[0].Columns[j].ColumnName;
                        // Only item and orcgrid_counter are skipped here. id_cad is copied as-is,
                        // unlike in CopiarCorte.
                        if (var.ToLower() != "item" && var.ToLower() != "orcgrid_counter")
                            nRow[var] = ds.Tables[0].Rows[qtdeRegistros][var];
                    }

                    // As in CopiarCorte, the copy is added without a counter and with the new item
                    // number.
                    nRow["orcgrid_counter"] = DBNull.Value;
                    nRow["item"] = itemNovo;
                    dt.Rows.Add(nRow);
                }
                bd = new CamadaAcessoDados.AcessoDados(caminho);
                bd.SalvaDataSet(da, dts, "orcgrid");
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// Loads the first row whose Acessorio equals the current value into all the properties,
        /// and sets ObteveRetorno to show whether a row was found.
        /// </summary>
        public void Pesquisar()
        {
            System.Data.OleDb.OleDbDataReader dr;

            // A null Acessorio passes this check. TrataAspas then turns it into an empty literal,
            // so the query matches rows whose Acessorio is ''.
            if (this.Acessorio == String.Empty)
                throw new Exception("Informe a chave do registro a ser pesquisado.");

            bd = new CamadaAcessoDados.AcessoDados(caminho);

            string sql = "select * from ORCGRID where Acessorio='" + TrataAspas(this.Acessorio) + "'";
            try
            {
                bd.AbreConexao();
                // The reader needs an open connection, which is why AbreConexao is called before
                // ExecutarDataReader.
                dr = bd.ExecutarDataReader(sql);
                // Only the first row is read. Any further rows with the same Acessorio are
                // ignored.
                if (dr.HasRows)
                {
                    dr.Read();
                    // Set before the fields are converted. If a later conversion throws, the flag
                    // stays true even though the properties were only partly filled.
                    obteveRetorno = true;
                    Acessorio = dr["acessorio"].ToString();
// Text columns use ToString, so a null in the database becomes an empty string. Numeric and bool
// columns go through Convert, which throws on a DBNull value, so a null in any of those columns
// makes Pesquisar fail with the wrapped exception.
Altura = Convert.ToDecimal(dr["altura"]);
Codigo = dr["codigo"].ToString();
Comprimento = Convert.ToDecimal(dr["comprimento"]);
Conjunto = dr["conjunto"].ToString();
Controle = Convert.ToInt32(dr["controle"]);
Cor = dr["cor"].ToString();
Corte = dr["corte"].ToString();
Dep_alt = Convert.ToBoolean(dr["dep_alt"]);
Dep_compr = Convert.ToBoolean(dr["dep_compr"]);
Dep_prof = Convert.ToBoolean(dr["dep_prof"]);
Departamento = dr["departamento"].ToString();
Descritivo = dr["descritivo"].ToString();
Flag_imprimir = Convert.ToBoolean(dr["flag_imprimir"]);
Grupo_descricao = dr["grupo_descricao"].ToString();
Id_cad = dr["id_cad"].ToString();
IDCJTO = Convert.ToInt32(dr["IDCJTO"]);
Item = Convert.ToInt32(dr["item"]);
Lista = dr["lista"].ToString();
MATERIALEXTRA = Convert.ToInt32(dr["MATERIALEXTRA"]);
N_grupo = dr["n_grupo"].ToString();
N_subgrupo = dr["n_subgrupo"].ToString();
Onde_incluir = dr["onde_incluir"].ToString();
ORCGRID_CODIGO_ORI = dr["ORCGRID_CODIGO_ORI"].ToString();
ORCGRID_PRC_ALTURA = Convert.ToInt32(dr["ORCGRID_PRC_ALTURA"]);
ORCGRID_PRC_COMPRIMENTO = Convert.ToInt32(dr["ORCGRID_PRC_COMPRIMENTO"]);
ORCGRID_PRC_FORMULA = Convert.ToInt32(dr["ORCGRID_PRC_FORMULA"]);
ORCGRID_PRC_LARGURA = Convert.ToInt32(dr["ORCGRID_PRC_LARGURA"]);
Orcgridbase = dr["orcgridbase"].ToString();
Orcgridcorpesquisa = dr["orcgridcorpesquisa"].ToString();
OrcGridPeso = Convert.ToDecimal(dr["OrcGridPeso"]);
OrcGridPrecoLista = Convert.ToDecimal(dr["OrcGridPrecoLista"]);
OrcGridProdutoImagem = dr["OrcGridProdutoImagem"].ToString();
OrcGridTipoProduto = dr["OrcGridTipoProduto"].ToString();
Ori_alt = Convert.ToInt32(dr["ori_alt"]);
Ori_compr = Convert.ToInt32(dr["ori_compr"]);
Ori_prof = Convert.ToInt32(dr["ori_prof"]);
Posicao_modulo = dr["posicao_modulo"].ToString();
Profundidade = Convert.ToDecimal(dr["profundidade"]);
Qtde = Convert.ToDecimal(dr["qtde"]);
Setor = dr["setor"].ToString();
Total = dr["total"].ToString();
Utilizacao = dr["utilizacao"].ToString();
Valor = Convert.ToDecimal(dr["valor"]);
Valor_unitario = Convert.ToDecimal(dr["valor_unitario"]);
Varusr = dr["varusr"].ToString();
Vizatras = dr["vizatras"].ToString();
Vizfinal = dr["vizfinal"].ToString();
Vizinicial = dr["vizinicial"].ToString();
Orcgrid_counter = Convert.ToInt32(dr["orcgrid_counter"]);
Orcgrid_kcal = Convert.ToDecimal(dr["orcgrid_kcal"]);
ControleCad = dr["controleCad"].ToString();
                }
                else
                {
                    // When no row is found, the properties keep the values they had before the
                    // call.
                    obteveRetorno = false;
                }
                bd.FechaConexao();
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
            // The reader is closed and disposed only on the normal path. When the try block
            // throws, the wrapped exception leaves the method before these lines run.
            dr.Close();
            dr.Dispose();
        }

        /// <summary>
        /// Returns every row and column of ORCGRID, with no filter or ordering.
        /// </summary>
        public DataSet Dados()
        {
            DataSet ds = new DataSet();

            bd = new CamadaAcessoDados.AcessoDados(caminho);

            string sql = "select * from ORCGRID";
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
        /// Returns the rows whose Acessorio equals the current value. CopiarCorte and CopiarItem
        /// also call this with a single space to get the table's columns.
        /// </summary>
        public DataSet DadosByChave()
        {
            DataSet ds = new DataSet();

            bd = new CamadaAcessoDados.AcessoDados(caminho);

            // The AcessoDados is created before this check, but nothing is run on it when the
            // check fails.
            if (this.Acessorio == String.Empty)
                throw new Exception("Informe a chave do registro a ser pesquisado.");

            string sql = "select * from ORCGRID where Acessorio='" + TrataAspas(this.Acessorio) + "'";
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
        /// Lists grid rows together with product data from orcmat, keeping rows whose list price is
        /// zero or missing, or whose ORCMATSITUACAO is I.
        /// </summary>
        public DataSet DadosSemPreco()
        {
            DataSet ds = new DataSet();

            bd = new CamadaAcessoDados.AcessoDados(caminho);

            // The LEFT JOIN matches on both code and color-search value. A grid row with no
            // matching orcmat row gets a null orcmat_preco_lista, so the IS NULL test includes it.
            // Rows that do match are kept when the price is 0 or the status is I.
            string sql = "SELECT orcgrid.codigo, orcmat.orcmat_descricao, orcgrid.cor, orcgrid.n_grupo, orcgrid.n_subgrupo, orcgrid.item, orcgrid.corte, orcgrid.id_cad, orcgrid.conjunto, orcmat.orcmat_preco_lista, orcgrid.MATERIALEXTRA, orcgrid.OrcGridTipoProduto, orcmat.ORCMATSITUACAO FROM orcgrid LEFT JOIN orcmat ON (orcgrid.orcgridcorpesquisa = orcmat.OrcMatCorPesquisa) AND (orcgrid.codigo = orcmat.orcmat_codigo)WHERE (((orcmat.orcmat_preco_lista)=0 Or (orcmat.orcmat_preco_lista) Is Null)) OR (ORCMATSITUACAO = 'I')";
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
        /// Returns true when a required value is missing, and false when all of them are filled.
        /// Inserir and Alterar throw when it returns true.
        /// </summary>
        private bool ValidaCamposObrigatorios()
        {
            // A required string fails when it is empty or only whitespace, and a required int
            // fails when it is zero. A decimal or bool always formats to a non-empty string, so
            // those conditions always pass. For example, an otherwise complete object with Item =
            // 0 makes this return true. Every string property must be non-null, or its Trim call
            // throws.
            if (this.Altura.ToString().Trim() != String.Empty &&
                this.Codigo.Trim() != String.Empty &&
                this.Comprimento.ToString().Trim() != String.Empty &&
                this.Conjunto.Trim() != String.Empty &&
                this.Controle!=0 &&
                this.Cor.Trim() != String.Empty &&
                this.Corte.Trim() != String.Empty &&
                this.Dep_alt.ToString().Trim() != String.Empty &&
                this.Dep_compr.ToString().Trim() != String.Empty &&
                this.Dep_prof.ToString().Trim() != String.Empty &&
                this.Departamento.Trim() != String.Empty &&
                this.Descritivo.Trim() != String.Empty &&
                this.Flag_imprimir.ToString().Trim() != String.Empty &&
                this.Grupo_descricao.Trim() != String.Empty &&
                this.Id_cad.Trim() != String.Empty &&
                this.IDCJTO!=0 &&
                this.Item!=0 &&
                this.Lista.Trim() != String.Empty &&
                this.MATERIALEXTRA!=0 &&
                this.N_grupo.Trim() != String.Empty &&
                this.N_subgrupo.Trim() != String.Empty &&
                this.Onde_incluir.Trim() != String.Empty &&
                this.ORCGRID_CODIGO_ORI.Trim() != String.Empty &&
                this.ORCGRID_PRC_ALTURA!=0 &&
                this.ORCGRID_PRC_COMPRIMENTO!=0 &&
                this.ORCGRID_PRC_FORMULA!=0 &&
                this.ORCGRID_PRC_LARGURA!=0 &&
                this.Orcgridbase.Trim() != String.Empty &&
                this.Orcgridcorpesquisa.Trim() != String.Empty &&
                this.OrcGridPeso.ToString().Trim() != String.Empty &&
                this.OrcGridPrecoLista.ToString().Trim() != String.Empty &&
                this.OrcGridProdutoImagem.Trim() != String.Empty &&
                this.OrcGridTipoProduto.Trim() != String.Empty &&
                this.Ori_alt!=0 &&
                this.Ori_compr!=0 &&
                this.Ori_prof!=0 &&
                this.Posicao_modulo.Trim() != String.Empty &&
                this.Profundidade.ToString().Trim() != String.Empty &&
                this.Qtde.ToString().Trim() != String.Empty &&
                this.Setor.Trim() != String.Empty &&
                this.Total.Trim() != String.Empty &&
                this.Utilizacao.Trim() != String.Empty &&
                this.Valor.ToString().Trim() != String.Empty &&
                this.Valor_unitario.ToString().Trim() != String.Empty &&
                this.Varusr.Trim() != String.Empty &&
                this.Vizatras.Trim() != String.Empty &&
                this.Vizfinal.Trim() != String.Empty &&
                this.Vizinicial.Trim() != String.Empty &&
                this.Orcgrid_counter!=0 &&
                this.Orcgrid_kcal.ToString().Trim() != String.Empty &&
                this.ControleCad.Trim() != String.Empty
                )
                return false;
            else
                return true;
        }
    }
}
