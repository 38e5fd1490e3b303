/*
 * Filters the figures of VariaveisGlobais.DesenhoAtivo by the layers, object types, blocks and
 * per-type measure conditions chosen in three grids. The matches are left in the temp_filts
 * selection, and their count is reported. Load fills the grids from the drawing's layers and
 * blocks plus eleven fixed object-type rows. Filtering, the condition editor and the preset lines
 * all address those rows by index, so their order must not change. A condition is kept as
 * "operator@value" in an object row's Tag and is checked by RetornaVerdadeiroFalso; figures that
 * fail go to temp_remover and are then dropped. Texts take a separate pass that changes their
 * height or string and circles each one touched, and presets are appended to, loaded from and
 * rewritten in filtro.zalrinex.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Render;
using VectorDraw.Professional.vdPrimaries;
using System.IO;
using System.DirectoryServices;
using TD.SandDock;
using GenericoAlterar;

namespace CriarFiltros
{
    /// <summary>
    /// Dialog that filters drawing objects by layer, type, block and length or radius. It circles,
    /// resizes or rewrites texts, and keeps named presets in filtro.zalrinex under
    /// VariaveisGlobais.Wcaminho.
    /// </summary>
    public class frmCriarFiltros : System.Windows.Forms.Form
   {
        #region Variáveis
        vdDocument mDoc;
        vdSelection mgripset;
        private System.Windows.Forms.DataGridView dgCamada;
        private System.Windows.Forms.DataGridView dgBlocos;
        private System.Windows.Forms.ComboBox cbGravados;
        private System.DirectoryServices.DirectoryEntry directoryEntry1;
        private Button btAtualiza;
        private CheckBox chkSelObjetos;
        private DataGridViewCheckBoxColumn IncluirCam;
        private DataGridViewTextBoxColumn cam;
        private DataGridViewCheckBoxColumn IncluirBlc;
        private DataGridViewTextBoxColumn blc;
        private CheckBox ChkTodasCamadas;
        private CheckBox chkApagar;
        private Label lbFiltrados;
        private Button btBuscar;
        private Button btNaoAltAltuText;
        private TextBox TxFiltPalavraAltera;
        private Button btFiltTodText;
        private Label lb5;
        private TextBox tbTexto;
        private Label lb2;
        private Label lb4;
        private TextBox TxtFiltTodText;
        private TextBox TxFiltPalavra;
        private Label lb3;
        private Label lb1;
        private CheckBox chkAlterarLocalizar;
        private GroupBox gbtexto1;
        private Button btPalavra;
        private GroupBox gbitens;
        private Label lbNome;
        private Button btatulizar2;
        private TextBox tbtotal;
        private ComboBox cbvalor;
        private DataGridViewTextBoxColumn Ref;
        private DataGridViewTextBoxColumn obj;
        private DataGridViewCheckBoxColumn IncluirObj;
        private DataGridView dgObjeto;
        private Button chkSalvar;
        private System.ComponentModel.IContainer components;
        #endregion
        #region Construções
        public frmCriarFiltros()
        {
           
            // Controls must exist before the key handlers below can be attached to them.
            InitializeComponent();
            // Both boxes feed string height comparisons and Double.Parse in btAtualiza_Click, so
            // their key input goes through AceitarSomenteNumeros.
            TxtFiltTodText.KeyPress += new KeyPressEventHandler(VariaveisGlobais.AceitarSomenteNumeros);
            TxFiltPalavra.KeyPress += new KeyPressEventHandler(VariaveisGlobais.AceitarSomenteNumeros);
        }
        public void Initialize(vdDocument doc, vdSelection gripset)
        {
       
            mDoc = doc;
            mgripset = gripset;
        }
        #endregion
        #region Eventos Diversos
        /// <summary>
        /// This also runs when cbGravados_SelectedIndexChanged sets Checked, not only on a user
        /// click. CheckedChanged fires only when the value really changes, so each ReadOnly flip
        /// follows a real state change.
        /// </summary>
        private void ChkTodasCamadas_CheckedChanged(object sender, System.EventArgs e)
        {

            // ReadOnly is flipped on every change rather than set from Checked. It stays in step
            // only because each change alternates the state, so the cells start editable and
            // become read-only when the box is checked.
            foreach (DataGridViewRow dgvr in dgCamada.Rows)
            {
                // AllowUserToAddRows is false, so this grid has no new row. The guard only keeps
                // the cast below away from one.
                if (!dgvr.IsNewRow)
                {
                    DataGridViewCheckBoxCell cbCell = dgvr.Cells[0] as DataGridViewCheckBoxCell;
                    if (cbCell.ReadOnly == true)
                    {
                        cbCell.ReadOnly = false;
                    }
                    else
                    {
                        cbCell.ReadOnly = true;
                    }
                }
            }

            if (ChkTodasCamadas.Checked == true)
            {
                ChkTodasCamadas.Text = "T<Desabilitar Todos>";
                // Both branches set true, so turning the box on checks every layer row, with or
                // without a value. Turning it off leaves the values as they are.
                for (int col = 0; col < dgCamada.Rows.Count; col++)
                {
                    if (dgCamada.Rows[col].Cells[0].Value != null)
                    {
                        dgCamada.Rows[col].Cells[0].Value = true;
                    }
                    else
                    {
                        dgCamada.Rows[col].Cells[0].Value = true;
                    }
                }

            }
            else
            {
                // Turning the box off changes only its caption; the checks and the read-only cells
                // keep the state set above.
                ChkTodasCamadas.Text = "F<Habilitar Todos>";
            }
        }
        /// <summary>
        /// Runs when the form is first shown. The grids are filled only here, so presets and
        /// filtering need Load to have run first.
        /// </summary>
        private void frmCriarFiltros_Load(object sender, System.EventArgs e)
        {
            object dockWindow = VariaveisGlobais.BuscaDock();
            DockableWindow dw = (DockableWindow)dockWindow;
            vdDocument doc = VariaveisGlobais.DesenhoAtivo;
            vdSelection temporary_list = doc.Selections.FindName("temp_destaques");

            if (temporary_list == null)
                temporary_list = doc.Selections.Add("temp_destaques");
            else
                temporary_list.RemoveAll();

            // The named selection is reused and emptied on each load, so repeated opens do not add
            // further selections with the same name.
            temporary_list.Select(RenderSelect.SelectingMode.All, null);
            vdFilterObject Filter = new vdFilterObject();

            // With no preset file the combo stays empty, and the first save creates the file.
            if (File.Exists(VariaveisGlobais.Wcaminho + "filtro.zalrinex") == true)
            {
                StreamReader SR;
                // The false argument turns off byte-order-mark detection, so the file is read with
                // StreamReader's default UTF-8 encoding.
                SR = new StreamReader(VariaveisGlobais.Wcaminho + "filtro.zalrinex", false);
                string reader;
                string[] valor;
                while (!SR.EndOfStream)
                {
                    reader = SR.ReadLine();
                    valor = new string[0];
                    if (reader != "")
                    {
                        // The preset name is the text before the first '|'. Blank separator lines
                        // are skipped.
                        valor = reader.Split('|');
                        // Names are added in file order. chkSalvar_Click checks new names against
                        // this list, so it also guards against names already in the file.
                        cbGravados.Items.Add(valor[0]);
                    }
                }
                SR.Close();
            }
            this.dgCamada.Columns[0].Width =30;
            this.dgCamada.Columns[1].Width =1000;

            this.dgObjeto.Columns[0].Width = 30;
            this.dgObjeto.Columns[1].Width =90;

            this.dgBlocos.Columns[0].Width =30;
            this.dgBlocos.Columns[1].Width =1000;


            TxtFiltTodText.Text = "";
            TxFiltPalavra.Text ="";
            TxFiltPalavra.Text = "";
            TxFiltPalavraAltera.Text = "";
            //Camadas.
            for (int i = 0; i < doc.Layers.Count; i++)
            {
                dgCamada.Rows.Add();
                dgCamada.Rows[i].Cells[1].Value = doc.Layers[i].Name;
                dgCamada.Rows[i].Cells[0].Value = false;
            }
            //Blocos.
            int blocos = 0;
            // A separate counter is needed because a foreach has no index. Each block name goes
            // into its own row, which starts unchecked.
            foreach (vdBlock vdblock in doc.Blocks)
            {
                dgBlocos.Rows.Add();
                dgBlocos.Rows[blocos].Cells[1].Value = vdblock.Name;
                dgBlocos.Rows[blocos].Cells[0].Value = false;
                blocos++;
            }
            //Objetos.
            dgObjeto.Rows.Add();
            dgObjeto.Rows[0].Cells[0].Value = false;
            dgObjeto.Rows[0].Cells[1].Value = "Linhas";
            // Column 2 is the type name that goes into the filter's Types, and column 1 is the
            // label that chkSalvar_Click writes to the preset line.
            dgObjeto.Rows[0].Cells[2].Value = "VDLINE";
            dgObjeto.Rows.Add();
            dgObjeto.Rows[1].Cells[0].Value = false;
            dgObjeto.Rows[1].Cells[1].Value = "Polylinhas";
            dgObjeto.Rows[1].Cells[2].Value = "VDPOLYLINE";
            dgObjeto.Rows.Add();
            dgObjeto.Rows[2].Cells[0].Value = false;
            dgObjeto.Rows[2].Cells[1].Value = "Arcos";
            dgObjeto.Rows[2].Cells[2].Value = "VDARC";
            dgObjeto.Rows.Add();
            dgObjeto.Rows[3].Cells[0].Value = false;
            dgObjeto.Rows[3].Cells[1].Value = "Circulos";
            dgObjeto.Rows[3].Cells[2].Value = "VDCIRCLE";
            dgObjeto.Rows.Add();
            dgObjeto.Rows[4].Cells[0].Value = false;
            dgObjeto.Rows[4].Cells[1].Value = "Blocos";
            dgObjeto.Rows[4].Cells[2].Value = "VDINSERT";
            dgObjeto.Rows.Add();
            dgObjeto.Rows[5].Cells[0].Value = false;
            dgObjeto.Rows[5].Cells[1].Value = "Textos";
            dgObjeto.Rows[5].Cells[2].Value = "VDTEXT";
            dgObjeto.Rows.Add();
            dgObjeto.Rows[6].Cells[0].Value = false;
            dgObjeto.Rows[6].Cells[1].Value = "Imagens";
            dgObjeto.Rows[6].Cells[2].Value = "VDIMAGE";
            dgObjeto.Rows.Add();
            dgObjeto.Rows[7].Cells[0].Value = false;
            dgObjeto.Rows[7].Cells[1].Value = "Dimensoes";
            dgObjeto.Rows[7].Cells[2].Value = "VDDIMENSION";
            dgObjeto.Rows.Add();
            dgObjeto.Rows[8].Cells[0].Value =false;
            dgObjeto.Rows[8].Cells[1].Value = "Faces";
            dgObjeto.Rows[8].Cells[2].Value = "VD3DFACE";
            dgObjeto.Rows.Add();
            dgObjeto.Rows[9].Cells[0].Value = false;
            dgObjeto.Rows[9].Cells[1].Value = "Hachuras";
            dgObjeto.Rows[9].Cells[2].Value = "VDHATCH";
            dgObjeto.Rows.Add();
            dgObjeto.Rows[10].Cells[0].Value = false;
            dgObjeto.Rows[10].Cells[1].Value = "Retangulos";
            dgObjeto.Rows[10].Cells[2].Value = "VDRECT";
            // contas.

            cbvalor.Items.Add("");
            cbvalor.Items.Add("=");
            cbvalor.Items.Add("<");
            cbvalor.Items.Add(">");
            cbvalor.Items.Add("<=");
            cbvalor.Items.Add(">=");
            cbvalor.Items.Add("!=");

            // Every label, box and button of the text panel is made visible. The panel itself
            // stays hidden until the Textos row is clicked.
            lb1.Visible = true;
            lb2.Visible = true;
            lb3.Visible = true;
            lb4.Visible=true;
            lb5.Visible = true;
            TxtFiltTodText.Visible = true;
            TxFiltPalavra.Visible = true;
            TxFiltPalavra.Visible = true;
            TxFiltPalavraAltera.Visible = true;
            btFiltTodText.Visible = true;
            btNaoAltAltuText.Visible = true;
            chkAlterarLocalizar.Visible = true;
        }
        /// <summary>
        /// Builds one vdFilterObject from the three grids and applies it to the picked or complete
        /// selection. It then drops the figures that fail their row's measure condition and runs
        /// the text pass. Every object-row check box is read with a bool cast, which relies on Load
        /// having set all of them to false.
        /// </summary>
        private void btAtualiza_Click(object s8nder, System.EventArgs e)
        {



            object dockWindow = VariaveisGlobais.BuscaDock();
            DockableWindow dw = (DockableWindow)dockWindow;

            vdDocument doc = VariaveisGlobais.DesenhoAtivo;

            vdFilterObject vdObjtemp = new vdFilterObject();
            int linhas = 0;
            // With ChkTodasCamadas on, every row counts as selected whatever its check box shows.
            if (ChkTodasCamadas.Checked == true)
            {
                linhas = dgCamada.Rows.Count;
            }
            else
            {
                for (int col = 0; col < dgCamada.Rows.Count; col++)
                {
                    if (dgCamada.Rows[col].Cells[0].Value != null)
                    {
                        if ((bool)dgCamada.Rows[col].Cells[0].Value == true)
                        {
                            linhas++;
                        }
                    }
                }
            }
            string[] Layers = new string[linhas];
            int AcrescCam = 0;
            // Rows whose cell is null are skipped even with ChkTodasCamadas on. After Load no
            // layer cell is null, so with the box on every layer name goes into the filter.
            for (int col = 0; col < dgCamada.Rows.Count; col++)
            {
                if (dgCamada.Rows[col].Cells[0].Value != null)
                {

                    if (((bool)dgCamada.Rows[col].Cells[0].Value == true) || ChkTodasCamadas.Checked == true)
                    {
                        Layers[AcrescCam] = dgCamada.Rows[col].Cells[1].Value.ToString();
                        vdObjtemp.Layers.AddItem(dgCamada.Rows[col].Cells[1].Value.ToString());
                        AcrescCam++;
                    }
                }
            }
            int linhas1 = 0;
            for (int col = 0; col < dgObjeto.Rows.Count; col++)
            {
                if (dgObjeto.Rows[col].Cells[0].Value != null)
                {
                    if ((bool)dgObjeto.Rows[col].Cells[0].Value == true)
                    {
                        linhas1++;
                    }

                }
            }

            string[] objetos = new string[linhas1];
            int AcrescObj = 0;
            // The names added to the filter's Types come from column 2, such as "VDLINE", not from
            // the display labels.
            for (int col = 0; col < dgObjeto.Rows.Count; col++)
            {
                if (dgObjeto.Rows[col].Cells[0].Value != null)
                {

                    if ((bool)dgObjeto.Rows[col].Cells[0].Value == true)
                    {
                        objetos[AcrescObj] = dgObjeto.Rows[col].Cells[2].Value.ToString();
                        vdObjtemp.Types.AddItem(dgObjeto.Rows[col].Cells[2].Value.ToString());
                        AcrescObj++;
                    }

                }
            }

            // Named selections are found and emptied rather than added again, so each run starts
            // from an empty list.
            vdSelection ListaFiltrado = doc.Selections.FindName("temp_filts");

            if (ListaFiltrado == null)
                ListaFiltrado = doc.Selections.Add("temp_filts");
            else
                ListaFiltrado.RemoveAll();

            // Figures that fail a measure condition are collected here and removed only after the
            // loop, so the loop never changes the selection it is walking.
            vdSelection remover = doc.Selections.FindName("temp_remover");

            if (remover == null)
                remover = doc.Selections.Add("temp_remover");
            else
                remover.RemoveAll();

            if (chkSelObjetos.Checked == true)
            {
                doc.Prompt("Selecione no Projeto");
                // The form is hidden so the drawing can be picked. When the box is checked, the
                // user's selection replaces temp_filts, and if the pick returns null the method
                // stops at the null test below.
                this.Hide();
                ListaFiltrado = doc.ActionUtility.getUserSelection();
                this.Show();
            }
            else
            {
                // Without a pick, every figure of the drawing is taken first and the filter then
                // narrows it.
                ListaFiltrado.Select(RenderSelect.SelectingMode.All, null);
            }
            GenericoAlterar.VariaveisGlobais.DesenhoAtivo.Redraw(true);
            int linhasBlocos = 0;
            for (int col = 0; col < dgBlocos.Rows.Count; col++)
            {
                if (dgBlocos.Rows[col].Cells[0].Value != null)
                {
                    if ((bool)dgBlocos.Rows[col].Cells[0].Value == true)
                    {
                        linhasBlocos++;
                    }
                }
            }
            string[] Blocos = new string[linhasBlocos];
            int AcrescBlc = 0;
            // A checked block reaches the filter only through the test below; the Blocos array
            // itself is filled but nothing later reads it.
            for (int col = 0; col < dgBlocos.Rows.Count; col++)
            {
                if (dgBlocos.Rows[col].Cells[0].Value != null)
                {

                    if ((bool)dgBlocos.Rows[col].Cells[0].Value == true)
                    {
                        Blocos[AcrescBlc] = dgBlocos.Rows[col].Cells[1].Value.ToString();
                        // Checked blocks reach the filter while the Blocos object row is
                        // ticked, as the text options do with the Textos row.
                        if ((bool)dgObjeto.Rows[4].Cells[0].Value == true)
                            vdObjtemp.Blocks.AddItem(dgBlocos.Rows[col].Cells[1].Value.ToString());
                        AcrescBlc++;
                    }
                }
            }
            // ListaFiltrado is null only after a cancelled pick, because otherwise it was found or
            // created above.
            if (ListaFiltrado == null)
                return;

            // The layer, type and block choices all act through this one call.
            ListaFiltrado.ApplyFilter(vdObjtemp);


            // Text processing and the final count run only when the type and layer filter left at
            // least one figure.
            if (ListaFiltrado.Count > 0)
            {
                foreach (vdFigure fig in ListaFiltrado)
                {
                    // Only these five types carry a length or radius condition. The check-box
                    // indices used here (0 line, 1 polyline, 2 arc, 3 circle, 7 dimension) must
                    // stay in step with the row order built in frmCriarFiltros_Load.
                    if (fig._TypeName == "vdLine" && (bool)dgObjeto.Rows[0].Cells[0].Value == true ||
                        (fig._TypeName == "vdArc") && (bool)dgObjeto.Rows[2].Cells[0].Value == true ||
                        (fig._TypeName == "vdCircle") && (bool)dgObjeto.Rows[3].Cells[0].Value == true ||
                        (fig._TypeName == "vdDimension") && (bool)dgObjeto.Rows[7].Cells[0].Value == true ||
                        (fig._TypeName == "vdPolyline") && (bool)dgObjeto.Rows[1].Cells[0].Value == true)
                    {
                        //Linhas
                        if (fig._TypeName == "vdLine" && dgObjeto.Rows[0].Tag != null)
                        {
                           
                            // Resultado[0] is the operator and Resultado[1] the value. For
                            // example, a Tag of ">@10" on a line of length 7.5 gives false, so
                            // that line goes to remover.
                            string[] Resultado = dgObjeto.Rows[0].Tag.ToString().Split('@') ;
                            vdLine linha = (vdLine)fig;
                            object RetornfalsoLinha = RetornaVerdadeiroFalso(linha.Length(), Resultado[0], Resultado[1]);

                            // Comparing the string form keeps null apart from false.
                            // Convert.ToString(null) gives "", so a condition that cannot be
                            // parsed keeps the figure.
                            if (Convert.ToString(RetornfalsoLinha) == "False")
                            {
                                remover.AddItem(fig, true, vdSelection.AddItemCheck.Nochecking);
                            }
                        }
                        //Arcos
                        if (fig._TypeName == "vdArc" && dgObjeto.Rows[2].Tag != null)
                        {
                            string[] Resultado = dgObjeto.Rows[2].Tag.ToString().Split('@');
                            vdArc arco = (vdArc)fig;
                            // Arcs and circles are compared by radius, not by arc length or
                            // circumference.
                            object RetornfalsoArcos = RetornaVerdadeiroFalso(arco.Radius, Resultado[0], Resultado[1]);
                            if (Convert.ToString(RetornfalsoArcos) == "False")
                            {
                                remover.AddItem(fig, true, vdSelection.AddItemCheck.Nochecking);
                            }
                        }
                        //Círculos.
                        if (fig._TypeName == "vdCircle" && dgObjeto.Rows[3].Tag != null)
                        {

                            string[] Resultado = dgObjeto.Rows[3].Tag.ToString().Split('@');
                            vdCircle circulo = (vdCircle)fig;
                            object RetornfalsoCirculo = RetornaVerdadeiroFalso(circulo.Radius, Resultado[0], Resultado[1]);
                            if (Convert.ToString(RetornfalsoCirculo) == "False")
                            {
                                remover.AddItem(fig, true, vdSelection.AddItemCheck.Nochecking);
                            }
                        }
                        //Dimensão.
                        if (fig._TypeName == "vdDimension" && dgObjeto.Rows[7].Tag != null)
                        {
                            string[] Resultado = dgObjeto.Rows[7].Tag.ToString().Split('@');
                            vdDimension circulo = (vdDimension)fig;
                            // A dimension is measured as the 2D distance between its two
                            // definition points.
                            object RetornfalsoDimensao = RetornaVerdadeiroFalso(circulo.DefPoint1.Distance2D(circulo.DefPoint2), Resultado[0], Resultado[1]);
                            if (Convert.ToString(RetornfalsoDimensao) == "False")
                            {
                                remover.AddItem(fig, true, vdSelection.AddItemCheck.Nochecking);
                            }
                        }
                        //Polyline
                        if (fig._TypeName == "vdPolyline" && dgObjeto.Rows[1].Tag != null)
                        {
                            string[] Resultado = dgObjeto.Rows[1].Tag.ToString().Split('@');
                            vdPolyline PolyLinha = (vdPolyline)fig;
                            // A polyline is measured by its total length over all segments, as the
                            // line is by its own length.
                            object RetornfalsoPolyline = RetornaVerdadeiroFalso(PolyLinha.Length(), Resultado[0], Resultado[1]);

                            if (Convert.ToString(RetornfalsoPolyline) == "False")
                            {
                                remover.AddItem(fig, true, vdSelection.AddItemCheck.Nochecking);
                            }
                        }
                    }
                }
                {
                    dockWindow = VariaveisGlobais.BuscaDock();
                    dw = (DockableWindow)dockWindow;

                    vdFilterObject Filter = new vdFilterObject();
                    vdSelection ListaTextos;
                    // Texts are gathered in their own selection from the whole drawing and
                    // filtered only by type and layer. The user pick, the block filter and the
                    // length conditions never apply to them.
                    Filter.Types.AddItem("vdText");
                    ListaTextos = doc.Selections.FindName("temp_textos");

                    if (ListaTextos == null)
                        ListaTextos = doc.Selections.Add("temp_textos");
                    else
                        ListaTextos.RemoveAll();

                    int camadas = 0;
                    for (int col = 0; col < dgCamada.Rows.Count; col++)
                    {
                        if (dgCamada.Rows[col].Cells[0].Value != null)
                        {

                            // Texts use the same layer rule as the main filter, so ChkTodasCamadas
                            // takes in every layer whose cell is not null.
                            if ((bool)dgCamada.Rows[col].Cells[0].Value == true || ChkTodasCamadas.Checked == true)
                            {
                                Filter.Layers.AddItem(dgCamada.Rows[col].Cells[1].Value.ToString());
                                camadas++;
                            }

                        }
                    }
                    // The selection is filled from the whole drawing and then cut down to vdText
                    // figures on the chosen layers.
                    ListaTextos.Select(RenderSelect.SelectingMode.All, null);
                    ListaTextos.ApplyFilter(Filter);
                    foreach (vdText fig in ListaTextos)
                    {
                        if (fig != null)
                        {

                            vdText texto = (vdText)fig;

                            string valor = texto.TextString;
                            double altura = texto.Height;
                            // The whole text pass needs the Textos row ticked. Texts with an empty
                            // string are never changed or circled.
                            if ((bool)dgObjeto.Rows[5].Cells[0].Value == true && valor != "")
                            {
                                // With no word in tbTexto, texts whose height text equals
                                // TxtFiltTodText get the new height from TxFiltPalavra, or only a
                                // colour-6 circle when it is empty.
                                if (tbTexto.Text.ToString() == "")
                                {
                                    if (TxtFiltTodText.Text.ToString() != "" || TxFiltPalavra.Text.ToString() != "")
                                    {
                                        if (TxtFiltTodText.Text.ToString() != "")
                                        {
                                            // Heights are compared as text in the current culture.
                                            // For example, a height of 2.5 gives "2.5", so a typed
                                            // "2.50" never matches, and in a comma culture only
                                            // "2,5" matches.
                                            if (fig.Height.ToString() == TxtFiltTodText.Text)
                                            {
                                                if (TxFiltPalavra.Text.ToString() != "")
                                                {
                                                    fig.Height = Double.Parse(TxFiltPalavra.Text.ToString());
                                                    gPoint ptoins = new gPoint();
                                                    ptoins = texto.InsertionPoint;
                                                    // Update is called after changing Height or
                                                    // TextString so the text is redrawn with the new
                                                    // values.
                                                    fig.Update();

                                                    // The circle colour index records the outcome: 1 for
                                                    // a height change by match or for a find hit, 6 for
                                                    // a height match with no new height, 2 for a plain
                                                    // resize, and 3 for a rewrite by word.
                                                    Destacar(doc, ptoins, 25, 10, 1);
                                                }
                                                else
                                                {
                                                    gPoint ptoins = new gPoint();
                                                    ptoins = texto.InsertionPoint;
                                                    fig.Update();

                                                    Destacar(doc, ptoins, 25, 10, 6);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // This branch runs when TxtFiltTodText is empty and
                                            // TxFiltPalavra is filled, so every text gets the new
                                            // height. Double.Parse uses the current culture.
                                            fig.Height = Double.Parse(TxFiltPalavra.Text.ToString());
                                            gPoint ptoins = new gPoint();
                                            ptoins = texto.InsertionPoint;
                                            fig.Update();

                                            Destacar(doc, ptoins, 25, 10, 1);
                                        }
                                    }
                                    else if (TxFiltPalavra.Text.ToString() != "")
                                    {
                                        fig.Height = Double.Parse(TxFiltPalavra.Text.ToString());
                                        gPoint ptoins = new gPoint();
                                        ptoins = texto.InsertionPoint;
                                        fig.Update();

                                        Destacar(doc, ptoins, 25, 10, 2);
                                    }
                                }
                                //Atualizar os textos encontrados com palavra
                                else if (!chkAlterarLocalizar.Checked)
                                {
                                    // This test needs TxtFiltTodText filled and the next one needs
                                    // it empty, so at most one of the two rewrites a given text.
                                    if (TxtFiltTodText.Text.ToString() != "" &&
                                        TxtFiltTodText.Text.ToString() == altura.ToString() &&
                                        tbTexto.Text.ToString() == valor)
                                    {
                                        // In change mode a non-empty replacement rewrites the
                                        // string and can also set the height. With no replacement,
                                        // only the height changes.
                                        if (TxFiltPalavraAltera.Text.ToString() != "")
                                        {
                                            fig.TextString = TxFiltPalavraAltera.Text.ToString();
                                            if (TxFiltPalavra.Text.ToString() != "")
                                            {
                                                fig.Height = Double.Parse(TxFiltPalavra.Text.ToString());

                                            }
                                        }
                                        else if (TxFiltPalavra.Text.ToString() != "")
                                        {
                                            fig.Height = Double.Parse(TxFiltPalavra.Text.ToString());
                                        }
                                        gPoint ptoins = new gPoint();
                                        ptoins = texto.InsertionPoint;
                                        fig.Update();
                                        Destacar(doc, ptoins, 25, 10, 3);
                                    }
                                    // With no height to match, every text whose string equals
                                    // tbTexto exactly is rewritten, whatever its height.
                                    if (TxtFiltTodText.Text.ToString() == "" && tbTexto.Text.ToString() == valor)
                                    {
                                        if (TxFiltPalavraAltera.Text.ToString() != "")
                                        {
                                            fig.TextString = TxFiltPalavraAltera.Text.ToString();
                                            if (TxFiltPalavra.Text.ToString() != "")
                                            {
                                                fig.Height = Double.Parse(TxFiltPalavra.Text.ToString());

                                            }
                                        }
                                        else if (TxFiltPalavra.Text.ToString() != "")
                                        {
                                            fig.Height = Double.Parse(TxFiltPalavra.Text.ToString());
                                        }

                                        gPoint ptoins = new gPoint();
                                        ptoins = texto.InsertionPoint;
                                        fig.Update();

                                        Destacar(doc, ptoins, 25, 10, 3);
                                    }
                                }
                                else
                                {
                                    if (TxtFiltTodText.Text.ToString() != "")
                                    {
                                        if (TxtFiltTodText.Text.ToString() == altura.ToString())
                                        {
                                            // Find mode only circles texts and changes nothing.
                                            // Contains is case-sensitive and ordinal, so "PAR"
                                            // matches "PAREDE 1" but not "parede".
                                            if (valor.Contains(tbTexto.Text.ToString()))
                                            {

                                                gPoint ptoins = new gPoint();
                                                ptoins = texto.InsertionPoint;
                                                fig.Update();

                                                Destacar(doc, ptoins, 25, 10, 1);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (valor.Contains(tbTexto.Text.ToString()))
                                        {

                                            gPoint ptoins = new gPoint();
                                            ptoins = texto.InsertionPoint;
                                            fig.Update();

                                            Destacar(doc, ptoins, 25, 10, 1);
                                        }
                                    }

                                }
                            }
                        }

                    }
                    //Manda excluir
                    foreach (vdFigure fg in remover)
                    {
                        // The removals are made only now, after every measure test has read
                        // ListaFiltrado.
                        ListaFiltrado.RemoveItem(fg);
                    }
                    // Emptying temp_remover keeps its figures from carrying over, even though the
                    // next run also clears it at the start.
                    remover.RemoveAll();
                    // The count is of ListaFiltrado after removals. Texts circled or changed above
                    // are not added to it.
                    MessageBox.Show(ListaFiltrado.Count + " Objetos encontrados na área Selecionada");
                    return;

                }
            }
            else
            {
                // When the filter leaves no figures, the text pass does not run either.
                MessageBox.Show("Nao Encontrado Objetos na área Selecionada");
            }
        }
        #endregion
        #region Funçoes Globais
         /*Recebe o comprimento da Linha informada retornando verdadeiro ou falso */
        private object RetornaVerdadeiroFalso(double Valor, string parametro, string ValorCompara)
        {
            
            // The expression text is only used in the error messages; the comparison itself is
            // made in the switch below.
            string expressão="";
            if (parametro== "=")
            {
                // A comma decimal separator is turned into a point. For example, 2,5 in a comma
                // culture becomes "2.5".
                expressão = Valor.ToString().Replace(",", ".") + "=="  + ValorCompara;
            }
            else if (parametro ==  "#")
            {
                expressão = Valor.ToString().Replace(",", ".") + "!="  + ValorCompara;
            }
            else
            {
                expressão = Valor.ToString().Replace(",", ".") + parametro + ValorCompara;
            }

            // This runs after the expression is built only so the message text exists. It must
            // stay before the parsing so an empty condition never reaches TryParse.
            if (parametro == "")
            {
                return true;
            }

            double valorTexto;
            double compara;
            // The measure is parsed back with the invariant culture after the comma swap. The
            // typed value is parsed the same way, so "10,5" fails, shows the message and yields
            // null, while "10.5" is accepted.
            if (!double.TryParse(Valor.ToString().Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out valorTexto) ||
                !double.TryParse(ValorCompara, NumberStyles.Float, CultureInfo.InvariantCulture, out compara))
            {
                MessageBox.Show("Nao foi possivel analizar a explsssão " + expressão);
                return null;
            }

            // For example, Valor 7.5 with ">" and "10" gives false, and with "<=" and "7.5" gives
            // true.
            switch (parametro)
            {
                case "=":
                case "==":
                    return valorTexto == compara;
                case "#":
                case "!=":
                    return valorTexto != compara;
                case "<":
                    return valorTexto < compara;
                case ">":
                    return valorTexto > compara;
                case "<=":
                    return valorTexto <= compara;
                case ">=":
                    return valorTexto >= compara;
                // Any operator outside the cases above, such as "<>", shows the message and yields
                // null, which keeps the figure.
                default:
                    MessageBox.Show("Nao foi possivel analizar a explsssão " + expressão);
                    return null;
            }
            
        }
       #endregion
        #region Botões.
        /// <summary>
        /// Shows the editor for the clicked row: the text panel for row 5, the block list for row
        /// 4, and otherwise the condition panel. The condition panel is labelled by length for
        /// lines, polylines and dimensions, and by radius for arcs and circles. Rows 6, 8, 9 and 10
        /// have no measure, so the panel is hidden for them.
        /// </summary>
        private void dgObjeto_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            // Every panel is hidden first, so only the editor for the clicked row ends up visible.
            dgBlocos.Visible = false;
            gbitens.Visible = false;
            gbtexto1.Visible = false;
            if (e.RowIndex == 5)
            {
                gbtexto1.Visible = true;
                // The text panel and the block list are moved onto the condition panel's place, so
                // the three share one area of the form.
                gbtexto1.Location = gbitens.Location;
                return;
            }
            else if (e.RowIndex == 4)
            {
                dgBlocos.Visible = true;
                dgBlocos.Location = gbitens.Location;
                return;
            }
            else
            {
                gbitens.Visible = true;
                if (e.RowIndex == 0 || e.RowIndex == 1 || e.RowIndex == 7)
                {
                    lbNome.Text = "Comprimento";
                }
                else if (e.RowIndex == 2 || e.RowIndex == 3)
                {
                    lbNome.Text = "Raio";
                }
            }

            if (e.RowIndex == 6 || e.RowIndex == 8 || e.RowIndex == 9
           || e.RowIndex == 10)
            {
                gbitens.Visible = false;
            }
            // With no condition saved on the row, the fields are cleared so the previous row's
            // values are not shown under this one.
            if (dgObjeto.Rows[e.RowIndex].Tag == null && gbitens.Tag == null)
            {
                cbvalor.Text = "";
                tbtotal.Text = "";
            }

            // A saved condition in the row Tag has the form "operator@value" and is shown again
            // for editing.
            if (dgObjeto.Rows[e.RowIndex].Tag != null)
            {
                string[] tag = dgObjeto.Rows[e.RowIndex].Tag.ToString().Split('@');

                cbvalor.Text = tag[0];
                tbtotal.Text = tag[1];


            }


        }
        private void dgObjeto_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgObjeto.IsCurrentCellDirty)
            {
                // The check-box value is committed at once so Cells[0].Value already holds the
                // click when other code reads it. Without this the value changes only when the
                // cell leaves edit mode.
                dgObjeto.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        /// <summary>
        /// An empty height-to-match means every text is taken regardless of height.
        /// </summary>
        private void btFiltTodText_Click(object sender, EventArgs e)
        {
            TxtFiltTodText.Text = "";
        }
        /// <summary>
        /// An empty new height means the text pass leaves heights unchanged.
        /// </summary>
        private void btNaoAltAltuText_Click(object sender, EventArgs e)
        {
            TxFiltPalavra.Text = "";
        }
        #endregion

        private void dgObjeto_ColumnAdded(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            // Sorting stays off because all code addresses dgObjeto rows by fixed index.
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        private void chkAlterarLocalizar_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unchecked means change mode and checked means find mode in btAtualiza_Click. In find
            // mode the replacement box is not read.
            if (chkAlterarLocalizar.Checked == false)
            {
                chkAlterarLocalizar.Text = "F   Alterar>>";
                TxFiltPalavraAltera.Text = "";
            }
            else
            {
                chkAlterarLocalizar.Text = "T Localizar>>";
                TxFiltPalavraAltera.Text = "*.*";
            }
        }

        /// <summary>
        /// Checked makes btAtualiza_Click ask for a pick in the drawing, and unchecked uses every
        /// object.
        /// </summary>
        private void chkSelObjetos_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkSelObjetos.Checked == false)
            {
                chkSelObjetos.Text = "Selecionar Todos";
            }
            else
            {
                chkSelObjetos.Text = "Selecionar no Projeto>>";
            }
        }
        /* Objetivo:mostrar circulo de referencia nos textos */
        private void Destacar(vdDocument doc, VectorDraw.Geometry.gPoint pto, double raio, double espess, short corr)
        {
            vdCircle vdc = new vdCircle();
            // The circle takes the document's defaults before its own colour, centre, radius and
            // width are set.
            vdc.SetUnRegisterDocument(doc);
            vdc.setDocumentDefaults();
            vdc.PenColor.ColorIndex = corr;
            vdc.Center = pto;
            vdc.Radius = raio;
            vdc.PenWidth = espess;
            doc.ActiveLayOut.Entities.AddItem(vdc);

        }

        /// <summary>
        /// The picked set is only counted for the label. btAtualiza_Click makes its own selection.
        /// </summary>
        private void btBuscar_Click(object sender, EventArgs e)
        {
            this.Hide();
            vdDocument mDoc = VariaveisGlobais.DesenhoAtivo;
            mDoc.Prompt("selecione itens para filtro ");
            vdSelection gripset = VariaveisGlobais.DesenhoAtivo.ActionUtility.getUserSelection();
            // A cancelled pick gives no selection, and the form comes back all the same.
            if (gripset != null)
                this.lbFiltrados.Text = "itens Selecionados = " + gripset.Count.ToString();
            this.Show();
        }

        private void btatulizar2_Click(object sender, EventArgs e)
        {
            // Stores the condition as "operator@value" on the selected row. Only rows 0, 1, 2, 3
            // and 7 read it during filtering.
            dgObjeto.SelectedRows[0].Tag = cbvalor.Text + "@" + tbtotal.Text;
        }

        /// <summary>
        /// Runs when the button is pressed. Records whose name equals the combo text are dropped
        /// and the rest are written back.
        /// </summary>
        private void chkApagar_CheckedChanged(object sender, System.EventArgs e)
        {
            // Setting Checked back to false from code below fires this handler again, and this
            // return ends that second call.
            if (!chkApagar.Checked) return;
            if (cbGravados.Text == "")
            {
                MessageBox.Show("Colocar o nome primeiro!");
                return;
            }
            string CaminhoGravarFiltrariginal = VariaveisGlobais.Wcaminho + "filtro.zalrinex";
            // With no preset ever saved there is no file, and nothing to delete.
            if (!File.Exists(CaminhoGravarFiltrariginal))
            {
                chkApagar.Checked = false;
                return;
            }
            StreamReader SRF = new StreamReader(CaminhoGravarFiltrariginal, false);
            ArrayList ListaOriginais = new ArrayList();
            string reader;
            string[] SeparaFiltros;
            while (!SRF.EndOfStream)
            {
                reader = SRF.ReadLine();
                if (reader != "")
                {
                    SeparaFiltros = reader.Split('|');
                    // Names are matched exactly, so every record with that name is dropped,
                    // duplicates included.
                    if (cbGravados.Text != SeparaFiltros[0])
                    {
                        ListaOriginais.Add(reader);
                    }
                }
            }
            SRF.Close();

            if (File.Exists(CaminhoGravarFiltrariginal))
            {
                File.Delete(CaminhoGravarFiltrariginal);
            }

            // The file was deleted just above, so append mode creates it fresh. The leading blank
            // line keeps the same layout as records written by chkSalvar_Click.
            StreamWriter novo = new StreamWriter(CaminhoGravarFiltrariginal, true);
            novo.WriteLine("");
            for (int i = 0; i < ListaOriginais.Count; i++)
            {
                novo.WriteLine(ListaOriginais[i]);
            }
            novo.Close();
            // Only the first matching entry is removed from the combo list.
            cbGravados.Items.Remove(cbGravados.Text);
            chkApagar.Checked = false;
        }

        /// <summary>
        /// Applies the chosen preset to the object and layer grids and to ChkTodasCamadas. It reads
        /// every matching line of the file, so if a name occurs twice the later line wins.
        /// </summary>
        private void cbGravados_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string Wcaminho = VariaveisGlobais.Wcaminho + "filtro.zalrinex";
            bool Top = false;
            if (File.Exists(Wcaminho) == true) Top = true;
            if (Top == true)
            {
                StreamReader SR;
                SR = new StreamReader(Wcaminho, false);
                string reader = "";
                string enorme = "";
                string bFiltro = "";
                string todos = "";
                while (!SR.EndOfStream)
                {
                    reader = SR.ReadLine();
                    // A blank line splits to an empty name, which matches only an empty combo
                    // text. The checks on reader below then skip it.
                    if (reader.Split('|')[0] == cbGravados.Text)
                    {

                        if (reader != "")
                        {
                            string[] valor, vvalor, vvvalor, vvvvalor;
                            // valor[0] is "name|objects", so vvalor[1] is the object list. Entry i
                            // sets dgObjeto row i by position, not by name, so presets depend on
                            // the fixed row order.
                            valor = reader.Split('*');
                            vvalor = valor[0].Split('|');

                            // Entries end with '#', so the last split entry is empty and is
                            // skipped.
                            vvvalor = vvalor[1].Split('#');
                            for (int i = 0; i < vvvalor.Length; i++)
                            {
                                if (vvvalor[i] != "")
                                {
                                    // For example, "Linhas@True@>@10" checks row 0 and sets its
                                    // Tag to ">@10", while "Arcos@False" unchecks row 2 and clears
                                    // its Tag.
                                    vvvvalor = vvvalor[i].Split('@');
                                    if (vvvvalor[1] == "True")
                                    {
                                        dgObjeto.Rows[i].Cells[0].Value = true;
                                    }
                                    else
                                    {
                                        dgObjeto.Rows[i].Cells[0].Value = false;
                                    }
                                    // Entries saved with a condition have four fields,
                                    // "name@checked@operator@value". The last two are joined back
                                    // into the row Tag. Entries without a condition clear the Tag.
                                    if (vvvvalor.Length > 2)
                                    {
                                        dgObjeto.Rows[i].Tag = vvvvalor[2] + "@" + vvvvalor[3];
                                    }
                                    else
                                    {
                                        dgObjeto.Rows[i].Tag = null;
                                    }
                                }
                            }

                        }
                        enorme = reader;
                        if (enorme != "")
                        {


                            string[] valor, vvalor, vvvalor;
                            valor = enorme.Split('*');
                            // Layer entries end with '$', so the last split entry is empty and is
                            // skipped. For example, "A|True" checks the row named A.
                            vvalor = valor[1].Split('$'); /*Separar por camadas*/
                            for (int i = 0; i < vvalor.Length; i++)
                            {
                                if (vvalor[i] != "")
                                {
                                    vvvalor = vvalor[i].Split('|');
                                    for (int x = 0; x < dgCamada.Rows.Count; x++)
                                    {
                                        // Layers are matched by name. Saved layers that are
                                        // missing from this drawing are skipped, and rows not
                                        // named in the preset keep their current state.
                                        if (vvvalor[0] == dgCamada.Rows[x].Cells[1].Value.ToString())
                                        {
                                            if (vvvalor[1] == "True")
                                            {
                                                dgCamada.Rows[x].Cells[0].Value = true;
                                            }
                                            else
                                            {
                                                dgCamada.Rows[x].Cells[0].Value = false;
                                            } /*Conteudo das camadas*/
                                        }
                                    }

                                }
                            }

                        }
                        bFiltro = reader;
                        if (bFiltro != "")
                        {
                            string[] valor;
                            valor = bFiltro.Split('*');
                            bool TodosXV = false;
                            // This is set after the layer rows. When it turns on, its
                            // CheckedChanged handler marks every layer row true and so overrides
                            // the states just loaded.
                            if (valor[2] == "True") TodosXV = true;
                            // When the box was already on and stays on, no change event runs, and
                            // the layer states loaded above remain.
                            ChkTodasCamadas.Checked = TodosXV;



                        }
                        //Todas as camadas.
                        todos = reader;


                    }


                }
                SR.Close();
            }

        }

        /// <summary>
        /// Appends the current grids as one preset line under the name typed in cbGravados. The
        /// format is the one cbGravados_SelectedIndexChanged reads back.
        /// </summary>
        private void chkSalvar_Click(object sender, System.EventArgs e)
        {
            //Verificar duplicados.
            for (int i = 0; i < cbGravados.Items.Count; i++)
            {
                if (cbGravados.Text.ToString() == cbGravados.Items[i].ToString())
                {
                    MessageBox.Show("O nome já existe");
                    return;
                }
            }
            if (cbGravados.Text == "")
            {
                MessageBox.Show("Digite primeiro o nome para gravar");
                return;
            }
            string Wcaminho = VariaveisGlobais.Wcaminho + "filtro.zalrinex";
            StreamWriter SW;
            // Append mode creates the file when it does not exist yet.
            SW = new StreamWriter(Wcaminho, true);
            // A blank line goes before every record, and every reader of this file skips blank
            // lines.
            SW.WriteLine("");

            // Each preset is one line of three parts separated by '*'. The first is the name, then
            // '|', then the objects as "name@checked[@operator@value]#". The second is the layers
            // as "layer|checked$". The third is ChkTodasCamadas as True or False. Example:
            // "P|Linhas@True@>@10#Arcos@False#*A|True$B|False$*False".
            string tudo = cbGravados.Text + "|";

            for (int i = 0; i < dgObjeto.Rows.Count; i++)
            {

                if (dgObjeto.Rows[i].Cells[0].Value != null)
                {
                    if (dgObjeto.Rows[i].Tag != null)
                    {

                        // The row label from column 1 is written, not the type name. The check-box
                        // value prints as "True" or "False", which the loader compares against
                        // "True".
                        tudo = tudo + dgObjeto.Rows[i].Cells[1].Value.ToString()
                    + "@" + dgObjeto.Rows[i].Cells[0].Value.ToString()+"@" + dgObjeto.Rows[i].Tag.ToString()+"#";
                    }
                    else
                    {
                    tudo = tudo + dgObjeto.Rows[i].Cells[1].Value.ToString()
                    + "@" + dgObjeto.Rows[i].Cells[0].Value.ToString() + "#";
                    }
                }
                else
                {
                    tudo = tudo + dgObjeto.Rows[i].Cells[1].Value.ToString()
                    + "@False#";

                }
                // The '*' after the last object row and after the last layer row closes each part,
                // so the reader can split the record into three parts.
                if (i == dgObjeto.Rows.Count - 1)
                {
                    tudo = tudo + "*";
                }

            }
            for (int i = 0; i < dgCamada.Rows.Count; i++)
            {

                if (dgCamada.Rows[i].Cells[0].Value != null)
                {
                    tudo = tudo + dgCamada.Rows[i].Cells[1].Value.ToString()
                    + "|" + dgCamada.Rows[i].Cells[0].Value.ToString() + "$";
                }
                else
                {
                    tudo = tudo + dgCamada.Rows[i].Cells[1].Value.ToString()
                    + "!False@";

                }
                if (i == dgCamada.Rows.Count - 1)
                {
                    tudo = tudo + "*";
                }
            }

            // bool.ToString gives "True" or "False", which the loader compares against "True".
            tudo = tudo + ChkTodasCamadas.Checked;

            // The name is added to the combo at once, so a second save under the same name is
            // refused.
            cbGravados.Items.Add(cbGravados.Text);
            SW.WriteLine(tudo);
            SW.Close();


        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// dgBlocos and gbtexto1 start hidden and are shown by dgObjeto_CellContentClick. cbvalor
        /// is a drop-down list, so only the operators added in Load can be chosen from it.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCriarFiltros));
            dgCamada = new DataGridView();
            IncluirCam = new DataGridViewCheckBoxColumn();
            cam = new DataGridViewTextBoxColumn();
            dgBlocos = new DataGridView();
            IncluirBlc = new DataGridViewCheckBoxColumn();
            blc = new DataGridViewTextBoxColumn();
            cbGravados = new ComboBox();
            directoryEntry1 = new DirectoryEntry();
            btAtualiza = new Button();
            chkSelObjetos = new CheckBox();
            ChkTodasCamadas = new CheckBox();
            chkApagar = new CheckBox();
            lbFiltrados = new Label();
            btBuscar = new Button();
            btNaoAltAltuText = new Button();
            TxFiltPalavraAltera = new TextBox();
            btFiltTodText = new Button();
            lb5 = new Label();
            tbTexto = new TextBox();
            lb2 = new Label();
            lb4 = new Label();
            TxtFiltTodText = new TextBox();
            TxFiltPalavra = new TextBox();
            lb3 = new Label();
            lb1 = new Label();
            chkAlterarLocalizar = new CheckBox();
            gbtexto1 = new GroupBox();
            btPalavra = new Button();
            gbitens = new GroupBox();
            lbNome = new Label();
            btatulizar2 = new Button();
            tbtotal = new TextBox();
            cbvalor = new ComboBox();
            Ref = new DataGridViewTextBoxColumn();
            obj = new DataGridViewTextBoxColumn();
            IncluirObj = new DataGridViewCheckBoxColumn();
            dgObjeto = new DataGridView();
            chkSalvar = new Button();
            ((System.ComponentModel.ISupportInitialize)(dgCamada)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgBlocos)).BeginInit();
            gbtexto1.SuspendLayout();
            gbitens.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgObjeto)).BeginInit();
            SuspendLayout();
            // 
            // dgCamada
            // 
            dgCamada.AccessibleRole = AccessibleRole.None;
            dgCamada.AllowUserToAddRows = false;
            dgCamada.AllowUserToDeleteRows = false;
            dgCamada.AllowUserToResizeColumns = false;
            dgCamada.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.WhiteSmoke;
            dgCamada.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgCamada.BackgroundColor = Color.White;
            dgCamada.BorderStyle = BorderStyle.Fixed3D;
            dgCamada.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            dgCamada.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dgCamada.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgCamada.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgCamada.Columns.AddRange(new DataGridViewColumn[] {
            IncluirCam,
            cam});
            dgCamada.Location = new Point(6, 40);
            dgCamada.MultiSelect = false;
            dgCamada.Name = "dgCamada";
            dgCamada.ScrollBars = ScrollBars.Vertical;
            dgCamada.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgCamada.Size = new Size(573, 152);
            dgCamada.TabIndex = 83;
            // 
            // IncluirCam
            // 
            IncluirCam.HeaderText = "S/N";
            IncluirCam.Name = "IncluirCam";
            // 
            // cam
            // 
            cam.HeaderText = "Camada";
            cam.Name = "cam";
            // 
            // dgBlocos
            // 
            dgBlocos.AccessibleRole = AccessibleRole.None;
            dgBlocos.AllowUserToAddRows = false;
            dgBlocos.AllowUserToDeleteRows = false;
            dgBlocos.AllowUserToResizeColumns = false;
            dgBlocos.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = Color.WhiteSmoke;
            dgBlocos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            dgBlocos.BackgroundColor = Color.White;
            dgBlocos.BorderStyle = BorderStyle.Fixed3D;
            dgBlocos.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            dgBlocos.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dgBlocos.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgBlocos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgBlocos.Columns.AddRange(new DataGridViewColumn[] {
            IncluirBlc,
            blc});
            dgBlocos.Location = new Point(625, 15);
            dgBlocos.MultiSelect = false;
            dgBlocos.Name = "dgBlocos";
            dgBlocos.ScrollBars = ScrollBars.Vertical;
            dgBlocos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgBlocos.Size = new Size(185, 197);
            dgBlocos.TabIndex = 85;
            dgBlocos.Visible = false;
            // 
            // IncluirBlc
            // 
            IncluirBlc.HeaderText = "S/N";
            IncluirBlc.Name = "IncluirBlc";
            // 
            // blc
            // 
            blc.HeaderText = "Bloco";
            blc.Name = "blc";
            // 
            // cbGravados
            // 
            cbGravados.FormattingEnabled = true;
            cbGravados.Location = new Point(240, 9);
            cbGravados.Name = "cbGravados";
            cbGravados.Size = new Size(225, 21);
            cbGravados.TabIndex = 88;
            cbGravados.SelectedIndexChanged += new System.EventHandler(cbGravados_SelectedIndexChanged);
            // 
            // btAtualiza
            // 
            btAtualiza.Location = new Point(454, 424);
            btAtualiza.Name = "btAtualiza";
            btAtualiza.Size = new Size(79, 24);
            btAtualiza.TabIndex = 93;
            btAtualiza.Text = "Salvar";
            btAtualiza.UseVisualStyleBackColor = true;
            btAtualiza.Click += new System.EventHandler(btAtualiza_Click);
            // 
            // chkSelObjetos
            // 
            chkSelObjetos.Appearance = Appearance.Button;
            chkSelObjetos.AutoSize = true;
            chkSelObjetos.Location = new Point(348, 410);
            chkSelObjetos.Name = "chkSelObjetos";
            chkSelObjetos.Size = new Size(100, 23);
            chkSelObjetos.TabIndex = 94;
            chkSelObjetos.Text = "Selecionar Todos";
            chkSelObjetos.UseVisualStyleBackColor = true;
            chkSelObjetos.CheckedChanged += new System.EventHandler(chkSelObjetos_CheckedChanged);
            // 
            // ChkTodasCamadas
            // 
            ChkTodasCamadas.Appearance = Appearance.Button;
            ChkTodasCamadas.AutoSize = true;
            ChkTodasCamadas.Location = new Point(6, 7);
            ChkTodasCamadas.Name = "ChkTodasCamadas";
            ChkTodasCamadas.Size = new Size(103, 23);
            ChkTodasCamadas.TabIndex = 95;
            ChkTodasCamadas.Text = "  F Habilitar Todos";
            ChkTodasCamadas.UseVisualStyleBackColor = true;
            ChkTodasCamadas.CheckedChanged += new System.EventHandler(ChkTodasCamadas_CheckedChanged);
            // 
            // chkApagar
            // 
            chkApagar.Appearance = Appearance.Button;
            chkApagar.AutoSize = true;
            chkApagar.Location = new Point(485, 7);
            chkApagar.Name = "chkApagar";
            chkApagar.Size = new Size(48, 23);
            chkApagar.TabIndex = 96;
            chkApagar.Text = "Excluir";
            chkApagar.UseVisualStyleBackColor = true;
            chkApagar.CheckedChanged += new System.EventHandler(chkApagar_CheckedChanged);
            // 
            // lbFiltrados
            // 
            lbFiltrados.AutoSize = true;
            lbFiltrados.Location = new Point(253, 454);
            lbFiltrados.Name = "lbFiltrados";
            lbFiltrados.Size = new Size(84, 13);
            lbFiltrados.TabIndex = 111;
            lbFiltrados.Text = "Itens Filtrados>>";
            // 
            // btBuscar
            // 
            btBuscar.Location = new Point(251, 410);
            btBuscar.Name = "btBuscar";
            btBuscar.Size = new Size(91, 23);
            btBuscar.TabIndex = 112;
            btBuscar.Text = "Buscar Tela >>";
            btBuscar.UseVisualStyleBackColor = true;
            btBuscar.Click += new System.EventHandler(btBuscar_Click);
            // 
            // btNaoAltAltuText
            // 
            btNaoAltAltuText.Location = new Point(205, 50);
            btNaoAltAltuText.Name = "btNaoAltAltuText";
            btNaoAltAltuText.Size = new Size(101, 20);
            btNaoAltAltuText.TabIndex = 102;
            btNaoAltAltuText.Text = "Vazio Não Alterar";
            btNaoAltAltuText.UseVisualStyleBackColor = true;
            btNaoAltAltuText.Click += new System.EventHandler(btNaoAltAltuText_Click);
            // 
            // TxFiltPalavraAltera
            // 
            TxFiltPalavraAltera.Location = new Point(205, 86);
            TxFiltPalavraAltera.Name = "TxFiltPalavraAltera";
            TxFiltPalavraAltera.Size = new Size(101, 20);
            TxFiltPalavraAltera.TabIndex = 109;
            // 
            // btFiltTodText
            // 
            btFiltTodText.Location = new Point(205, 13);
            btFiltTodText.Name = "btFiltTodText";
            btFiltTodText.Size = new Size(101, 20);
            btFiltTodText.TabIndex = 101;
            btFiltTodText.Text = "Vazio paraTodos";
            btFiltTodText.UseVisualStyleBackColor = true;
            btFiltTodText.Click += new System.EventHandler(btFiltTodText_Click);
            // 
            // lb5
            // 
            lb5.AutoSize = true;
            lb5.Location = new Point(4, 86);
            lb5.Name = "lb5";
            lb5.Size = new Size(34, 13);
            lb5.TabIndex = 124;
            lb5.Text = "Texto";
            // 
            // tbTexto
            // 
            tbTexto.Location = new Point(44, 83);
            tbTexto.Name = "tbTexto";
            tbTexto.Size = new Size(84, 20);
            tbTexto.TabIndex = 125;
            // 
            // lb2
            // 
            lb2.AutoSize = true;
            lb2.Location = new Point(4, 17);
            lb2.Name = "lb2";
            lb2.Size = new Size(121, 13);
            lb2.TabIndex = 126;
            lb2.Text = "Altura do texto para filtrar";
            // 
            // lb4
            // 
            lb4.AutoSize = true;
            lb4.Location = new Point(4, 54);
            lb4.Name = "lb4";
            lb4.Size = new Size(124, 13);
            lb4.TabIndex = 120;
            lb4.Text = "Nova altura para o texto";
            // 
            // TxtFiltTodText
            // 
            TxtFiltTodText.Location = new Point(134, 13);
            TxtFiltTodText.Name = "TxtFiltTodText";
            TxtFiltTodText.RightToLeft = RightToLeft.Yes;
            TxtFiltTodText.Size = new Size(39, 20);
            TxtFiltTodText.TabIndex = 127;
            // 
            // TxFiltPalavra
            // 
            TxFiltPalavra.Location = new Point(134, 47);
            TxFiltPalavra.Name = "TxFiltPalavra";
            TxFiltPalavra.RightToLeft = RightToLeft.Yes;
            TxFiltPalavra.Size = new Size(39, 20);
            TxFiltPalavra.TabIndex = 128;
            // 
            // lb3
            // 
            lb3.AutoSize = true;
            lb3.Location = new Point(180, 17);
            lb3.Name = "lb3";
            lb3.Size = new Size(19, 13);
            lb3.TabIndex = 129;
            lb3.Text = "<<";
            // 
            // lb1
            // 
            lb1.AutoSize = true;
            lb1.Location = new Point(180, 54);
            lb1.Name = "lb1";
            lb1.Size = new Size(19, 13);
            lb1.TabIndex = 130;
            lb1.Text = "<<";
            // 
            // chkAlterarLocalizar
            // 
            chkAlterarLocalizar.Appearance = Appearance.Button;
            chkAlterarLocalizar.AutoSize = true;
            chkAlterarLocalizar.Location = new Point(134, 83);
            chkAlterarLocalizar.Name = "chkAlterarLocalizar";
            chkAlterarLocalizar.Size = new Size(65, 23);
            chkAlterarLocalizar.TabIndex = 131;
            chkAlterarLocalizar.Text = "F Altura<<";
            chkAlterarLocalizar.UseVisualStyleBackColor = true;
            // 
            // gbtexto1
            // 
            gbtexto1.Controls.Add(chkAlterarLocalizar);
            gbtexto1.Controls.Add(lb1);
            gbtexto1.Controls.Add(lb3);
            gbtexto1.Controls.Add(TxFiltPalavra);
            gbtexto1.Controls.Add(TxtFiltTodText);
            gbtexto1.Controls.Add(lb4);
            gbtexto1.Controls.Add(lb2);
            gbtexto1.Controls.Add(tbTexto);
            gbtexto1.Controls.Add(lb5);
            gbtexto1.Controls.Add(btFiltTodText);
            gbtexto1.Controls.Add(TxFiltPalavraAltera);
            gbtexto1.Controls.Add(btNaoAltAltuText);
            gbtexto1.Location = new Point(625, 260);
            gbtexto1.Name = "gbtexto1";
            gbtexto1.Size = new Size(320, 130);
            gbtexto1.TabIndex = 117;
            gbtexto1.TabStop = false;
            gbtexto1.Visible = false;
            // 
            // btPalavra
            // 
            btPalavra.Location = new Point(343, 442);
            btPalavra.Name = "btPalavra";
            btPalavra.Size = new Size(100, 25);
            btPalavra.TabIndex = 118;
            btPalavra.Text = "Vazio para Todos";
            btPalavra.UseVisualStyleBackColor = true;
            // 
            // gbitens
            // 
            gbitens.Controls.Add(lbNome);
            gbitens.Controls.Add(btatulizar2);
            gbitens.Controls.Add(tbtotal);
            gbitens.Controls.Add(cbvalor);
            gbitens.Location = new Point(256, 198);
            gbitens.Name = "gbitens";
            gbitens.Size = new Size(240, 97);
            gbitens.TabIndex = 122;
            gbitens.TabStop = false;
            // 
            // lbNome
            // 
            lbNome.AutoSize = true;
            lbNome.Location = new Point(6, 29);
            lbNome.Name = "lbNome";
            lbNome.Size = new Size(0, 13);
            lbNome.TabIndex = 124;
            // 
            // btatulizar2
            // 
            btatulizar2.Location = new Point(77, 62);
            btatulizar2.Name = "btatulizar2";
            btatulizar2.Size = new Size(83, 23);
            btatulizar2.TabIndex = 123;
            btatulizar2.Text = "Atualizar";
            btatulizar2.UseVisualStyleBackColor = true;
            btatulizar2.Click += new System.EventHandler(btatulizar2_Click);
            // 
            // tbtotal
            // 
            tbtotal.Location = new Point(158, 26);
            tbtotal.Name = "tbtotal";
            tbtotal.RightToLeft = RightToLeft.Yes;
            tbtotal.Size = new Size(60, 20);
            tbtotal.TabIndex = 115;
            // 
            // cbvalor
            // 
            cbvalor.AccessibleDescription = " ";
            cbvalor.DropDownStyle = ComboBoxStyle.DropDownList;
            cbvalor.FormattingEnabled = true;
            cbvalor.Location = new Point(77, 23);
            cbvalor.Name = "cbvalor";
            cbvalor.Size = new Size(67, 21);
            cbvalor.TabIndex = 113;
            // 
            // Ref
            // 
            Ref.HeaderText = "Referencia";
            Ref.Name = "Ref";
            // 
            // obj
            // 
            obj.HeaderText = "Objetos";
            obj.Name = "obj";
            // 
            // IncluirObj
            // 
            IncluirObj.HeaderText = "S/N";
            IncluirObj.Name = "IncluirObj";
            // 
            // dgObjeto
            // 
            dgObjeto.AccessibleRole = AccessibleRole.None;
            dgObjeto.AllowUserToAddRows = false;
            dgObjeto.AllowUserToDeleteRows = false;
            dgObjeto.AllowUserToResizeColumns = false;
            dgObjeto.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = Color.WhiteSmoke;
            dgObjeto.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            dgObjeto.BackgroundColor = Color.White;
            dgObjeto.BorderStyle = BorderStyle.Fixed3D;
            dgObjeto.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            dgObjeto.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dgObjeto.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgObjeto.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgObjeto.Columns.AddRange(new DataGridViewColumn[] {
            IncluirObj,
            obj,
            Ref});
            dgObjeto.Location = new Point(6, 198);
            dgObjeto.MultiSelect = false;
            dgObjeto.Name = "dgObjeto";
            dgObjeto.ScrollBars = ScrollBars.Vertical;
            dgObjeto.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgObjeto.Size = new Size(239, 280);
            dgObjeto.TabIndex = 84;
            dgObjeto.CurrentCellDirtyStateChanged += new System.EventHandler(dgObjeto_CurrentCellDirtyStateChanged);
            dgObjeto.ColumnAdded += new DataGridViewColumnEventHandler(dgObjeto_ColumnAdded);
            dgObjeto.CellContentClick += new DataGridViewCellEventHandler(dgObjeto_CellContentClick);
            // 
            // chkSalvar
            // 
            chkSalvar.Location = new Point(144, 7);
            chkSalvar.Name = "chkSalvar";
            chkSalvar.Size = new Size(79, 23);
            chkSalvar.TabIndex = 123;
            chkSalvar.Text = "Gravar";
            chkSalvar.UseVisualStyleBackColor = true;
            chkSalvar.Click += new System.EventHandler(chkSalvar_Click);
            // 
            // frmCriarFiltros
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(581, 483);
            Controls.Add(chkSalvar);
            Controls.Add(gbitens);
            Controls.Add(btPalavra);
            Controls.Add(gbtexto1);
            Controls.Add(dgObjeto);
            Controls.Add(dgBlocos);
            Controls.Add(btBuscar);
            Controls.Add(lbFiltrados);
            Controls.Add(chkApagar);
            Controls.Add(ChkTodasCamadas);
            Controls.Add(chkSelObjetos);
            Controls.Add(btAtualiza);
            Controls.Add(cbGravados);
            Controls.Add(dgCamada);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "frmCriarFiltros";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Criar Filtros";
            Load += new System.EventHandler(frmCriarFiltros_Load);
            ((System.ComponentModel.ISupportInitialize)(dgCamada)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgBlocos)).EndInit();
            gbtexto1.ResumeLayout(false);
            gbtexto1.PerformLayout();
            gbitens.ResumeLayout(false);
            gbitens.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dgObjeto)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
