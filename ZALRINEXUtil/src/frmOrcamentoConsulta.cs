using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ZALRINEXUtil
{
	public partial class frmOrcamentoConsulta : Form
	{
		private ZALNONO.Orcamentos.BusOrclst busOrclst;
		private FuncoesUteis.Funcoes funcoes;
		private ConfigIdioma.ConfigIdioma configIdioma;
		private System.Windows.Forms.TextBox txtPesquisa;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsbSelecionar;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripLabel tslProcurar;
		private System.Windows.Forms.StatusStrip ssPrincipal;
		private System.Windows.Forms.ToolStripProgressBar pbPrincipal;
		private System.Windows.Forms.ToolStripStatusLabel lbStatus;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid dbgDados;
		private System.ComponentModel.BackgroundWorker bgw;
		private System.Data.DataSet dsDados = new System.Data.DataSet();
		private bool processo = false;
		private string codigo = "";
		private bool flag = false;

		/// <summary>
		///	Campos de ordenação e pesquisa
		/// </summary>
		private string[] camposTabela =
			{
				"orclst.orclst_numero",
				"orclst.orclst_cli_nome",
				"orclst.orclst_revisao",
				"orclst.orclst_cadastro",
				"orclst.orclst_total1"
			};

		public frmOrcamentoConsulta()
		{
			InitializeComponent();
		}

		private void bgw_DoWork(object sender, DoWorkEventArgs e)
		{
			busOrclst = new ZALNONO.Orcamentos.BusOrclst();
			// Runs on the worker thread; only the data fetch happens here, and controls are
			// touched in RunWorkerCompleted back on the UI thread.
			dsDados = busOrclst.DadosGrid();
		}

		private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				ComponentesWorkBench.ZALRINEXMessageBox.ShowBox(new ConfigIdioma.ConfigIdioma().RetornaMensagem("frmBaseCadastro_msgErroAcao"), new ConfigIdioma.ConfigIdioma().RetornaMensagem("frmBaseCadastro_msgAtencao"), e.Error.ToString());
				return;
			}
			// Set before binding so TextChanged and RowColChange, which check this flag, only
			// touch the grid once a table exists.
			processo = true;

			dbgDados.DataSource = dsDados.Tables[0];

			MontarGrid();
			// Runs after MontarGrid so the placeholder and group caption are applied to the grid
			// as it was just configured.
			MudarIdioma(BLLControleUsuarioAplicacao.BusPermissoes.Linguagem);
		}

		#region Métodos
		/// <summary>
		/// Retorna o código selecionado
		/// </summary>
		public string ShowPesquisa(IWin32Window Owner)
		{
			ShowDialog(Owner);

			// The code is returned only when the Select button closed the form; closing any other
			// way yields an empty string even if a row was highlighted.
			if (flag)
				return codigo;
			else
				return "";
		}
		#endregion

		#region Eventos
		/// <summary>
		/// Carrega os dados ao abrir o formulário
		/// </summary>
		private void frmOrcamentoConsulta_Load(object sender, EventArgs e)
		{
			bgw.RunWorkerAsync();
		}
		#endregion

		#region Funções
			#region tsbSelecionar_Click
			/// <summary>
			/// Marca a flag como true e fecha o form
			/// </summary>
			private void tsbSelecionar_Click(object sender, EventArgs e)
			{
				flag = true;

				Close();
			}
			#endregion

			#region MontarGrid
			/// <summary>
			/// Rotina que monta as propriedades do Grid
			/// </summary>
			public void MontarGrid()
			{
				configIdioma = new ConfigIdioma.ConfigIdioma();

				try
				{
					FuncoesUteis.Funcoes f = new FuncoesUteis.Funcoes();
					f.Banco = BLLControleUsuarioAplicacao.BusPermissoes.DiretorioDados + @"\mob_usuario.mdb";

					f.CustomizarDBGrid(dbgDados, camposTabela, true);
				}
				catch (Exception exc)
				{
					ComponentesWorkBench.ZALRINEXMessageBox.ShowBox(configIdioma.RetornaMensagem("frmBaseCadastro_msgErroAcao"), configIdioma.RetornaMensagem("frmBaseCadastro_msgAtencao"), exc.ToString());
				}
			}
			#endregion
			#region MudarIdioma
			/// <summary>
			/// Modifica o idioma dos campes de texto do formulário
			/// </summary>
			public void MudarIdioma(string idioma)
			{
				BLLControleUsuarioAplicacao.BusPermissoes.Linguagem = idioma;

				configIdioma = new ConfigIdioma.ConfigIdioma();
				configIdioma.MudaCultura(idioma);

				this.Text = configIdioma.RetornaMensagem("frmOrcamentos_titulo");

				//texto default da pequisa
				txtPesquisa.Text = configIdioma.RetornaMensagem("frmOrcamentos_txtPesquisa");
				txtPesquisa.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Italic);
				txtPesquisa.ForeColor = Color.LightGray;
				txtPesquisa.BackColor = Color.White;

				if (dbgDados.GroupByAreaVisible)
					dbgDados.GroupByCaption = configIdioma.RetornaMensagem("dgvDados_Grupo");
			}
			#endregion

			#region Controle do Evento da caixa de Texto
			/// <summary>
			/// Def/Ini as Propriedades da caixa de Texto de Pesquisa
			/// </summary>
			private void txtPesquisa_Leave(object sender, EventArgs e)
			{
				configIdioma = new ConfigIdioma.ConfigIdioma();

				if (txtPesquisa.Text == string.Empty)
				{
					txtPesquisa.Text = configIdioma.RetornaMensagem("frmOrcamentos_txtPesquisa");
					txtPesquisa.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Italic);
					txtPesquisa.ForeColor = Color.LightGray;
				}
			}

			/// <summary>
			/// Def/Ini as Propriedades da caixa de Texto de Pesquisa
			/// </summary>
			private void txtPesquisa_Enter(object sender, EventArgs e)
			{
				// Clearing on entry removes the placeholder, and TextChanged then filters on an
				// empty string, which matches every row.
				txtPesquisa.Clear();
				txtPesquisa.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
				txtPesquisa.ForeColor = Color.Black;
			}

			/// <summary>
			/// Escapa o texto para uso em um filtro Like
			/// </summary>
			private static string EscaparLike(string valor)
			{
				// Wildcards and brackets become a one-character bracket class, e.g. "50%"
				// becomes "50[%]", and a quote is doubled.
				return new FuncoesUteis.Funcoes().EscaparLike(valor.Replace("'", "''"));
			}

			/// <summary>
			/// Controla a mudança de texto na textbox de pesquisa
			/// </summary>
			private void txtPesquisa_TextChanged(object sender, EventArgs e)
			{
				funcoes = new FuncoesUteis.Funcoes();

				string comandoFiltro = "";
				string textoFiltro = EscaparLike(txtPesquisa.Text);
				// The escaped text goes inside single quotes of a DataView RowFilter: '*', '%',
				// '[' and ']' are bracketed so they match literally, and a quote is doubled so it
				// cannot end the string literal early.
				comandoFiltro = "orclst_numero Like '%" + textoFiltro + "%' OR orclst_cli_nome Like '%" + textoFiltro + "%'";

				// Ten or more characters that form a valid date also match the register date.
				if (txtPesquisa.Text.Length > 9)
				{
					if (funcoes.ValidaData(txtPesquisa.Text))
					{
						// RowFilter date literals go between '#' marks; FormataData with mode 2
						// supplies the format the filter expects.
						comandoFiltro += " OR orclst_cadastro = #" + funcoes.FormataData(txtPesquisa.Text, 2) + "#";
					}
				}

				comandoFiltro += " OR orclst_revisao Like '%" + textoFiltro + "%'";

				if (funcoes.ValidaDecimal(txtPesquisa.Text))
					comandoFiltro += " OR orclst_total1 =" + funcoes.TrocaValor(txtPesquisa.Text, ",", ".");

				configIdioma = new ConfigIdioma.ConfigIdioma();
				// Skips filtering while the placeholder text is shown or before the data has
				// loaded, since setting the placeholder also raises TextChanged and dsDados has no
				// table until the worker completes.
				if (txtPesquisa.Text != configIdioma.RetornaMensagem("frmOrcamentos_txtPesquisa") && processo)
				{
					dsDados.Tables[0].DefaultView.RowFilter = comandoFiltro;

					// No visible rows after filtering turns the box red as a no-match signal; any
					// match restores the normal style.
					if (dbgDados.Splits[0].Rows.Count < 1)
					{
						txtPesquisa.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Italic);
						txtPesquisa.ForeColor = Color.White;
						txtPesquisa.BackColor = Color.Red;
					}
					else
					{
						txtPesquisa.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
						txtPesquisa.ForeColor = Color.Black;
						txtPesquisa.BackColor = Color.White;
					}
				}
			}
			#endregion

			#region dbgDados_RowColChange
			/// <summary>
			/// Atualiza as informações de registro quando o usuário pula de linha
			/// </summary>
			private void dbgDados_RowColChange(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
			{
				// Row is -1 when no row is current; the number is kept only when non-empty, and
				// the Select button is enabled from then on.
				if (dbgDados.Row > -1 && processo)
				{
					if (dbgDados.Splits[0].DisplayColumns["orclst_numero"].DataColumn.Text != string.Empty)
					{
						tsbSelecionar.Enabled = true;
						codigo = dbgDados.Splits[0].DisplayColumns["orclst_numero"].DataColumn.Text;
					}
				}
			}
			#endregion
		#endregion
	}
}
