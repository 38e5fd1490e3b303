/*
 * Static helpers and shared state used by the drawing, finish and budget screens, all working on a
 * VectorDraw document, mostly the one held in DesenhoAtivo, which must be set before the methods
 * that read it are called. Finish choices move between a DataGridView and an insert's extended
 * properties as a string of entries joined by '|', each entry holding fields joined by '¨', and
 * the finish methods read it from the property at Count-4. Selection helpers reuse named selection
 * sets: each call finds the set by name, empties it and refills it, so a set returned earlier is
 * overwritten by the next call under the same name. Entity builders attach trailing extended data
 * through InserirDadosGerais. Other methods filter key presses, launch or signal the budget-detail
 * process and decide module rights from a client number.
 */
namespace GenericoAlterar
{
    using ComponentesWorkBench;
    using ConfigIdioma;
    using CriarOrcamento;
    using DadosProjeto;
    using FuncoesUteis;
    using PropertyGridEx;
    using System;
    using System.Collections;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using TD.SandDock;
    using VectorDraw.Geometry;
    using VectorDraw.Professional.Constants;
    using VectorDraw.Professional.vdCollections;
    using VectorDraw.Professional.vdFigures;
    using VectorDraw.Professional.vdObjects;
    using VectorDraw.Professional.vdPrimaries;
    using VectorDraw.Render;

    public class VariaveisGlobais
    {
        // Fields
        public static int ZALRINEX_ATUALIZAR = 0xa123;
        /// <summary>
        /// Window message numbers that IniciarTelaOrcamentos sends to a running budget-detail
        /// window, ZALRINEX_ATUALIZAR when something was selected and ZALRINEX_CHAMAR otherwise;
        /// the receiving window must use the same values.
        /// </summary>
        public static int ZALRINEX_CHAMAR = 0xa456;
        public static DataView dtCorteConjuntos;
        public static DataView dtConjuntosAcessorios;
        public static DataView dtConjuntosAcessoriosEstruturaFrontal;
        public static DataView dtChavesAcessorios;
        public static DataView dtAcessoriosprofundidadesEquivalentes;
        public static DataView dtAcessoriosAltura;
        public static DataView dtAcessoriosComprimento;
        public static DataView dtAcessoriosAlturaEquivalente;
        public static DataView dtRestricaoAcessoriosAcessorios;
        public static DataView dtRestricao;
        public static DataView dtRestricaoAlturas;
        public static DataView dtRestricaoAngulos;
        public static DataView dtRestricaoConjuntos;
        public static DataView dtRestricaoComprimentos;
        public static DataView dtRestricaoCortes;
        public static DataView dtRestricaoFrentes;
        public static DataView dtRestricaoProfundidades;
        /// <summary>
        /// Read by VerificarPermissao, which looks for "|tag|", so each tag has to sit between two
        /// '|' characters, including the first and the last one.
        /// </summary>
        public static string permissoes;
        public static DataSet dsProdutosGondolas;
        public static DataView dtProdutosGondolas;
        public static DataView dtMobiliaCorte;
        public static DataView dtEscritorios;
        public static DataView dtEscritoriosModelos;
        public static DataView dtProdutosEscritorios;
        public static DataView dtEscGlob;
        public static DataSet dsProdutosPreco;
        public static bool Edicao;
        public static bool GuardarItemInserido;
        public static vdSelection SelecaoInserida;
        public static int NumeroIncluir;
        public static DataSet dsProdutosExpositores;
        public static DataView dtProdutosExpositores;
        public static bool IniciouOrcamento;
        public static bool Eprimeiro;
        public static string ConnExp;
        public static TreeView tvGrupos;
        public static DataGridView dgAcessorios;
        public static DataView dtProdutosMobilias;
        public static object DocDwg;
        /// <summary>
        /// Written by BuscarInsercao with the first point the user picks.
        /// </summary>
        public static gPoint PontoInsercao;
        public static double Rotacao;
        public static object FrmFormulario;
        public static object FrmDock;
        public static bool SomenteMELBEVIK;
        public static vdLine LinhaTubulacao;
        public static short CorPenaInserir;
        /// <summary>
        /// The document that most of the methods below use as their default drawing; if it is null
        /// they throw NullReferenceException.
        /// </summary>
        public static vdDocument DesenhoAtivo;
        public static vdInsert DesenhoInserido;
        public static string ItemArrastando;
        public static DockableWindow dockTubulacao;
        public static DockableWindow dockGondolas;
        public static DockableWindow dockExpositores;
        public static DockableWindow dockMobilias;
        public static DockableWindow dockCamaras;
        public static DockableWindow docfrmArquitetura3D;
        public static DockableWindow docCondensadoresUC;
        public static DockableWindow docParalelos;
        public static DockableWindow docEscritorios;
        public static DockableWindow docResumo;
        public static DockableWindow docDivisoria;
        public static string DadosMobilias = "";
        public static bool IncluirFormatoLayout = true;
        /// <summary>
        /// TratarDireitosModulos compares the first four characters of a client number; for a value
        /// shaped like this default those characters are "1080".
        /// </summary>
        public static string NumeroSerie = "1080-0000";
        /// <summary>
        /// Stored as the last extended property of every figure that InserirDadosGerais tags.
        /// </summary>
        public static string Wusuario = "Usuario";
        public static string IDaplicacao = "1";
        public static string Wusuariosenha = "";
        public static string Perfil = "";
        public static string CaminhoOrcamento = "";
        /// <summary>
        /// Set by RetornaAcabamentos. TrocarAcabamentos builds its own local string of the same
        /// name and leaves this field unchanged.
        /// </summary>
        public static string AcabamentosSelecionados = "";
        public static string NumeroOrcamento = "";
        public static int UltimoNumeroSubida = 0;
        public static int UltimoNumeroBifurcacao = 0;
        public static string AlturasInseridas = "";
        public static string DesenhoOrcamento = "";
        public static string VersaoTubulacao = "2009.1.1";
        public static string VersaoExpositores = "2009.1.1";
        /// <summary>
        /// Passed as the version value whenever the text, line, polyline and circle builders below
        /// attach extended data.
        /// </summary>
        public static string VersaoGondolas = "2009.1.1";
        public static string VersaoMobilias = "2009.1.1";
        public static string VersaoMaquinas = "2009.1.2";
        public static string VersaoCamaras = "2009.0.0";
        public static string DwgPadrao = "C:\\zalrinex\\padrao 2009.dwg";
        /// <summary>
        /// Must end with a backslash, because TrocarFormato appends "A" and a digit directly to it
        /// to name the sheet-format drawing.
        /// </summary>
        public static string Wcaminho = @"c:\zalrinex\escritorios\";
        public static string Idioma = "pt-BR";
        public static double Deltaz = 0.0;
        public static string WbancoExpositor = "ixtelix.mdb";
        public static string WbancoMobilias = "ixtelix.mdb";
        public static string WbancoGondolas = "ixtelix.mdb";
        public static string WbancoTubulacao = "ixtelix.mdb";
        public static string WbancoMaquinas = "ixtelix.mdb";
        public static string WbancoCamaras = "ixtelix.mdb";
        public static string WbancoEscritorio = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=c:\zalrinex\escritorios\escritorios.mdb;Jet OLEDB:Database Password=";
        public static string DadosExpositor = "";

