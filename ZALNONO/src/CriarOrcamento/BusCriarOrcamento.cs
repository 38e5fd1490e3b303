/*
 * Each call hands the path set on the object to a fresh data-access object, so the path must be
 * set first. CriarOrcGrid builds rows only in memory. They reach the file when the caller passes
 * the same DataSet, with an adapter from OrcRetornarDados, to OrcSalvarDados. RetornarProcesso
 * reads process ids apart from that flow.
 */
namespace CriarOrcamento
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using CamadaAcessoDados;
    using ZALNONO.Orcamentos;

    /// <summary>
    /// Monta as linhas de um item do orcamento (tabelas orcgrid e orcdet) e grava o arquivo do
    /// orcamento. Caminho e CaminhoOrcamento sao o mesmo arquivo .mdb do orcamento.
    /// </summary>
    public class BusCriarOrcamento
    {
        /// <summary>
        /// This is the backing field for both path properties; an empty path is passed on as is to
        /// the data classes.
        /// </summary>
        private string caminho = "";

        public string Caminho
        {
            get { return caminho; }
            set { caminho = value; }
        }

        /// <summary>
        /// Setting either property changes the path seen by the other one and by every later call.
        /// </summary>
        public string CaminhoOrcamento
        {
            get { return caminho; }
            set { caminho = value; }
        }

        /// <summary>
        /// Id do processo gravado na tabela Processo do orcamento para "origem" ou "destino"; 0 quando
        /// nao ha nenhum.
        /// </summary>
        public int RetornarProcesso(string opcao)
        {
            // Loads the Processo table again from the current path on each call.
            DataTable processos = new BusProcesso(caminho).Dados().Tables[0];
            int id = 0;
            // Only the first row is read, and with no rows the id stays 0. Any opcao other than
            // "origem" selects ProcessoDestino, and a null or non-numeric value parses to 0.
            if (processos.Rows.Count > 0)
                int.TryParse(processos.Rows[0][opcao == "origem" ? "ProcessoOrigem" : "ProcessoDestino"].ToString(), out id);
            return id;
        }

        /// <summary>
        /// A new AcessoDados is created for the current path on each call; the returned adapter is
        /// what OrcSalvarDados takes to write the table back.
        /// </summary>
        public OleDbDataAdapter OrcRetornarDados(string tabela)
        {
            return new AcessoDados(caminho).RetornaDataAdapter(tabela);
        }

        /// <summary>
        /// Writes the changes held in ds for the named table through the adapter it is given,
        /// normally the one returned by OrcRetornarDados for that table.
        /// </summary>
        public void OrcSalvarDados(OleDbDataAdapter adaptador, DataSet ds, string tabela)
        {
            new AcessoDados(caminho).SalvaDataSet(adaptador, ds, tabela);
        }

        /// <summary>
        /// Acrescenta a linha do item nas tabelas orcgrid e orcdet de ds e devolve ds. A cor de pesquisa,
        /// que liga a linha ao seu ORCMAT, e a propria cor. O argumento reservado, vazio em todos os
        /// chamadores, nao e gravado.
        /// </summary>
        public DataSet CriarOrcGrid(DataSet ds, string conjunto, int item, string corte, string idCad, string acessorio,
            decimal valor, double qtde, string codigo, string cor, string lista, string idCjto, string valorUnitario,
            string total, double altura, double comprimento, double profundidade, bool flagImprimir, string grupo,
            string subgrupo, string obs, string departamento, string setor, string utilizacao, string vizInicial,
            string vizFinal, string vizAtras, string posicaoModulo, int controle, string ondeIncluir,
            string grupoDescricao, string orcBase, bool depCompr, bool depProf, bool depAlt, double oriCompr,
            double oriProf, double oriAlt, double peso, string tipoProduto, string produtoImagem, string codigoOri,
            decimal precoLista, string varusr, int formula, int materialExtra, string reservado, string coresAdc,
            decimal kcal, string controleCad)
        {
            // Both tables must already exist in ds with every column named below, or the indexer
            // throws; rows are only added here, nothing is written to the file.
            DataRow grid = ds.Tables["orcgrid"].NewRow();
            grid["conjunto"] = conjunto;
            grid["item"] = item;
            grid["corte"] = corte;
            grid["id_cad"] = idCad;
            grid["acessorio"] = acessorio;
            grid["valor"] = valor;
            grid["qtde"] = qtde;
            grid["codigo"] = codigo;
            grid["cor"] = cor;
            grid["lista"] = lista;
            // idCjto and valorUnitario arrive as text and go through Numero, so an empty or
            // non-numeric value is stored as null instead of failing.
            grid["IDCJTO"] = Numero(idCjto);
            grid["valor_unitario"] = Numero(valorUnitario);
            grid["total"] = total;
            grid["altura"] = altura;
            grid["comprimento"] = comprimento;
            grid["profundidade"] = profundidade;
            grid["flag_imprimir"] = flagImprimir;
            // The group is padded to two digits for orcgrid, so "5" becomes "05" while "12" stays
            // as is; a null grupo throws here.
            grid["n_grupo"] = grupo.PadLeft(2, '0');
            grid["n_subgrupo"] = subgrupo;
            grid["descritivo"] = obs;
            grid["departamento"] = departamento;
            grid["setor"] = setor;
            grid["utilizacao"] = utilizacao;
            grid["vizinicial"] = vizInicial;
            grid["vizfinal"] = vizFinal;
            grid["vizatras"] = vizAtras;
            grid["posicao_modulo"] = posicaoModulo;
            grid["controle"] = controle;
            grid["onde_incluir"] = ondeIncluir;
            grid["grupo_descricao"] = grupoDescricao;
            grid["orcgridbase"] = orcBase;
            grid["dep_compr"] = depCompr;
            grid["dep_prof"] = depProf;
            grid["dep_alt"] = depAlt;
            grid["ori_compr"] = oriCompr;
            grid["ori_prof"] = oriProf;
            grid["ori_alt"] = oriAlt;
            grid["OrcGridPeso"] = peso;
            grid["OrcGridTipoProduto"] = tipoProduto;
            grid["OrcGridProdutoImagem"] = produtoImagem;
            grid["ORCGRID_CODIGO_ORI"] = codigoOri;
            grid["OrcGridPrecoLista"] = precoLista;
            grid["varusr"] = varusr;
            grid["ORCGRID_PRC_FORMULA"] = formula;
            grid["MATERIALEXTRA"] = materialExtra;
            grid["orcgridcorpesquisa"] = cor;
            grid["orcgrid_kcal"] = kcal;
            grid["controleCad"] = controleCad;
            ds.Tables["orcgrid"].Rows.Add(grid);

            DataRow det = ds.Tables["orcdet"].NewRow();
            // orcdet keeps the group as a number instead: "05" and "5" both store 5, and an empty
            // grupo stores null.
            det["orcdet_grupo"] = Numero(grupo);
            det["orcdet_subgrupo"] = subgrupo;
            det["orcdet_item"] = item;
            det["orcdet_corte"] = corte;
            det["orcdet_nr_seq_crt"] = idCad;
            det["orcdet_acessorio"] = acessorio;
            // valor fills the list-price column of orcdet while precoLista goes to
            // OrcDetPrecoLista, and both also go to orcgrid.
            det["orcdet_preco_lista"] = valor;
            det["orcdet_qtde"] = qtde;
            det["orcdet_codigo"] = codigo;
            det["orcdet_cor"] = cor;
            det["IDCJTO"] = Numero(idCjto);
            det["orcdet_Altura"] = altura;
            det["orcdet_Comprimento"] = comprimento;
            det["orcdet_Profundidade"] = profundidade;
            det["orcdet_flag_imprimir"] = flagImprimir;
            det["orcdet_obs"] = obs;
            det["DEPARTAMENTO"] = departamento;
            det["SETOR"] = setor;
            det["UTILIZACAO"] = utilizacao;
            det["orcdet_onde_incluir"] = ondeIncluir;
            det["orcdetbase"] = orcBase;
            det["dep_compr"] = depCompr;
            det["dep_prof"] = depProf;
            det["dep_alt"] = depAlt;
            det["ori_compr"] = oriCompr;
            det["ori_prof"] = oriProf;
            det["ori_alt"] = oriAlt;
            det["orcdet_peso"] = peso;
            det["OrcDetTipoProduto"] = tipoProduto;
            det["OrcDetProdutoImagem"] = produtoImagem;
            det["ORCDET_CODIGO_ORI"] = codigoOri;
            det["OrcDetPrecoLista"] = precoLista;
            det["varusr"] = varusr;
            det["ORCDET_PRC_FORMULA"] = formula;
            det["MATERIALEXTRA"] = materialExtra;
            det["orcdetcorpesquisa"] = cor;
            // coresAdc is kept only in orcdet, and controleCad only in orcgrid.
            det["ORCDET_CORESADC"] = coresAdc;
            det["ORCDET_KCAL"] = kcal;
            ds.Tables["orcdet"].Rows.Add(det);

            // The same DataSet instance is returned, so several items can be added before one
            // save.
            return ds;
        }

        /// <summary>Texto numerico como numero; texto vazio ou nao numerico fica nulo.</summary>
        private static object Numero(string valor)
        {
            decimal numero;
            // decimal.TryParse follows the current culture, so the accepted decimal separator
            // depends on the machine's settings; a null value fails the parse and also yields
            // DBNull.
            return decimal.TryParse(valor, out numero) ? (object)numero : DBNull.Value;
        }
    }
}