        // Methods
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int SendMessage(IntPtr hwnd, [MarshalAs(UnmanagedType.U4)] int Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Replaces a sheet-format insert with the A0–A4 drawing the user types, then moves the
        /// matching legend along x by the change in width. The old insert is erased only when the
        /// new drawing was loaded. The method returns null on every path, so the new insert reaches
        /// callers only through the drawing.
        /// </summary>
        public static vdInsert TrocarFormato(vdInsert wins, DataView dtformatos)
        {
            // The default answer is the second character of the current block name, so a block
            // name shorter than two characters throws ArgumentOutOfRangeException.
            InputBoxResult ibResult = InputBox.Show("Indique o Novo Formato\n0 = A0\n1 = A1\n2 = A2\n3 = A3\n4 = A4\n", "Troca de Formato", wins.Block.Name.Substring(1, 1));
            // Any answer other than the single characters 0 to 4 leaves the drawing untouched.
            if ((((ibResult.Text == "0") || (ibResult.Text == "1")) || ((ibResult.Text == "2") || (ibResult.Text == "3"))) || (ibResult.Text == "4"))
            {
                // Both widths start at 210, which stays in place for A4 and for any block or
                // answer not matched below.
                double larguraAtual = 210.0;
                double ComprimentoAtual = 210.0;
                // The whole block name is uppercased and compared, so "a1" matches "A1", but a
                // name with anything more than the two characters keeps 210.
                string str = wins.Block.Name.ToUpper();
                if (str != null)
                {
                    if (!(str == "A0"))
                    {
                        if (str == "A1")
                        {
                            // 0x349 is 841.
                            larguraAtual = 0x349;
                        }
                        else if (str == "A2")
                        {
                            // 0x252 is 594.
                            larguraAtual = 0x252;
                        }
                        else if (str == "A3")
                        {
                            larguraAtual = 420.0;
                        }
                    }
                    else
                    {
                        // 0x4a5 is 1189.
                        larguraAtual = 0x4a5;
                    }
                }
                // Same mapping as above, now applied to the typed digit, giving the new width.
                str = ibResult.Text;
                if (str != null)
                {
                    if (!(str == "0"))
                    {
                        if (str == "1")
                        {
                            ComprimentoAtual = 0x349;
                        }
                        else if (str == "2")
                        {
                            ComprimentoAtual = 0x252;
                        }
                        else if (str == "3")
                        {
                            ComprimentoAtual = 420.0;
                        }
                    }
                    else
                    {
                        ComprimentoAtual = 0x4a5;
                    }
                }
                // Example: current block "A2" (594) and answer "0" (1189) give deltaX = 595, so
                // the legend moves 595 units right; going the other way gives a negative shift.
                double deltaX = ComprimentoAtual - larguraAtual;
                // Loads Wcaminho + "A" + digit, trying .dwg first and then .vdf, at the old
                // insertion point with the old layer name and pen colour, at scale 1.
                vdInsert wInts = InserirDesenho(Wcaminho + "A" + ibResult.Text, DesenhoAtivo, wins.InsertionPoint, false, false, false, 0.0, false, wins.Layer.Name, wins.PenColor, 1.0, 1.0, 1.0);
                if (wInts != null)
                {
                    vdSelection wSel;
                    if (DadosProjeto.Projeto.LegendaFormato != "")
                    {
                        // With no point, this selects every vdInsert on layer "zalrinex_legenda"
                        // in the whole drawing, using the shared "temp_generico" set.
                        wSel = BuscarObjetosPonto(null, DesenhoAtivo, "zalrinex_legenda", "vdInsert", 10.0);
                        foreach (vdInsert wLeg in wSel)
                        {
                            // Only the first legend whose block name matches the project's
                            // LegendaFormato, ignoring case, is moved; the break stops after it.
                            if (wLeg.Block.Name.ToLower() == DadosProjeto.Projeto.LegendaFormato.ToLower())
                            {
                                // Only x shifts; y and z keep the legend's current position.
                                gPoint wponto = new gPoint {
                                    x = wLeg.InsertionPoint.x + deltaX,
                                    y = wLeg.InsertionPoint.y,
                                    z = wLeg.InsertionPoint.z
                                };
                                DesenhoAtivo.CommandAction.CmdMove(wLeg, wLeg.InsertionPoint, wponto);
                                DesenhoAtivo.Redraw(true);
                                break;
                            }
                        }
                    }
                    // The old insert is erased after the new one is in place, and only when the
                    // load succeeded.
                    DesenhoAtivo.CommandAction.CmdErase(wins);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the finish string "sigla¨value|sigla¨value…" from the grid, taking the group
        /// sigla from column 0's Tag and the chosen value from column 2, in row order. It also
        /// stores the string in the static field. For example, two rows AA/01 and BB/02 give
        /// "AA¨01|BB¨02"; an empty grid gives "".
        /// </summary>
        public static string RetornaAcabamentos(DataGridView dgAcabamentos)
        {
            string AcabamentosSelecionados = "";
            for (int i = 0; i < dgAcabamentos.Rows.Count; i++)
            {
                if (i == 0)
                {
                    // A null Tag or Value here throws NullReferenceException, so every row must
                    // carry both.
                    AcabamentosSelecionados = dgAcabamentos.Rows[i].Cells[0].Tag.ToString() + "¨" + dgAcabamentos.Rows[i].Cells[2].Value.ToString();
                }
                else
                {
                    AcabamentosSelecionados = AcabamentosSelecionados + "|" + dgAcabamentos.Rows[i].Cells[0].Tag.ToString() + "¨" + dgAcabamentos.Rows[i].Cells[2].Value.ToString();
                }
            }
            VariaveisGlobais.AcabamentosSelecionados = AcabamentosSelecionados;
            return AcabamentosSelecionados;
        }

        /// <summary>
        /// Returns the entry assembly's folder with "\ZALRINEXRes\" appended, trailing separator
        /// included. GetEntryAssembly returns null when there is no managed entry assembly, and
        /// then this throws.
        /// </summary>
        public static string GetResourcesPath()
        {
            return (Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + @"\ZALRINEXRes\");
        }

        /// <summary>
        /// Reads the finish string from the first insert (Wins, property at Count-4) and, for each
        /// "group¨sigla" entry, writes the finish name found for that sigla into the attribute
        /// tagged with the group on the second insert (wins). If no finish row matches, the
        /// attribute is set to "".
        /// </summary>
        public static void IncluirAtributosAcabamentos(vdInsert Wins, vdInsert wins, DataView dtacabamentos)
        {
            string acabamentos = Wins.XProperties[Wins.XProperties.Count - 4].PropValue.ToString();
            string[] cores = acabamentos.Split(new char[] { '|' });
            string[] SCores = null;
            foreach (string Sacab in cores)
            {
                // Each entry needs at least one '¨'; without it, SCores[1] throws
                // IndexOutOfRangeException.
                SCores = Sacab.Split(new char[] { '¨' });
                string texto = "sigla = '" + SCores[1] + "'";
                // The RowFilter stays on the view after the call, set to the last sigla processed.
                dtacabamentos.RowFilter = texto;
                string acabamento = "";
                if (dtacabamentos.Count > 0)
                {
                    acabamento = dtacabamentos[0]["gen_acab.nome"].ToString();
                }
                // When wins is null the loop still runs its lookups but writes nothing.
                if (wins != null)
                {
                    wins.SetAttribValue(SCores[0], acabamento);
                }
            }
        }

        /// <summary>
        /// Example: with permissoes "|CAD|ORC|", the tag "ORC" is found and the result is true,
        /// while "OR" is not found because "|OR|" does not appear. A null permissoes throws
        /// NullReferenceException.
        /// </summary>
        public static bool VerificarPermissao(string tag)
        {
            bool permitir = true;
            if (permissoes.IndexOf("|" + tag + "|") == -1)
            {
                permitir = false;
            }
            return permitir;
        }

        /// <summary>
        /// Adds one entry to the property grid, passing the inverse of DeixarEditar as the third
        /// argument. When the list is not empty, the new entry shows the list's first element and
        /// offers the whole list. It addresses the new entry as the last one, so it relies on Add
        /// appending at the end.
        /// </summary>
        public static void InserirItemLista(string campo, string campovalor, string grupo, string[] lista, PropertyGridEx pg, bool DeixarEditar)
        {
            pg.Item.Add(campo, campovalor, !DeixarEditar, grupo, "", true);
            if (lista.Length > 0)
            {
                pg.Item[pg.Item.Count - 1].DisplayMember = lista[0];
                pg.Item[pg.Item.Count - 1].Datasource = lista;
            }
        }

        /// <summary>
        /// Same as the overload above, plus it stores Tag on the new entry even when the list is
        /// empty.
        /// </summary>
        public static void InserirItemLista(string campo, string campovalor, string grupo, string[] lista, PropertyGridEx pg, bool DeixarEditar, string Tag)
        {
            pg.Item.Add(campo, campovalor, !DeixarEditar, grupo, "", true);
            if (lista.Length > 0)
            {
                pg.Item[pg.Item.Count - 1].DisplayMember = lista[0];
                pg.Item[pg.Item.Count - 1].Datasource = lista;
            }
            pg.Item[pg.Item.Count - 1].Tag = Tag;
        }

        /// <summary>
        /// Selects through Seleciona into the shared set "temp_generico", then keeps only objects
        /// on the one layer and of the one type name given. A later call under the same name
        /// empties the returned set.
        /// </summary>
        public static vdSelection BuscarObjetosPonto(gPoint ponto, vdDocument doc, string Camada, string TipoObjeto, double Valor)
        {
            vdSelection pSelection = Seleciona(ponto, doc, Valor, "temp_generico");
            vdFilterObject pFilter = new vdFilterObject();
            pFilter.Layers.AddItem(Camada);
            pFilter.Types.AddItem(TipoObjeto);
            pSelection.ApplyFilter(pFilter);
            return pSelection;
        }

        /// <summary>
        /// Same as the overload above, but uses the selection set called nome, so the result
        /// survives calls that use other names.
        /// </summary>
        public static vdSelection BuscarObjetosPonto(gPoint ponto, vdDocument doc, string Camada, string TipoObjeto, double Valor, string nome)
        {
            vdSelection pSelection = Seleciona(ponto, doc, Valor, nome);
            vdFilterObject pFilter = new vdFilterObject();
            pFilter.Layers.AddItem(Camada);
            pFilter.Types.AddItem(TipoObjeto);
            pSelection.ApplyFilter(pFilter);
            return pSelection;
        }
        /// <summary>
        /// Fills the named selection set, creating it if missing and emptying it otherwise. With a
        /// point it does a window selection; with a null point it selects everything, and Valor is
        /// then ignored.
        /// </summary>
        public static vdSelection Seleciona(gPoint ponto, vdDocument doc, double Valor, string Nome)
        {
            vdSelection wSelecao = null;
            if (ponto != null)
            {
                gPoints gpoint = new gPoints();
                // The corners lie Valor away at π/4 and 5π/4, so the window is a square around the
                // point with diagonal 2·Valor. For example, Valor 10 at (0,0) gives corners near
                // (7.07, 7.07) and (-7.07, -7.07).
                gPoint wpointdown = ponto.Polar(0.78539816339744828, Valor);
                gPoint wpointup = ponto.Polar(3.9269908169872414, Valor);
                gpoint.Add(wpointdown);
                gpoint.Add(wpointup);
                wSelecao = doc.Selections.FindName(Nome);
                if (wSelecao == null)
                {
                    wSelecao = doc.Selections.Add(Nome);
                }
                else
                {
                    wSelecao.RemoveAll();
                }
                // Window selection works in view coordinates, so the world-space corners are
                // transformed before Select.
                doc.World2ViewMatrix.Transform(gpoint);
                wSelecao.Select(RenderSelect.SelectingMode.Window, gpoint);
            }
            else
            {
                wSelecao = doc.Selections.FindName(Nome);
                if (wSelecao == null)
                {
                    wSelecao = doc.Selections.Add(Nome);
                }
                else
                {
                    wSelecao.RemoveAll();
                }
                wSelecao.Select(RenderSelect.SelectingMode.All, null);
            }
            return wSelecao;
        }
        /// <summary>
        /// Multi-layer, multi-type variant that uses the shared "temp_generico" set; an object
        /// passes if its layer is any of those listed and its type is any of those listed.
        /// </summary>
        public static vdSelection BuscarObjetosPonto(gPoint ponto, vdDocument doc, string[] Camada, string[] TipoObjeto, double Valor)
        {
            vdSelection pSelection = Seleciona(ponto, doc, Valor, "temp_generico");
            vdFilterObject pFilter = new vdFilterObject();
            for (int i = 0; i < Camada.Length; i++)
            {
                pFilter.Layers.AddItem(Camada[i]);
            }
            for (int k = 0; k < TipoObjeto.Length; k++)
            {
                pFilter.Types.AddItem(TipoObjeto[k]);
            }
            pSelection.ApplyFilter(pFilter);
            return pSelection;
        }

        /// <summary>
        /// Like the array overload above, but selects into the set called nome.
        /// </summary>
        public static vdSelection BuscarObjetosPonto(gPoint ponto, vdDocument doc, string[] Camada, string[] TipoObjeto, double Valor, string nome)
        {
            vdSelection pSelection = Seleciona(ponto, doc, Valor, nome);
            vdFilterObject pFilter = new vdFilterObject();
            for (int i = 0; i < Camada.Length; i++)
            {
                pFilter.Layers.AddItem(Camada[i]);
            }
            for (int k = 0; k < TipoObjeto.Length; k++)
            {
                pFilter.Types.AddItem(TipoObjeto[k]);
            }
            pSelection.ApplyFilter(pFilter);
            return pSelection;
        }

        /// <summary>
        /// Looks up the product code to fill its description and to resolve the "PAD" colour, then
        /// hands one budget line to CriarOrcGrid with fixed placeholders for the fields it does not
        /// supply.
        /// </summary>
        public void RecebeDadosOrcamento(BusCriarOrcamento busCriarOrcamento, DataSet dst, int Numero, string Corte, string Handle, double Quantidade, string codigo, string Cor, double Comprimento, double Altura, double Profundidade, string IdGrupo, string idSubgrupo, string Departamento, string setor, string utilizacao, bool DependeComprimento, bool DependeProfundidade, double NovaAltura, double NovaProfundidade, double NovoComprimento, bool DependeAltura, string VariavelUsuario, string Cores, string ControleCad, DataView DtProdutos, string descricao)
        {
            if (DtProdutos != null)
            {
                DtProdutos.RowFilter = "produto = '" + codigo + "'";
                // Whenever a product view is supplied, the passed descricao is discarded: it
                // becomes the product's description, or "Não Localizado" when the code is not
                // found. Only a null view keeps the caller's text.
                descricao = "Não Localizado";
                if (DtProdutos.Count > 0)
                {
                    descricao = DtProdutos[0]["descricao"].ToString();
                    // "PAD" is replaced only when the product has a non-empty cor_padrao; any
                    // other colour code passes through unchanged.
                    if ((Cor == "PAD") && (DtProdutos[0]["cor_padrao"].ToString() != ""))
                    {
                        Cor = DtProdutos[0]["cor_padrao"].ToString();
                    }
                }
            }
            // dst is a by-value parameter, so a different DataSet returned here is not seen by the
            // caller; only changes made inside the passed set are.
            dst = busCriarOrcamento.CriarOrcGrid(dst, "TESTE", Numero, Corte, Handle, descricao, 0M, Quantidade, codigo, Cor, "", "", "", "", Altura, Comprimento, Profundidade, true, IdGrupo, idSubgrupo, "", Departamento, setor, utilizacao, "", "", "", "", 0, "", "", "", DependeComprimento, DependeProfundidade, DependeAltura, NovoComprimento, NovaProfundidade, NovaAltura, 0.0, "NADA", "NADA", "", 0M, VariavelUsuario, 0, 0, "", Cores, 0M, ControleCad);
        }

        /// <summary>
        /// Linear interpolation. For example, values 10 and 20 over parameters 0 and 100, read at
        /// 25, give 10 + 0.1·25 = 12.5. Parameters outside the range extrapolate.
        /// </summary>
        public static double Interpolar(double ValorMenor, double ValorMaior, double ParametroMenor, double ParametroMaior, double ParametroResultado)
        {
            double deltaValor = ValorMaior - ValorMenor;
            double deltaParametro = ParametroMaior - ParametroMenor;
            // Equal ParametroMenor and ParametroMaior divide by zero in double arithmetic, which
            // gives an infinite or NaN result instead of an exception.
            double multiplicador = deltaValor / deltaParametro;
            return ValorMenor + (multiplicador * (ParametroResultado - ParametroMenor));
        }
        /// <summary>
        /// Over every vdInsert on the layer, replaces the extended property at Posicao when it
        /// equals NumeroAntigo. It returns how many of the replaced inserts have more than
        /// quantidadeAtributos properties. Inserts with fewer properties are still changed but not
        /// counted.
        /// </summary>
        public static int TrocarNumeros(string camada, string NumeroAntigo, string NumeroNovo, int Posicao, int quantidadeAtributos)
        {
            // With a null point this uses the shared "temp_generico" set, and Valor plays no part.
            vdSelection curSel = BuscarObjetosPonto(null, DesenhoAtivo, camada, "vdInsert", 10.0);
            int quant = 0;
            foreach (vdInsert win in curSel)
            {
                if (((win.XProperties.Count > 0) && (Posicao < win.XProperties.Count)) && (win.XProperties[Posicao].PropValue.ToString() == NumeroAntigo))
                {
                    win.XProperties[Posicao].PropValue = NumeroNovo;
                    if (win.XProperties.Count > quantidadeAtributos)
                    {
                        quant++;
                    }
                }
            }
            return quant;
        }
        public static void TrocarAcabamentos(DataGridView dgAcabamentos, bool Todos, string camada)
        {
            ArrayList Trocar = new ArrayList();
            string AcabamentosSelecionados = "";
            bool demais = false;
            for (int i = 0; i < dgAcabamentos.Rows.Count; i++)
            {
                string tag = "";
                if (dgAcabamentos.Rows[i].Tag != null)
                {
                    tag = dgAcabamentos.Rows[i].Tag.ToString();
                }
                if (i == 0)
                {
                    AcabamentosSelecionados = dgAcabamentos.Rows[i].Cells[0].Tag.ToString() + '¨' + dgAcabamentos.Rows[i].Cells[2].Value.ToString() + '¨' + tag;
                }
                else
                {
                    AcabamentosSelecionados = AcabamentosSelecionados + "|" + dgAcabamentos.Rows[i].Cells[0].Tag.ToString() + '¨' + dgAcabamentos.Rows[i].Cells[2].Value.ToString() + '¨' + tag;
                }
                // Column 3 must hold a bool; a null or other value fails the cast.
                if ((bool)dgAcabamentos.Rows[i].Cells[3].Value)
                {
                    demais = true;
                }
                else
                {
                    Trocar.Add(dgAcabamentos.Rows[i].Cells[0].Tag.ToString() + '¨' + dgAcabamentos.Rows[i].Cells[2].Value.ToString() + '¨' + tag);
                }
            }
            vdDocument wDoc = DesenhoAtivo;
            vdFilterObject pFilter = new vdFilterObject();
            pFilter.Layers.AddItem(camada);
            pFilter.Types.AddItem("vdInsert");
            vdSelection wSelecao = wDoc.Selections.FindName("temp_acab");
            if (wSelecao == null)
            {
                wSelecao = wDoc.Selections.Add("temp_acab");
            }
            else
            {
                wSelecao.RemoveAll();
            }
            if (Todos)
            {
                wSelecao.Select(RenderSelect.SelectingMode.All, null);
            }
            else
            {
                // The user's selection takes the place of the named set, and a cancelled pick
                // leaves wSelecao null, so nothing is changed.
                wSelecao = wDoc.ActionUtility.getUserSelection();
            }
            if (wSelecao != null)
            {
                wSelecao.ApplyFilter(pFilter);
                foreach (vdInsert Wins in wSelecao)
                {
                    // The threshold of more than ten properties is the only check that the insert
                    // carries a finish string at Count-4.
                    if (Wins.XProperties.Count > 10)
                    {
                        if (demais)
                        {
                            string texto = Wins.XProperties[Wins.XProperties.Count - 4].PropValue.ToString();
                            for (int i = 0; i < Trocar.Count; i++)
                            {
                                string[] TrocaAcabamentos = Trocar[i].ToString().Split(new char[] { '¨' });
                                // The group sigla is used as a regex pattern, so characters with
                                // regex meaning in a sigla change the split. Example: texto
                                // "AA¨01¨x|BB¨02¨y" with entry "BB¨05¨z" splits into "AA¨01¨x|"
                                // and "¨02¨y".
                                string[] dados = Regex.Split(texto, TrocaAcabamentos[0]);
                                if (dados.Length > 1)
                                {
                                    string[] daunico = dados[1].Split(new char[] { '|' });
                                    // daunico[0] is the old remainder of that entry up to the next
                                    // '|' ("¨02¨y" in the example). It is cut away and the new
                                    // entry put in, giving "AA¨01¨x|BB¨05¨z". A group that is not
                                    // present leaves texto unchanged.
                                    texto = dados[0] + Trocar[i] + dados[1].Substring(daunico[0].Length);
                                }
                            }
                            Wins.XProperties[Wins.XProperties.Count - 4].PropValue = texto;
                        }
                        else
                        {
                            // Without any checked row, every insert gets the full grid string,
                            // dropping groups that the grid does not list.
                            Wins.XProperties[Wins.XProperties.Count - 4].PropValue = AcabamentosSelecionados;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prompts for a selection and copies the finish string of the first selected insert into
        /// the grid. Grid rows are matched by the group sigla in column 0's Tag. Nothing changes
        /// when the pick is cancelled, when the selection is empty, when the string is empty, or
        /// when the finish table has no rows.
        /// </summary>
        public static void BuscarAcabamentos(string camada, DataGridView dgAcabamentos, DataView dtAcabamentos)
        {
            // The named set prepared here is replaced by the user's selection below, so it only
            // matters when that call returns the set itself.
            vdDocument wDoc = DesenhoAtivo;
            vdFilterObject pFilter = new vdFilterObject();
            pFilter.Layers.AddItem(camada);
            pFilter.Types.AddItem("vdInsert");
            vdSelection wSelecao = wDoc.Selections.FindName("temp_acab");
            if (wSelecao == null)
            {
                wSelecao = wDoc.Selections.Add("temp_acab");
            }
            else
            {
                wSelecao.RemoveAll();
            }
            wDoc.Prompt("Selecione Equipamentos");
            // A cancelled pick returns null, which ends the method before the filter is applied.
            wSelecao = wDoc.ActionUtility.getUserSelection();
            if (wSelecao == null)
            {
                return;
            }
            wSelecao.ApplyFilter(pFilter);
            // Only the first selected insert after filtering is read; an insert with fewer than
            // four extended properties makes the Count-4 index fail.
            if ((wSelecao.Count > 0) && (wSelecao[0].XProperties[wSelecao[0].XProperties.Count - 4].PropValue.ToString() != ""))
            {
                // Count reflects whatever RowFilter the view still carries, such as a sigla filter
                // left by an earlier call, not the size of the whole table.
                if (dtAcabamentos.Count == 0)
                {
                    return;
                }
                string acabamentos = wSelecao[0].XProperties[wSelecao[0].XProperties.Count - 4].PropValue.ToString();
                string[] cores = acabamentos.Split(new char[] { '|' });
                string[] SCores = null;
                foreach (string Sacab in cores)
                {
                    SCores = Sacab.Split(new char[] { '¨' });
                    // Each entry updates the first row whose group sigla matches; entries for
                    // groups the grid does not list are ignored.
                    for (int i = 0; i < dgAcabamentos.Rows.Count; i++)
                    {
                        if (dgAcabamentos.Rows[i].Cells[0].Tag.ToString() == SCores[0])
                        {
                            // Column 2 receives the sigla even when no finish row is found for it,
                            // in which case column 1 keeps its previous name.
                            dgAcabamentos.Rows[i].Cells[2].Value = SCores[1];
                            string texto = "sigla ='" + SCores[1] + "'";
                            dtAcabamentos.RowFilter = texto;
                            if (dtAcabamentos.Count > 0)
                            {
                                dgAcabamentos.Rows[i].Cells[1].Value = dtAcabamentos[0]["nome_cor"].ToString();
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Takes the colour name in the first selected cell, looks up its sigla and cor_cad, and
        /// writes them to that row, clearing its column 3 flag. With demais, the same colour is
        /// copied to every row whose column 1 combo offers that name. Nothing happens when the grid
        /// is empty or no cell is selected.
        /// </summary>
        public static void RetornarCorAcabamento(DataGridView dgAcabamentos, DataView dtAcabamentos, bool demais)
        {
            if (dgAcabamentos.Rows.Count != 0)
            {
                if (dgAcabamentos.SelectedCells.Count > 0)
                {
                    // The selected cell is expected to be the colour-name combo, because its value
                    // is matched against nome_cor.
                    string texto = "nome_cor ='" + dgAcabamentos.SelectedCells[0].Value.ToString() + "'";
                    dtAcabamentos.RowFilter = texto;
                    if (dtAcabamentos.Count > 0)
                    {
                        dgAcabamentos.Rows[dgAcabamentos.SelectedCells[0].RowIndex].Cells[2].Value = dtAcabamentos[0]["sigla"].ToString();
                        dgAcabamentos.Rows[dgAcabamentos.SelectedCells[0].RowIndex].Cells[3].Value = false;
                        dgAcabamentos.Rows[dgAcabamentos.SelectedCells[0].RowIndex].Tag = dtAcabamentos[0]["cor_cad"].ToString();
                    }
                }
                if (demais && (dgAcabamentos.SelectedCells.Count > 0))
                {
                    for (int i = 0; i < dgAcabamentos.Rows.Count; i++)
                    {
                        // Column 1 must be a combo-box cell in every row, or the cast throws
                        // InvalidCastException.
                        DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgAcabamentos.Rows[i].Cells[1];
                        bool existe = false;
                        for (int k = 0; k < cell.Items.Count; k++)
                        {
                            // Matching compares the text of each combo item, so a row is updated
                            // only if its own list offers exactly that name.
                            if (dgAcabamentos.SelectedCells[0].Value.ToString() == cell.Items[k].ToString())
                            {
                                existe = true;
                                break;
                            }
                        }
                        if (existe)
                        {
                            dgAcabamentos.Rows[i].Cells[1].Value = dgAcabamentos.SelectedCells[0].Value.ToString();
                            // Copies the sigla already written to the selected row, so a row whose
                            // list has the name takes that same code.
                            dgAcabamentos.Rows[i].Cells[2].Value = dgAcabamentos.Rows[dgAcabamentos.SelectedCells[0].RowIndex].Cells[2].Value;
                            dgAcabamentos.Rows[i].Cells[3].Value = false;
                            dgAcabamentos.Rows[i].Tag = dtAcabamentos[0]["cor_cad"].ToString();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Appends one grid row per finish group of the equipment: column 0 holds the group name
        /// with sigla_grupo as Tag, column 1 the colour combo, column 2 the chosen sigla, and
        /// column 3 is set to true. The row Tag holds cor_cad from the group's first row. Existing
        /// grid rows are kept. The view passed in is left with this equipment's filter and sort.
        /// </summary>
        public static void SetarAcabamentos(string Equipamento, DataGridView dgAcabamentos, DataView dtacabamentos)
        {
            dtacabamentos.RowFilter = "nome_eqpto ='" + Equipamento + "'";
            // Sorting by group then idordem keeps each group's rows together, which the
            // change-of-name test below relies on to add one grid row per group.
            dtacabamentos.Sort = "gen_rel_grp_acab_cor.nome_grupo,gen_rel_grp_acab_cor.idordem";
            // A second view over the same table lets the inner per-group filter run without
            // disturbing the outer view being looped over.
            DataView dtFiltrado = new DataView();
            dtFiltrado.Table = dtacabamentos.Table;
            string grupo = "";
            for (int i = 0; i < dtacabamentos.Count; i++)
            {
                if (dtacabamentos[i]["gen_rel_grp_acab_cor.nome_grupo"].ToString() != grupo)
                {
                    grupo = dtacabamentos[i]["gen_rel_grp_acab_cor.nome_grupo"].ToString();
                    dgAcabamentos.Rows.Add();
                    dgAcabamentos.Rows[dgAcabamentos.Rows.Count - 1].Cells[0].Value = grupo;
                    dgAcabamentos.Rows[dgAcabamentos.Rows.Count - 1].Cells[3].Value = true;
                    dgAcabamentos.Rows[dgAcabamentos.Rows.Count - 1].Cells[0].Tag = dtacabamentos[i]["sigla_grupo"].ToString();
                    // This cor_cad comes from the first row of the group in idordem order, not
                    // from the colour chosen below.
                    dgAcabamentos.Rows[dgAcabamentos.Rows.Count - 1].Tag = dtacabamentos[i]["cor_cad"].ToString();
                    DataGridViewComboBoxCell Wcombo = (DataGridViewComboBoxCell)dgAcabamentos.Rows[dgAcabamentos.Rows.Count - 1].Cells[1];
                    Wcombo.Items.Clear();
                    string nomes = "gen_rel_grp_acab_cor.nome_grupo ='" + grupo + "' and nome_eqpto ='" + Equipamento + "'";
                    dtFiltrado.RowFilter = nomes;
                    dtFiltrado.Sort = "nome_cor";
                    bool Achou = false;
                    string Achousigla = "";
                    string Achounome = "";
                    // Lists the group's colours sorted by name and skips empty names. The default
                    // is the colour whose name equals cor_padrao; if several match, the last one
                    // in name order wins.
                    for (int k = 0; k < dtFiltrado.Count; k++)
                    {
                        if (dtFiltrado[k]["nome_cor"].ToString() != "")
                        {
                            Wcombo.Items.Add(dtFiltrado[k]["nome_cor"].ToString());
                        }
                        if (dtFiltrado[k]["nome_cor"].ToString() == dtFiltrado[k]["cor_padrao"].ToString())
                        {
                            Achousigla = dtFiltrado[k]["sigla"].ToString();
                            Achounome = dtFiltrado[k]["nome_cor"].ToString();
                            Achou = true;
                        }
                    }
                    // Without a cor_padrao match, the first colour by name is chosen, even when
                    // that row's nome_cor is empty.
                    if (dtFiltrado.Count > 0)
                    {
                        if (Achou)
                        {
                            dgAcabamentos.Rows[dgAcabamentos.Rows.Count - 1].Cells[1].Value = Achounome;
                            dgAcabamentos.Rows[dgAcabamentos.Rows.Count - 1].Cells[2].Value = Achousigla;
                        }
                        else
                        {
                            dgAcabamentos.Rows[dgAcabamentos.Rows.Count - 1].Cells[1].Value = dtFiltrado[0]["nome_cor"].ToString();
                            dgAcabamentos.Rows[dgAcabamentos.Rows.Count - 1].Cells[2].Value = dtFiltrado[0]["sigla"].ToString();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For each '|' entry "produto¨value", adds a summary row with the code, its description,
        /// the value if present, and column 3 checked. Codes not found in the view are skipped. The
        /// view keeps the last product filter afterwards.
        /// </summary>
        public void RetornaAcessorios(string Acessorios, DataView dt, DataGridView dgresumo)
        {
            char[] splitter = new char[] { '|' };
            char[] acessorio = new char[] { '¨' };
            foreach (string Acess in Acessorios.Split(splitter))
            {
                string[] dados = Acess.Split(acessorio);
                string texto = "produto = '" + dados[0] + "'";
                dt.RowFilter = texto;
                if (dt.Count > 0)
                {
                    dgresumo.Rows.Add();
                    dgresumo.Rows[dgresumo.Rows.Count - 1].Cells[0].Value = dados[0];
                    dgresumo.Rows[dgresumo.Rows.Count - 1].Cells[1].Value = dt[0]["descricao"].ToString();
                    // An entry with no '¨' still gets a row, with column 2 left empty.
                    if (dados.Length > 1)
                    {
                        dgresumo.Rows[dgresumo.Rows.Count - 1].Cells[2].Value = dados[1];
                    }
                    dgresumo.Rows[dgresumo.Rows.Count - 1].Cells[3].Value = true;
                }
            }
        }

        /// <summary>
        /// Stores the object in the static field picked by the key ("Conexão", "Documento",
        /// "Formulario" or "Dock"); any other key is ignored. The return value is null in every
        /// case.
        /// </summary>
        public static string SetaNome(string strParam, object strNome)
        {
            switch (strParam)
            {
                case "Conexão":
                    ConnExp = strNome.ToString();
                    break;

                case "Documento":
                    DocDwg = strNome;
                    break;

                case "Formulario":
                    FrmFormulario = strNome;
                    break;

                case "Dock":
                    FrmDock = strNome;
                    break;
            }
            return null;
        }

        /// <summary>
        /// Only "Conexão" is recognised; every other key returns null.
        /// </summary>
        public static string BuscaNome(string strParam)
        {
            string strReturn = null;
            if (strParam == "Conexão")
            {
                strReturn = ConnExp;
            }
            return strReturn;
        }

        /// <summary>
        /// This getter and the two below return whatever SetaNome last stored under "Documento",
        /// "Formulario" and "Dock", or null if nothing was stored yet.
        /// </summary>
        public static object BuscaDesenho()
        {
            object ConnReturn = DocDwg;
            return ConnReturn;
        }

        public static object BuscaFormulario()
        {
            object FrmReturn = FrmFormulario;
            return FrmReturn;
        }

        public static object BuscaDock()
        {
            object DockReturn = FrmDock;
            return DockReturn;
        }
        public static string BuscaVersaoTubula()
        {
            return VersaoTubulacao;
        }

        /// <summary>
        /// Mouse handler that collapses every node of the sending TreeView on a right click.
        /// </summary>
        public static void FecharArvore(object o, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The local cast shadows the static tvGrupos field, which this handler does not
                // read or change.
                TreeView tvGrupos = (TreeView)o;
                tvGrupos.CollapseAll();
            }
        }
        /// <summary>
        /// KeyPress filter that allows only digits and Backspace, and swallows Enter. char.IsDigit
        /// also accepts Unicode decimal digits outside 0–9.
        /// </summary>
        public static void AceitarSomenteNumeros(object o, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
            if (!char.IsDigit(e.KeyChar) && (e.KeyChar != '\b'))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Like AceitarSomenteNumeros, but also lets '.' through. Only single characters are
        /// checked, not how many dots are typed or where they go.
        /// </summary>
        public static void AceitarNumerosPonto(object o, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
            if (((e.KeyChar != '.') && !char.IsDigit(e.KeyChar)) && (e.KeyChar != '\b'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Like AceitarNumerosPonto, but also lets '-' through, again with no check on its position
        /// or count.
        /// </summary>
        public static void AceitarNumerosPontoNegativo(object o, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
            if ((((e.KeyChar != '-') && (e.KeyChar != '.')) && !char.IsDigit(e.KeyChar)) && (e.KeyChar != '\b'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Forwards to VerificarInsercao. A missing drawing is listed in lblista instead of being
        /// reported in a message box.
        /// </summary>
        public static vdInsert InserirDesenho(string Nomecompleto, vdDocument Wdoc, gPoint Wponto, bool wZoom, bool wEscrever, bool wEspelhar, double Wrotacao, bool Wremover, string Camada, vdColor CorCamada, double EscalaX, double EscalaY, double EscalaZ, ListBox lblista)
        {
            return VerificarInsercao(Nomecompleto, Wdoc, Wponto, wZoom, wEscrever, wEspelhar, Wrotacao, Wremover, Camada, CorCamada, EscalaX, EscalaY, EscalaZ, lblista);
        }
        /// <summary>
        /// Forwards with no list, so a missing drawing is reported in a message box unless
        /// wEscrever asks for it to be written into the drawing.
        /// </summary>
        public static vdInsert InserirDesenho(string Nomecompleto, vdDocument Wdoc, gPoint Wponto, bool wZoom, bool wEscrever, bool wEspelhar, double Wrotacao, bool Wremover, string Camada, vdColor CorCamada, double EscalaX, double EscalaY, double EscalaZ)
        {
            return VerificarInsercao(Nomecompleto, Wdoc, Wponto, wZoom, wEscrever, wEspelhar, Wrotacao, Wremover, Camada, CorCamada, EscalaX, EscalaY, EscalaZ, null);
        }
        /// <summary>
        /// Returns the value of the group's first entry in a finish string, or "PAD" when the group
        /// is not present. Example: "AA¨01¨x|BB¨02¨y" with group "BB" becomes "AA¨01¨x|_02¨y", and
        /// the piece after '_' is cut at the first '¨' or '|', giving "02".
        /// </summary>
        public static string RetornarCorAcabamento(string Acabamentos, string GrupoAcabamento)
        {
            // The group is a regex pattern, and the string must hold no '_' of its own, since any
            // underscore would also split it and shift which piece is read.
            string texto = Regex.Replace(Acabamentos, GrupoAcabamento + "¨", "_");
            char[] sep = new char[] { '_' };
            string[] dados = texto.Split(sep);
            if (dados.Length > 1)
            {
                char[] sepcor = new char[] { '¨', '|' };
                string[] corr = dados[1].Split(sepcor);
                return corr[0];
            }
            return "PAD";
        }
        /// <summary>
        /// Returns "value¨tag" for the group, or "value¨" when the entry has no tag, or "PAD". For
        /// "AA¨01¨x|BB¨02¨y": group AA gives "01¨x" and group BB gives "02¨y". For "AA¨01|BB¨02",
        /// group AA gives "01¨".
        /// </summary>
        public static string RetornarCorAcabamento(string Acabamentos, string GrupoAcabamento, bool RetornaCor)
        {
            string texto = Regex.Replace(Acabamentos, GrupoAcabamento + "¨", "_");
            string[] dados = texto.Split(new char[] { '_' });
            char[] sepcor = new char[] { '¨', '|' };
            if (dados.Length > 1)
            {
                string[] corr = dados[1].Split(sepcor);
                // The group's entry is the last one and has only a value (for example "…|BB¨02"),
                // so nothing follows it and "PAD" is returned instead of the value.
                if (corr.Length == 1)
                {
                    return "PAD";
                }
                char[] sepcor2 = new char[] { '¨' };
                string[] corr2 = dados[1].Split(sepcor2);
                // If a '|' comes before the next '¨', the entry ended after its value, so there is
                // no tag to attach.
                if (corr2[0].Contains("|"))
                {
                    return (corr[0] + "¨");
                }
                return (corr[0] + "¨" + corr[1]);
            }
            return "PAD";
        }

        /// <summary>
        /// Loads a .dwg, or failing that a .vdf, as a block named after the last path segment and
        /// inserts it into the active layout. On success it returns the insert. It returns null
        /// when there is no document, when neither file exists, or when an exception is caught and
        /// shown in a message box. With an empty name nothing is loaded, and a new insert that is
        /// not in the document is returned; a null name fails at the split and returns null.
        /// </summary>
        public static vdInsert VerificarInsercao(string Nomecompleto, vdDocument Wdoc, gPoint Wponto, bool wZoom, bool wEscrever, bool wEspelhar, double Wrotacao, bool Wremover, string Camada, vdColor CorCamada, double EscalaX, double EscalaY, double EscalaZ, ListBox lblista)
        {
            if (Wdoc == null)
            {
                return null;
            }
            ConfigIdioma buscaMensagem = new ConfigIdioma();
            vdInsert wIns = new vdInsert();
            Wdoc.BlockColorOper = vdDocument.BlockColorOperEnum.MoveCurrentPaletteColorToUDC;
            try
            {
                // The layer is added to the document by name, but the insert gets a new vdLayer
                // object carrying the same name and pen colour index 6.
                Wdoc.Layers.Add(Camada);
                string[] Vetor = Nomecompleto.Split(new char[] { '\\' });
                // The block is looked up by the file name without folder or extension, so the
                // drawing file must define a block of exactly that name.
                string wbloco = Vetor[Vetor.Length - 1];
                vdLayer wlayer = new vdLayer();
                wlayer.Name = Camada;
                wlayer.PenColor.ColorIndex = 6;
                new vdColor();
                // Color.FromArgb(-1) has every bit set, which is opaque white.
                if (wZoom)
                {
                    Wdoc.ShowUCSAxis = false;
                    new vdPalette();
                    Wdoc.Palette.Background = Color.FromArgb(-1);
                }
                // Removes every model entity before anything is loaded, whether or not the file
                // turns out to exist.
                if (Wremover)
                {
                    Wdoc.Model.Entities.RemoveAll();
                }
                if ((Nomecompleto != null) && (Nomecompleto != ""))
                {
                    string formato;
                    // File.Exists results are carried as "True"/"False" strings, and .dwg takes
                    // precedence over .vdf when both exist.
                    string tem = File.Exists(Nomecompleto + ".dwg").ToString();
                    if (tem == "False")
                    {
                        formato = File.Exists(Nomecompleto + ".vdf").ToString();
                        tem = formato;
                        formato = Nomecompleto + ".vdf";
                    }
                    else
                    {
                        formato = Nomecompleto + ".dwg";
                    }
                    if (tem == "True")
                    {
                        Wdoc.Blocks.AddFromFile(formato, true);
                        wIns.SetUnRegisterDocument(Wdoc);
                        wIns.setDocumentDefaults();
                        wIns.Block = Wdoc.Blocks.FindName(wbloco);
                        wIns.CreateDefaultAttributes();
                        wIns.InsertionPoint = Wponto;
                        wIns.Rotation = Wrotacao;
                        wIns.Layer = wlayer;
                        wIns.Xscale = EscalaX;
                        wIns.Yscale = EscalaY;
                        wIns.Zscale = EscalaZ;
                        wIns.PenColor = CorCamada;
                        Wdoc.ActiveLayOut.Entities.AddItem(wIns);
                        // Mirroring flips the X scale after the insert has been added, so EscalaX
                        // ends up negative.
                        if (wEspelhar)
                        {
                            wIns.Xscale = -EscalaX;
                        }
                        wIns.Invalidate();
                        // Without wZoom, the view is zoomed only when the insert's width is larger
                        // than the current view size, fitting it in a window and then scaling the
                        // view by 0.95.
                        if (!wZoom)
                        {
                            gPoint ptLowerRight = new gPoint();
                            gPoint ptUpperLeft = new gPoint();
                            new gPoint();
                            ptLowerRight = wIns.BoundingBox.LowerRight;
                            ptUpperLeft = wIns.BoundingBox.UpperLeft;
                            double wcompv = Math.Abs((double)(ptUpperLeft.x - ptLowerRight.x));
                            double waltv = Math.Abs((double)(ptUpperLeft.y - ptLowerRight.y));
                            gPoint gcenter = Wdoc.ViewCenter;
                            double wviewsize = Wdoc.ActiveLayOut.ViewSize;
                            if (wviewsize < wcompv)
                            {
                                Wdoc.CommandAction.Zoom("W", ptLowerRight, ptUpperLeft);
                                Wdoc.CommandAction.Zoom("S", 0.95, null);
                            }
                            string ws = Wdoc.ViewSize.ToString();
                            ws = Wdoc.ActiveLayOut.ViewSize.ToString();
                        }
                    }
                    else
                    {
                        // With wEscrever, a colour 6 text naming the missing path is placed in the
                        // drawing, and with Wremover the drawing is erased first.
                        if (wEscrever)
                        {
                            if (Wremover)
                            {
                                Wdoc.CommandAction.CmdErase("ALL");
                                Wdoc.Palette.Background = Color.FromArgb(-1);
                            }
                            vdText wTexto = new vdText();
                            wTexto.SetUnRegisterDocument(Wdoc);
                            wTexto.setDocumentDefaults();
                            wTexto.PenColor.ColorIndex = 6;
                            wTexto.TextString = buscaMensagem.RetornaMensagem("DrawingNotfound") + "\n" + Nomecompleto + "\nCom as extensões .vdf ou .DWG";
                            wTexto.InsertionPoint = new gPoint(40.0 - wTexto.BoundingBox.Width, 2.0);
                            Wdoc.ActiveLayOut.Entities.AddItem(wTexto);
                            if (wZoom)
                            {
                                Wdoc.CommandAction.Zoom("E", 0, 0);
                                Wdoc.CommandAction.Zoom("S", 0.95, 0);
                            }
                        }
                        else if (lblista == null)
                        {
                            MessageBox.Show(buscaMensagem.RetornaMensagem("DrawingNotfound") + "\n" + Nomecompleto + "\nCom as extensões .vdf ou .DWG");
                        }
                        else if (lblista.FindString(Nomecompleto) == -1)
                        {
                            // ListBox.FindString matches from the start of an item and ignores
                            // case, so a path that prefixes an item already listed is not added
                            // again.
                            lblista.Items.Add(Nomecompleto);
                        }
                        // Every missing-file path returns null, including the one that wrote the
                        // message into the drawing.
                        return null;
                    }
                    // With wZoom, the view zooms to extents and then scales by 0.95 after a
                    // successful insert.
                    if (wZoom)
                    {
                        Wdoc.CommandAction.Zoom("E", 0, 0);
                        Wdoc.CommandAction.Zoom("S", 0.95, 0);
                    }
                }
            }
            catch (Exception erro)
            {
                // Any exception during loading or insertion is shown in full in a message box, and
                // the method returns null.
                MessageBox.Show(erro.ToString());
                return null;
            }
            return wIns;
        }
        /// <summary>
        /// Hides the UCS axis and sets an opaque white background; a null document is ignored.
        /// </summary>
        public static void IniciarCad(vdDocument Wdoc)
        {
            if (Wdoc != null)
            {
                Wdoc.ShowUCSAxis = false;
                new vdPalette();
                Wdoc.Palette.Background = Color.FromArgb(-1);
            }
        }
        /// <summary>
        /// Adds a colour 6 text on a new layer object with the given name. Extended data is
        /// attached before the text enters the document, followed by the VersaoGondolas, timestamp
        /// and user values. Rotation and height are set after the text is added. The alignment
        /// point equals the insertion point, and Update is called after the justification is set.
        /// </summary>
        public static vdText InserirTexto(vdDocument doc, string Texto, gPoint pontoTexto, string Camada, double Angulo, double Altura, string[] DadosExtendidos, VdConstHorJust JustificarHorizontal, VdConstVerJust JustificarVertical)
        {
            vdLayer player = new vdLayer();
            player.Name = Camada;
            vdText pTexto = new vdText();
            pTexto.SetUnRegisterDocument(doc);
            pTexto.setDocumentDefaults();
            pTexto.PenColor.ColorIndex = 6;
            pTexto.TextString = Texto;
            pTexto.Layer = player;
            pTexto.InsertionPoint = pontoTexto;
            if (DadosExtendidos != null)
            {
                InserirDadosGerais(pTexto, DadosExtendidos, false, 0, 0, 0, VersaoGondolas);
            }
            doc.ActiveLayOut.Entities.AddItem(pTexto);
            pTexto.Rotation = Angulo;
            pTexto.Height = Altura;
            pTexto.Invalidate();
            pTexto.HorJustify = JustificarHorizontal;
            pTexto.VerJustify = JustificarVertical;
            pTexto.AlignmentPoint = pontoTexto;
            pTexto.Update();
            return pTexto;
        }
        /// <summary>
        /// Copies every point into the polyline's vertex list, sets pen width and colour index,
        /// attaches extended data when given, and adds the polyline to the active layout.
        /// </summary>
        public static vdPolyline GerarPolyline(vdDocument doc, gPoints Pontos, string Camada, short wcor, double wEspessura, string[] DadosExtendidos)
        {
            vdPolyline pPolyline = new vdPolyline();
            vdLayer player = new vdLayer();
            player.Name = Camada;
            new Vertex();
            pPolyline.SetUnRegisterDocument(doc);
            pPolyline.setDocumentDefaults();
            for (int i = 0; i < Pontos.Count; i++)
            {
                pPolyline.VertexList.Add(Pontos[i]);
            }
            pPolyline.PenWidth = wEspessura;
            pPolyline.PenColor.ColorIndex = wcor;
            pPolyline.Layer = player;
            if (DadosExtendidos != null)
            {
                InserirDadosGerais(pPolyline, DadosExtendidos, false, 0, 0, 0, VersaoGondolas);
            }
            pPolyline.Invalidate();
            doc.ActiveLayOut.Entities.AddItem(pPolyline);
            return pPolyline;
        }
        /// <summary>
        /// Takes only the first four points, so fewer than four throws and any extra points are
        /// ignored.
        /// </summary>
        public static vd3DFace Gerar3Dface(vdDocument doc, gPoints Pontos, string Camada, short wcor, string[] DadosExtendidos)
        {
            vd3DFace p3dface = new vd3DFace();
            new Vertex();
            p3dface.SetUnRegisterDocument(doc);
            p3dface.setDocumentDefaults();
            p3dface.VertexList[0] = Pontos[0];
            p3dface.VertexList[1] = Pontos[1];
            p3dface.VertexList[2] = Pontos[2];
            p3dface.VertexList[3] = Pontos[3];
            p3dface.PenColor.ColorIndex = wcor;
            vdLayer player = new vdLayer();
            player.Name = Camada;
            p3dface.Layer = player;
            p3dface.Invalidate();
            doc.ActiveLayOut.Entities.AddItem(p3dface);
            return p3dface;
        }
        /// <summary>
        /// Same as the full overload with InserirnoDoc true, so the face is added to the active
        /// layout.
        /// </summary>
        public static vd3DFace Gerar3Dface(vdDocument doc, gPoints Pontos, string Camada, short wcor, string[] DadosExtendidos, int Visibilidade)
        {
            return Gerar3Dface(doc, Pontos, Camada, wcor, DadosExtendidos, Visibilidade, true);
        }
        public static vd3DFace Gerar3Dface(vdDocument doc, gPoints Pontos, string Camada, short wcor, string[] DadosExtendidos, int Visibilidade, bool InserirnoDoc)
        {
            vd3DFace p3dface = new vd3DFace();
            new Vertex();
            p3dface.SetUnRegisterDocument(doc);
            p3dface.setDocumentDefaults();
            p3dface.VertexList[0] = Pontos[0];
            p3dface.VertexList[1] = Pontos[1];
            p3dface.VertexList[2] = Pontos[2];
            p3dface.VertexList[3] = Pontos[3];
            p3dface.PenColor.ColorIndex = wcor;
            p3dface.EdgeVisibility = Visibilidade;
            vdLayer player = new vdLayer();
            player.Name = Camada;
            p3dface.Layer = player;
            // With InserirnoDoc false the face is built but not added to the layout, which lets
            // RetornaBlocoFace place it inside a block.
            if (InserirnoDoc)
            {
                p3dface.Invalidate();
                doc.ActiveLayOut.Entities.AddItem(p3dface);
            }
            return p3dface;
        }

        /// <summary>
        /// Builds a block of 3D faces for a panel of the given height and thickness running from
        /// Ponto1 to Ponto2, with a rectangular opening that starts AfastamentoInicio along it at
        /// AlturaSolo above the base, sized comprimentoRasgo by AlturaRasgo. The block is inserted
        /// at Ponto1, turned to the Ponto1→Ponto2 direction. The method returns null rather than
        /// the insert.
        /// </summary>
        public static vdInsert BlocoFurado(vdDocument doc, gPoint Ponto1, gPoint Ponto2, double Altura, double Espessura, double AfastamentoInicio, double AlturaSolo, double AlturaRasgo, double comprimentoRasgo)
        {
            gPoint p1 = new gPoint();
            gPoint p2 = new gPoint();
            gPoint p3 = new gPoint();
            gPoint p4 = new gPoint();
            gPoint p5 = new gPoint();
            gPoint p6 = new gPoint();
            gPoint p7 = new gPoint();
            gPoint p8 = new gPoint();
            double FrontAnt = 0.0;
            double angUser = Ponto1.GetAngle(Ponto2);
            // The block is drawn along +x (FrontAnt 0), and its thickness is offset toward -y
            // (RightAnt = -π/2).
            double RightAnt = FrontAnt - 1.5707963267948966;
            // Only the horizontal distance sets the panel length; any height difference between
            // the two points plays no part.
            double ComprimentoFurado = Ponto1.Distance2D(Ponto2);
            vdBlock wBloco = new vdBlock();
            wBloco.SetUnRegisterDocument(doc);
            wBloco.setDocumentDefaults();
            // The name encodes every dimension, so identical parameters always produce the same
            // block name.
            wBloco.Name = "wbcbl_" + ComprimentoFurado.ToString() + "_" + Altura.ToString() + "_" + Espessura.ToString() + "_" + AfastamentoInicio.ToString() + "_" + AlturaSolo.ToString() + "_" + AlturaRasgo.ToString() + "_" + comprimentoRasgo.ToString();
            // p1 is the default gPoint used as origin; p2 is the far base corner, and p3 and p4
            // are the top corners. p5 and p6 are the opening's bottom corners, and p7 and p8 its
            // top corners.
            wBloco.Origin = p1;
            p2.x = ComprimentoFurado;
            p4.x = p1.x;
            p4.y = p1.y;
            p4.z = p1.z + Altura;
            p3.x = p2.x;
            p3.y = p2.y;
            p3.z = p2.z + Altura;
            p5 = p1.Polar(FrontAnt, AfastamentoInicio);
            p5.z = p1.z + AlturaSolo;
            p6 = p5.Polar(FrontAnt, comprimentoRasgo);
            p7.x = p5.x;
            p7.y = p5.y;
            p7.z = p5.z + AlturaRasgo;
            p8 = p7.Polar(FrontAnt, comprimentoRasgo);
            gPoints wgp = new gPoints();
            bool metadeTraz = false;
            bool metadeFrente = false;
            // The wall around the opening is split into up to four quadrilaterals (before, below,
            // after and above the opening), each joining a panel edge to an opening edge. Each is
            // drawn as a front face and a back face, plus edge faces across the thickness.
            // Example: length 100, height 50, start 20, sill 10, opening 30 by 20 puts the opening
            // at x 20–50 and z 10–30, and all four pieces are built.
            if (AfastamentoInicio > 0.0)
            {
                metadeTraz = true;
                wBloco = RetornaBlocoFace(p1, p4, p7, p5, wBloco, doc, 10);
                wBloco = RetornaBlocoFace(p1.Polar(RightAnt, Espessura), p4.Polar(RightAnt, Espessura), p7.Polar(RightAnt, Espessura), p5.Polar(RightAnt, Espessura), wBloco, doc, 10);
                wBloco = RetornaBlocoFace(p1, p1.Polar(RightAnt, Espessura), p4.Polar(RightAnt, Espessura), p4, wBloco, doc, 0);
                wBloco = RetornaBlocoFace(p5, p5.Polar(RightAnt, Espessura), p7.Polar(RightAnt, Espessura), p7, wBloco, doc, 0);
            }
            // The piece below the opening is built only when the opening does not start at the
            // base.
            if (AlturaSolo > 0.0)
            {
                wBloco = RetornaBlocoFace(p1, p2, p6, p5, wBloco, doc, 10);
                wBloco = RetornaBlocoFace(p1.Polar(RightAnt, Espessura), p2.Polar(RightAnt, Espessura), p6.Polar(RightAnt, Espessura), p5.Polar(RightAnt, Espessura), wBloco, doc, 10);
                wBloco = RetornaBlocoFace(p1, p1.Polar(RightAnt, Espessura), p2.Polar(RightAnt, Espessura), p2, wBloco, doc, 0);
                wBloco = RetornaBlocoFace(p5, p5.Polar(RightAnt, Espessura), p6.Polar(RightAnt, Espessura), p6, wBloco, doc, 0);
            }
            // The piece after the opening exists only when the opening ends short of the panel
            // length.
            if ((AfastamentoInicio + comprimentoRasgo) < ComprimentoFurado)
            {
                metadeFrente = true;
                wBloco = RetornaBlocoFace(p2, p3, p8, p6, wBloco, doc, 10);
                wBloco = RetornaBlocoFace(p2.Polar(RightAnt, Espessura), p3.Polar(RightAnt, Espessura), p8.Polar(RightAnt, Espessura), p6.Polar(RightAnt, Espessura), wBloco, doc, 10);
                wBloco = RetornaBlocoFace(p2, p2.Polar(RightAnt, Espessura), p3.Polar(RightAnt, Espessura), p3, wBloco, doc, 0);
                wBloco = RetornaBlocoFace(p6, p6.Polar(RightAnt, Espessura), p8.Polar(RightAnt, Espessura), p8, wBloco, doc, 0);
            }
            // The piece above the opening exists only when the opening's top is below the panel
            // height.
            if ((AlturaSolo + AlturaRasgo) < Altura)
            {
                wBloco = RetornaBlocoFace(p4, p3, p8, p7, wBloco, doc, 10);
                wBloco = RetornaBlocoFace(p4.Polar(RightAnt, Espessura), p3.Polar(RightAnt, Espessura), p8.Polar(RightAnt, Espessura), p7.Polar(RightAnt, Espessura), wBloco, doc, 10);
                wBloco = RetornaBlocoFace(p3, p3.Polar(RightAnt, Espessura), p4.Polar(RightAnt, Espessura), p4, wBloco, doc, 0);
                wBloco = RetornaBlocoFace(p8, p8.Polar(RightAnt, Espessura), p7.Polar(RightAnt, Espessura), p7, wBloco, doc, 0);
                // When a side piece is missing, the top piece closes that side of the opening with
                // an extra edge face.
                if (!metadeFrente)
                {
                    wBloco = RetornaBlocoFace(p8, p8.Polar(RightAnt, Espessura), p3.Polar(RightAnt, Espessura), p3, wBloco, doc, 0);
                }
                if (!metadeTraz)
                {
                    wBloco = RetornaBlocoFace(p7, p7.Polar(RightAnt, Espessura), p4.Polar(RightAnt, Espessura), p4, wBloco, doc, 0);
                }
            }
            // The block is added to the document's block table before CmdInsert is called with its
            // name.
            doc.Blocks.AddItem(wBloco);
            doc.CommandAction.CmdInsert(wBloco.Name.ToString(), Ponto1, 1.0, 1.0, angUser);
            doc.Redraw(true);
            return null;
        }

        /// <summary>
        /// Wraps four points into a face that is not added to the document (InserirnoDoc false), on
        /// layer "zalrinex_teste" with colour 6 and the given edge visibility, and appends it to
        /// the block's entities.
        /// </summary>
        private static vdBlock RetornaBlocoFace(gPoint p1, gPoint p2, gPoint p3, gPoint p4, vdBlock bloco, vdDocument doc, int Visibilidade)
        {
            gPoints wgp = new gPoints();
            wgp.Add(p1);
            wgp.Add(p2);
            wgp.Add(p3);
            wgp.Add(p4);
            vd3DFace p3dface = Gerar3Dface(doc, wgp, "zalrinex_teste", 6, new string[0], Visibilidade, false);
            bloco.Entities.AddItem(p3dface);
            return bloco;
        }
        /// <summary>
        /// Adds a colour 4 line on a new layer object with the given name, attaching extended data
        /// first when it is given.
        /// </summary>
        public static vdLine InserirLinha(vdDocument doc, gPoint PontoInicial, gPoint PontoFinal, string Camada, string[] DadosExtendidos)
        {
            vdLayer player = new vdLayer();
            player.Name = Camada;
            vdLine line = new vdLine();
            line.SetUnRegisterDocument(doc);
            line.setDocumentDefaults();
            line.PenColor.ColorIndex = 4;
            line.StartPoint = PontoInicial;
            line.EndPoint = PontoFinal;
            line.Layer = player;
            if (DadosExtendidos != null)
            {
                InserirDadosGerais(line, DadosExtendidos, false, 0, 0, 0, VersaoGondolas);
            }
            doc.ActiveLayOut.Entities.AddItem(line);
            line.Invalidate();
            return line;
        }

        /// <summary>
        /// Convenience overload that draws with colour index 4.
        /// </summary>
        public static vdPolyline InserirPolilinha(vdDocument doc, gPoints vertices, string Camada, string[] DadosExtendidos)
        {
            vdColor wcor = new vdColor();
            wcor.ColorIndex = 4;
            return InserirPolilinha(doc, vertices, Camada, DadosExtendidos, wcor);
        }

        /// <summary>
        /// Adds a polyline with the given colour. Extended data is attached before the polyline
        /// enters the active layout.
        /// </summary>
        public static vdPolyline InserirPolilinha(vdDocument doc, gPoints vertices, string Camada, string[] DadosExtendidos, vdColor Wcor)
        {
            vdLayer player = new vdLayer();
            player.Name = Camada;
            vdPolyline pol = new vdPolyline();
            pol.SetUnRegisterDocument(doc);
            pol.setDocumentDefaults();
            pol.PenColor = Wcor;
            for (int i = 0; i < vertices.Count; i++)
            {
                // Only x and y are copied into each vertex, so the polyline lies at z 0 whatever
                // the input heights.
                Vertex p = new Vertex();
                p.x = vertices[i].x;
                p.y = vertices[i].y;
                pol.AppendVertex(p);
            }
            pol.Layer = player;
            if (DadosExtendidos != null)
            {
                InserirDadosGerais(pol, DadosExtendidos, false, 0, 0, 0, VersaoGondolas);
            }
            doc.ActiveLayOut.Entities.AddItem(pol);
            pol.Invalidate();
            return pol;
        }
        /// <summary>
        /// Adds a colour 4 circle with the given centre and radius, attaching extended data first
        /// when given.
        /// </summary>
        public static vdCircle InserirCirculo(vdDocument doc, gPoint PontoCentro, double Raio, string Camada, string[] DadosExtendidos)
        {
            vdLayer player = new vdLayer();
            player.Name = Camada;
            vdCircle circle = new vdCircle();
            circle.SetUnRegisterDocument(doc);
            circle.setDocumentDefaults();
            circle.PenColor.ColorIndex = 4;
            circle.Center = PontoCentro;
            circle.Radius = Raio;
            circle.Layer = player;
            if (DadosExtendidos != null)
            {
                InserirDadosGerais(circle, DadosExtendidos, false, 0, 0, 0, VersaoGondolas);
            }
            doc.ActiveLayOut.Entities.AddItem(circle);
            circle.Invalidate();
            return circle;
        }

        /// <summary>
        /// Sets every attribute whose tag equals ValorTag, ignoring case, not only the first one.
        /// </summary>
        public static void PreencherAtributos(vdAttribs atributos, string ValorTag, string TextoIncluir)
        {
            foreach (vdAttrib atributo in atributos)
            {
                if (atributo.TagString.ToLower() == ValorTag.ToLower())
                {
                    atributo.ValueString = TextoIncluir;
                }
            }
        }
        /// <summary>
        /// Asks for a base point, a direction point and, if PedirFrente, a second direction point.
        /// It returns "point|frontAngle|rightAngle" and stores the base point in PontoInsercao. It
        /// returns "N" when the first pick is cancelled. The snap angle is restored at the end, but
        /// OrthoMode is left on.
        /// </summary>
        public static string BuscarInsercao(vdDocument doc, double Comprimento, bool PedirFrente)
        {
            ConfigIdioma buscaMensagem = new ConfigIdioma();
            double anguloOrigem = doc.SnapAngle;
            doc.Prompt("\n" + buscaMensagem.RetornaMensagem("INDPONTO") + " : ");
            doc.OrthoMode = true;
            gPoint pontoInicial;
            doc.ActionUtility.getUserPoint(out pontoInicial);
            if (pontoInicial == null)
            {
                return "N";
            }
            doc.Prompt("\n" + buscaMensagem.RetornaMensagem("dirlength") + " : ");
            gPoint PontoFrente;
            double anguloFrente;
            // A cancelled direction pick falls back to the base point itself, which gives a front
            // angle of 0.
            doc.ActionUtility.getUserRefPoint(pontoInicial, out PontoFrente);
            if (PontoFrente == null)
            {
                PontoFrente = pontoInicial;
            }
            // Equality holds at least when the fallback above put the same point object in place.
            if (pontoInicial == PontoFrente)
            {
                anguloFrente = 0.0;
            }
            else
            {
                anguloFrente = Globals.GetAngle(pontoInicial, PontoFrente);
            }
            // Snapping is turned to the front direction so the optional second pick is taken
            // square to it.
            doc.SnapAngle = anguloFrente;
            doc.OrthoMode = true;
            gPoint PontodireitaAgora;
            if (PedirFrente)
            {
                doc.Prompt("\n" + buscaMensagem.RetornaMensagem("dirFront") + " : ");
                doc.ActionUtility.getUserRefPoint(pontoInicial, out PontodireitaAgora);
            }
            else
            {
                PontodireitaAgora = null;
            }
            if (PontodireitaAgora == null)
            {
                PontodireitaAgora = pontoInicial;
            }
            double anguloDireita;
            // A second direction that is missing, or that points the same way as the front, falls
            // back to -π/2.
            if ((pontoInicial == PontodireitaAgora) || (pontoInicial.GetAngle(PontoFrente) == pontoInicial.GetAngle(PontodireitaAgora)))
            {
                anguloDireita = -1.5707963267948966;
            }
            else if (pontoInicial.GetAngle(PontoFrente) == ((3.1415926535897931 + pontoInicial.GetAngle(PontodireitaAgora)) % 6.2831853071795862))
            {
                anguloDireita = -1.5707963267948966;
            }
            else
            {
                anguloDireita = Globals.GetAngle(pontoInicial, PontodireitaAgora);
            }
            // Without PedirFrente, the right angle is always the front angle minus π/2. Example:
            // base (0,0) and direction (10,0) give front 0 and right -1.5708.
            if (!PedirFrente)
            {
                anguloDireita = anguloFrente - 1.5707963267948966;
            }
            doc.SnapAngle = anguloOrigem;
            PontoInsercao = pontoInicial;
            return (pontoInicial.ToString() + "|" + anguloFrente.ToString() + "|" + anguloDireita.ToString());
        }

        /// <summary>
        /// Inserts ItemIncluir into the insert named by the handle in the second '|' field of the
        /// grid Tag. It goes just before the last four XProperties, so the finish slot at Count-4
        /// and the three trailing values stay at the end in their order. All properties are copied
        /// out first, because they are cleared and re-added under the name "ZALRINEX".
        /// </summary>
        public void IncluirItemEdicao(PropertyGridEx pgdados, string ItemIncluir)
        {
            // The handle is read from the second '|' field of the grid Tag; a Tag with fewer
            // fields throws.
            char[] Splitter = new char[] { '|' };
            string[] campos = pgdados.Tag.ToString().Split(Splitter);
            vdInsert win = new vdInsert();
            vdDocument doc = DesenhoAtivo;
            // If the handle is not found, win stays a new insert that belongs to no document, so
            // the edits below reach no drawing.
            vdObject ptObj = doc.FindFromHandle(new vdHandle(campos[1]), typeof(vdPrimary));
            if (ptObj != null)
            {
                vdPrimary ent = ptObj as vdPrimary;
                win = (vdInsert)ent;
            }
            ArrayList atributos = new ArrayList();
            for (int i = 0; i < win.XProperties.Count; i++)
            {
                atributos.Add(win.XProperties[i].PropValue.ToString());
            }
            // At least four properties are needed; with fewer, the Count-4 reads below throw after
            // the properties have already been removed. Example: [a,b,c,d,e,f] with X becomes
            // [a,b,X,c,d,e,f].
            win.XProperties.RemoveAll();
            for (int k = 0; k < (atributos.Count - 4); k++)
            {
                win.XProperties.Add("ZALRINEX").PropValue = atributos[k].ToString();
            }
            win.XProperties.Add("ZALRINEX").PropValue = ItemIncluir;
            win.XProperties.Add("ZALRINEX").PropValue = atributos[atributos.Count - 4].ToString();
            win.XProperties.Add("ZALRINEX").PropValue = atributos[atributos.Count - 3].ToString();
            win.XProperties.Add("ZALRINEX").PropValue = atributos[atributos.Count - 2].ToString();
            win.XProperties.Add("ZALRINEX").PropValue = atributos[atributos.Count - 1].ToString();
        }
        /// <summary>
        /// Returns true unless the right angle minus the front angle, rounded to two decimals, is
        /// π/2 or -3π/2. Example: right -π/2 becomes 3π/2; with front π the difference is π/2, so
        /// the result is false, while with front 0 it is 3π/2 and the result is true.
        /// </summary>
        public static bool RetornarSentidoAngulo(double Ang_dir, double Ang_fre)
        {
            double anguloF;
            bool diagonal = false;
            // A single step of 2π brings the right angle into range, so angles beyond ±4π stay
            // outside [0, 2π]. The front angle is not normalised.
            if (Ang_dir > 6.283185307179586)
            {
                Ang_dir -= 6.283185307179586;
            }
            if (Ang_dir < 0.0)
            {
                Ang_dir += 6.283185307179586;
            }
            anguloF = Ang_dir - Ang_fre;
            // Both sides are formatted with the current culture's "N" format (two decimals), so
            // they compare equal in any culture.
            string texto = string.Format("{0:N}", anguloF);
            string texto2 = string.Format("{0:N}", -4.71238898038469);
            string texto3 = string.Format("{0:N}", (double)1.5707963267948966);
            if ((texto != texto2) && (texto != texto3))
            {
                diagonal = true;
            }
            return diagonal;
        }
        /// <summary>
        /// Starts a hidden Excel instance and creates a workbook, makes Excel visible, and writes
        /// every grid cell from Colunacomeca onward. Each cell goes to the sheet column of the same
        /// index, so the columns before Colunacomeca stay empty.
        /// </summary>
        public void GerarDataGridViewExcell(DataGridView dg, string extensao, int Colunacomeca)
        {
            char[] sepss = new char[] { '.' };
            vdDocument doc = DesenhoAtivo;
            Microsoft.Office.Interop.Excel.ApplicationClass excel = null;
            Microsoft.Office.Interop.Excel.Worksheet worksheet = null;
            excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
            excel.Visible = false;
            object misValue = Missing.Value;
            // The base name is cut at the first '.' in the full path, so a dot in a folder name
            // cuts it short.
            string[] arqs = doc.FileName.Split(sepss);
            if (File.Exists(arqs[0] + "_" + extensao + ".xls"))
            {
                File.Delete(arqs[0] + "_" + extensao + ".xls");
            }
            string ffs = arqs[0] + "_" + extensao + ".xls";
            Microsoft.Office.Interop.Excel.Workbook workbook = excel.Workbooks.Add(misValue);
            worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.ActiveSheet;
            excel.Visible = true;
            for (int i = 0; i < dg.RowCount; i++)
            {
                string texto = "";
                for (int k = Colunacomeca; k < dg.ColumnCount; k++)
                {
                    // A null cell Value throws NullReferenceException, which stops the export
                    // partway through.
                    worksheet.Cells[i + 1, k + 1] = dg.Rows[i].Cells[k].Value.ToString();
                    texto = texto + ";" + dg.Rows[i].Cells[k].Value.ToString();
                }
            }
        }

        /// <summary>
        /// Returns the '|' fields of the last non-deleted MText on layer "zalrinex_dados_projeto" in the
        /// "Config" layout. If there is no document, or the "Config" layout is missing, it returns
        /// { "SEMDOC" }, and in the second case a message is shown. If the layout exists but holds
        /// no such text, the result is a single empty field.
        /// </summary>
        public static string[] RetornaDadosprojeto(vdDocument doc)
        {
            ConfigIdioma buscaMensagem = new ConfigIdioma();
            string[] r = new string[] { "SEMDOC" };
            if (doc == null)
            {
                return r;
            }
            vdLayout wLayout = new vdLayout();
            wLayout = doc.LayOuts.FindName("Config");
            string dados = "";
            char[] Splitter = new char[] { '|' };
            if (wLayout != null)
            {
                vdMText m1 = new vdMText();
                for (int i = 0; i < wLayout.Entities.Count; i++)
                {
                    // The loop keeps going after a match, so the last matching MText in entity
                    // order wins.
                    if ((!wLayout.Entities[i].Deleted && (((vdBaseObject)wLayout.Entities[i])._TypeName == "vdMText")) && (wLayout.Entities[i].Layer.Name == "zalrinex_dados_projeto"))
                    {
                        m1 = (vdMText)wLayout.Entities[i];
                        dados = m1.TextString;
                    }
                }
                return dados.Split(Splitter);
            }
            MessageBox.Show(buscaMensagem.RetornaMensagem("dontfindconfig"));
            return r;
        }

        /// <summary>
        /// Appends a "zalrinex" property for each DadosExtendidos entry (null becomes ""), then the
        /// three dimensions if asked for, then the version, the current date and time, and
        /// Wusuario. With Dimensoes false, the last DadosExtendidos entry lands at Count-4, the
        /// slot the finish methods read. It returns false on every path, including a null figure.
        /// </summary>
        public static bool InserirDadosGerais(vdFigure fig, string[] DadosExtendidos, bool Dimensoes, int Comprimento, int Altura, int Profundidade, string VersaoEquipamento)
        {
            if (fig == null)
            {
                return false;
            }
            bool Sincronizar = false;
            for (int i = 0; i < DadosExtendidos.Length; i++)
            {
                if (DadosExtendidos[i] == null)
                {
                    fig.XProperties.Add("zalrinex").PropValue = "";
                }
                else
                {
                    fig.XProperties.Add("zalrinex").PropValue = DadosExtendidos[i].ToString();
                }
            }
            if (Dimensoes)
            {
                fig.XProperties.Add("zalrinex").PropValue = Comprimento;
                fig.XProperties.Add("zalrinex").PropValue = Altura;
                fig.XProperties.Add("zalrinex").PropValue = Profundidade;
            }
            fig.XProperties.Add("zalrinex").PropValue = VersaoEquipamento;
            DateTime tempo = DateTime.Now;
            string texto = tempo.ToShortDateString();
            fig.XProperties.Add("zalrinex").PropValue = tempo.ToString();
            fig.XProperties.Add("zalrinex").PropValue = Wusuario;
            return Sincronizar;
        }

        /// <summary>
        /// For a non-empty name, adds the layer and sets its colour index. If a material path is
        /// given, it attaches that image (registering it by path if needed) with a scale matrix. If
        /// transparency is not 255, it switches the layer colour to the palette entry's RGB with
        /// that alpha. The same matrix also goes to Wfig when one is given.
        /// </summary>
        public void SetActiveLayer(string name, short colorIndex, string MaterialPath, double MaterialXScale, double MaterialYScale, bool Fit1Time, byte transparency, vdDocument mDocument, vdFigure Wfig)
        {
            if (name != "")
            {
                vdLayer Wcamada = mDocument.Layers.Add(name);
                Wcamada.PenColor.ColorIndex = colorIndex;
                new vdColor();
                if (MaterialPath != null)
                {
                    // Images are registered with the path as their name, so later calls with the
                    // same path reuse the definition.
                    vdImageDef imgDef = mDocument.Images.FindName(MaterialPath);
                    if (imgDef == null)
                    {
                        imgDef = new vdImageDef();
                        imgDef.Name = MaterialPath;
                        imgDef.FileName = MaterialPath;
                        imgDef.Update();
                        mDocument.Images.AddItem(imgDef);
                    }
                    Wcamada.PenColor.MaterialImage = imgDef;
                    Matrix m = new Matrix();
                    // Fit1Time flips the scale to its reciprocal. For example, a scale of 200
                    // becomes 0.005; a scale of 0 then gives an infinite factor.
                    if (!Fit1Time)
                    {
                        m.ScaleMatrix(MaterialXScale, MaterialYScale, 1.0);
                    }
                    else
                    {
                        m.ScaleMatrix((double)(1.0 / MaterialXScale), (double)(1.0 / MaterialYScale), 1.0);
                    }
                    Wcamada.PenColor.MaterialMatrix = m;
                    if (Wfig != null)
                    {
                        Wfig.PenColor.MaterialMatrix = m;
                    }
                }
                // 255 leaves the colour as it is; any other value changes the layer to an RGBA
                // colour copied from the palette entry.
                if (transparency != 0xff)
                {
                    Wcamada.PenColor.ColorFlag = vdColor.ColorType.ByRGBA;
                    Wcamada.PenColor.FromRGB(mDocument.Palette[colorIndex].Red, mDocument.Palette[colorIndex].Green, mDocument.Palette[colorIndex].Blue);
                    Wcamada.PenColor.AlphaBlending = transparency;
                }
            }
        }
        /// <summary>
        /// Gives the figure a colour index, a material image and a reciprocal scale matrix, then
        /// updates and redraws it. A transparency other than 255 also sets the figure's alpha.
        /// </summary>
        public void SetMaterialFigure(string MaterialPath, double MaterialXScale, double MaterialYScale, byte transparency, vdDocument mDocument, vdFigure Wfig, short colorIndex)
        {
            if (MaterialPath != null)
            {
                vdImageDef imgDef = mDocument.Images.FindName(MaterialPath);
                if (imgDef == null)
                {
                    imgDef = new vdImageDef();
                    imgDef.Name = MaterialPath;
                    imgDef.FileName = MaterialPath;
                    imgDef.Update();
                    mDocument.Images.AddItem(imgDef);
                }
                Matrix m = new Matrix();
                // Always the reciprocal scale. Example: 100 by 50 gives factors 0.01 and 0.02.
                m.ScaleMatrix((double)(1.0 / MaterialXScale), (double)(1.0 / MaterialYScale), 1.0);
                if (Wfig != null)
                {
                    Wfig.PenColor.ColorIndex = colorIndex;
                    Wfig.PenColor.MaterialMatrix = m;
                    Wfig.PenColor.MaterialImage = imgDef;
                    Wfig.Update();
                    Wfig.Invalidate();
                }
            }
            if (transparency != 0xff)
            {
                Wfig.PenColor.AlphaBlending = transparency;
            }
        }
        /// <summary>
        /// Sets a material image and a reciprocal scale matrix, and an alpha when transparency is
        /// not 255, on the palette colour at colorIndex. No change is made to any layer or figure.
        /// </summary>
        public void SetarMaterialCor(string name, short colorIndex, string MaterialPath, double MaterialXScale, double MaterialYScale, byte transparency, vdDocument mDocument)
        {
            vdColor wcor = mDocument.Palette[colorIndex];
            if (MaterialPath != "")
            {
                vdImageDef imgDef = mDocument.Images.FindName(MaterialPath);
                if (imgDef == null)
                {
                    imgDef = new vdImageDef();
                    imgDef.Name = MaterialPath;
                    imgDef.FileName = MaterialPath;
                    imgDef.Update();
                    mDocument.Images.AddItem(imgDef);
                }
                wcor.MaterialImage = imgDef;
                Matrix m = new Matrix();
                m.ScaleMatrix((double)(1.0 / MaterialXScale), (double)(1.0 / MaterialYScale), 1.0);
                wcor.MaterialMatrix = m;
            }
            if (transparency != 0xff)
            {
                wcor.AlphaBlending = transparency;
            }
        }
        /// <summary>
        /// Selects everything into the "temp_filts" set, keeps lines, inserts and faces on the 3D
        /// layers listed, and erases them through the command action before redrawing.
        /// </summary>
        public void Apagar3d()
        {
            vdDocument WDoc = DesenhoAtivo;
            vdSelection pSelection = WDoc.Selections.FindName("temp_filts");
            if (pSelection == null)
            {
                pSelection = WDoc.Selections.Add("temp_filts");
            }
            else
            {
                pSelection.RemoveAll();
            }
            pSelection.Select(RenderSelect.SelectingMode.All, null);
            vdFilterObject pFilter = new vdFilterObject();
            pFilter.Layers.AddItem("mobil_3d");
            pFilter.Layers.AddItem("zalrinex_gond_3d");
            pFilter.Layers.AddItem("zalrinex_gond_3d_estrutura");
            pFilter.Layers.AddItem("mobil_3d");
            pFilter.Types.AddItem("vdLine");
            pFilter.Types.AddItem("vdInsert");
            pFilter.Types.AddItem("vd3Dface");
            pSelection.ApplyFilter(pFilter);
            WDoc.CommandAction.CmdErase(pSelection);
            WDoc.Redraw(true);
        }
        /// <summary>
        /// Treats inserts in the active layout that share block name, insertion point, rotation and
        /// X and Y scale as overlapping. It keeps the first one met and removes the rest from the
        /// layout. A message reports the count before anything is removed.
        /// </summary>
        public static void LocalizarBlocosSobrepostos()
        {
            vdDocument doc = DesenhoAtivo;
            DataSet bdados = new DataSet("Bancoblocos");
            DataTable table = bdados.Tables.Add("blocos");
            DataColumn column = new DataColumn();
            column.DataType = Type.GetType("System.String");
            column.ColumnName = "idbloco";
            column.Caption = "idbloco";
            table.Columns.Add(column);
            DataTable table2 = table;
            DataColumn[] columnArray1 = new DataColumn[] { table.Columns["idLinha"] };
            table2.PrimaryKey = columnArray1;
            column = new DataColumn();
            column.DataType = Type.GetType("System.String");
            column.ColumnName = "handlebloco";
            column.Caption = "handlebloco";
            table.Columns.Add(column);
            vdSelection pSelection = null;
            pSelection = doc.Selections.FindName("blocos");
            if (pSelection == null)
            {
                pSelection = doc.Selections.Add("blocos");
            }
            else
            {
                pSelection.RemoveAll();
            }
            int intquantidade = 0;
            foreach (vdFigure fig in DesenhoAtivo.ActiveLayOut.Entities)
            {
                if (fig._TypeName == "vdInsert")
                {
                    intquantidade++;
                    vdInsert WINS = (vdInsert)fig;
                    // Z scale and layer are not part of the key, so inserts that differ only in
                    // those count as overlapping.
                    string idBloco = WINS.Block.Name + WINS.InsertionPoint.ToString() + WINS.Rotation + WINS.Xscale.ToString() + WINS.Yscale.ToString();
                    table.DefaultView.RowFilter = "idbloco = '" + idBloco + "'";
                    // The DataTable serves as a set of keys already seen; a key is recorded only
                    // the first time it appears.
                    if (table.DefaultView.Count == 0)
                    {
                        table.Rows.Add(new object[0]);
                        table.Rows[table.Rows.Count - 1][0] = idBloco;
                        table.Rows[table.Rows.Count - 1][1] = WINS.Handle.ToStringValue();
                    }
                    else
                    {
                        // Every later insert with a key already seen goes into the "blocos"
                        // selection to be removed.
                        pSelection.AddItem(WINS, true);
                    }
                }
            }
            {
                // The message appears even when nothing was found, and removal follows without
                // asking.
                MessageBox.Show("Localizado[s] " + pSelection.Count.ToString() + " blocos sobrepostos de um total de " + intquantidade.ToString() + "\nSerão apagados para desfazer utilize o comando UNDO");
                if (pSelection.Count > 0)
                {
                    gPoint ptLowerRight = new gPoint();
                    gPoint ptUpperLeft = new gPoint();
                    ptUpperLeft.x = 40000.0;
                    // Each duplicate is removed from the active layout's entity list directly.
                    for (int i = 0; i < pSelection.Count; i++)
                    {
                        DesenhoAtivo.ActiveLayOut.Entities.RemoveItem(pSelection[i]);
                    }
                    DesenhoAtivo.Redraw(true);
                }
            }
        }
        /// <summary>
        /// If the budget-detail process registered for this budget file still has a window, it is
        /// maximised and sent ZALRINEX_ATUALIZAR (when something was selected) or ZALRINEX_CHAMAR. Otherwise
        /// the executable is started with a ciphered argument string. The receiver depends on the
        /// '|' field order of that string.
        /// </summary>
        public void IniciarTelaOrcamentos(bool SelecionouAlguem)
        {
            bool abrir = true;
            BusCriarOrcamento busCriarOrcamento = new BusCriarOrcamento();
            // The budget database path is CaminhoOrcamento + NumeroOrcamento + ".mdb", so both
            // fields must be set first.
            busCriarOrcamento.Caminho = CaminhoOrcamento + NumeroOrcamento + ".mdb";
            // A process id of 0 means none is recorded. A recorded id whose process has ended
            // makes GetProcessById throw ArgumentException.
            int idprocesso = busCriarOrcamento.RetornarProcesso("destino");
            if (idprocesso != 0)
            {
                Process proc = Process.GetProcessById(idprocesso);
                // A window handle of zero means the process has no main window, and a new instance
                // is started instead.
                if (proc.MainWindowHandle.ToString() != "0")
                {
                    abrir = false;
                    Processo.Mostrar(proc, Processo.SW_Modos.SW_MAXIMIZE);
                    if (SelecionouAlguem)
                    {
                        SendMessage(proc.MainWindowHandle, ZALRINEX_ATUALIZAR, IntPtr.Zero, IntPtr.Zero);
                    }
                    else
                    {
                        SendMessage(proc.MainWindowHandle, ZALRINEX_CHAMAR, IntPtr.Zero, IntPtr.Zero);
                    }
                }
            }
            // Runs when no process was recorded or the recorded one had no window.
            if (abrir)
            {
                string caminho = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\WorkBench\ZALRINEXOrcamentoDetalhe\";
                Funcoes funcoes = new Funcoes();
                string Iniciar = "0";
                if (SelecionouAlguem)
                {
                    Iniciar = "1";
                }
                // The budget number is the second-to-last field, and the last field is "1" when
                // something was selected and "0" otherwise.
                string Argumento = "0|" + BLLControleUsuarioAplicacao.BusPermissoes.UsuarioLogin + "|" + BLLControleUsuarioAplicacao.BusPermissoes.UsuarioSenha + "|" + BLLControleUsuarioAplicacao.BusPermissoes.Perfil + "|" + BLLControleUsuarioAplicacao.BusPermissoes.Linguagem + "|frmOrcamentosDetalhes|" + BLLControleUsuarioAplicacao.BusPermissoes.DiretorioAplicacao + "|" + NumeroOrcamento + "|" + Iniciar;
                Process proc = new Process();
                proc.StartInfo.UseShellExecute = true;
                proc.StartInfo.FileName = "ZALRINEXOrcamentoDetalhe.exe";
                proc.StartInfo.Arguments = funcoes.Cifra(Argumento);
                proc.StartInfo.WorkingDirectory = caminho;
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                proc.Start();
            }
        }
        /// <summary>
        /// Decides whether a client number may use a module, based on its first four characters.
        /// "1010" may use every module. Each other module has its own list of allowed numbers, and
        /// GOND is allowed for all except the numbers refused below. Example: "1080-0000" gives
        /// "1080", which may use PARC, TUB, CAM, EXP and GOND, but not PERDACARGA, ARM or DPT.
        /// </summary>
        public static bool TratarDireitosModulos(string Modulo, string NumeroCliente)
        {
            // A number shorter than four characters throws ArgumentOutOfRangeException here.
            NumeroCliente = NumeroCliente.Substring(0, 4);
            if (NumeroCliente == "1010")
            {
                return true;
            }
            if (((Modulo == "PERDACARGA") && ((NumeroCliente == "1010") || (NumeroCliente == "") || (NumeroCliente == "1011")))
                || ((Modulo == "PARC") && ((NumeroCliente == "1011") || (NumeroCliente == "") || (NumeroCliente == "1010") || (NumeroCliente == "1080")))
                || ((Modulo == "ARM") && ((NumeroCliente == "1060") || (NumeroCliente == "") || (NumeroCliente == "1011") || (NumeroCliente == "1099")))
                || ((Modulo == "DPT") && ((NumeroCliente == "1095") || (NumeroCliente == "") || (NumeroCliente == "1011")))
                || ((Modulo == "TUB") && ((NumeroCliente == "1011") || (NumeroCliente == "") || (NumeroCliente == "1010") || (NumeroCliente == "1080") || (NumeroCliente == "1030") || (NumeroCliente == "1090") || (NumeroCliente == "1094")))
                || ((Modulo == "CAM") && ((NumeroCliente == "1011") || (NumeroCliente == "") || (NumeroCliente == "1010") || (NumeroCliente == "1080") || (NumeroCliente == "1030") || (NumeroCliente == "1090") || (NumeroCliente == "1094")))
                || ((Modulo == "EXP") && ((NumeroCliente == "1011") || (NumeroCliente == "") || (NumeroCliente == "1010") || (NumeroCliente == "1080") || (NumeroCliente == "1030") || (NumeroCliente == "1090") || (NumeroCliente == "1094"))))
            {
                return true;
            }
            // GOND is refused for 1095, 1090 and 1092. Client 1100 also gets false at this point
            // whatever the module.
            if ((Modulo == "GOND") && (((NumeroCliente == "1095") || (NumeroCliente == "1090")) || (NumeroCliente == "1092")) || (NumeroCliente == "1100"))
            {
                return false;
            }
            // Every client not refused above may use GOND; any other module not granted earlier
            // returns false.
            if (Modulo == "GOND")
            {
                return true;
            }
            return false;
        }
    }
}
