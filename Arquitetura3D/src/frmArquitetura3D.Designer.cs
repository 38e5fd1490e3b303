using System.ComponentModel;
using System.Windows.Forms;

namespace Arquitetura3d
{
    partial class frmArquitetura3D
    {
        private IContainer components = null;
        private VectorDraw.Professional.Control.vdCanvas cnvDesenho;
        private MenuStrip msPrincipal;
        private ToolStripMenuItem tsmiOrcamento;
        private ToolStripMenuItem tsmiAbrirOrcamento;
        private ToolStripMenuItem tsmiProdutosSemPreco;
        private ToolStripMenuItem tsmiResumoCortes;
        private ToolStripMenuItem tsmiProdutoEspecial;
        private ToolStripMenuItem tsmiCodigosTrocados;
        private ToolStripMenuItem tsmiMaterialExtra;
        private ToolStripMenuItem tsmiDetalhesOrcamento;
        private ToolStripLabel lbAlturaParede;
        private ToolStripTextBox txtAlturaParede;
        private ToolStripLabel lbEspessuraParede;
        private ToolStripTextBox txtEspessuraParede;
        private ToolStripLabel lbComprimentoParede;
        private ToolStripTextBox txtComprimentoParede;
        private ToolStripLabel lbAlturaPorta;
        private ToolStripTextBox txtAlturaPorta;
        private ToolStripLabel lbComprimentoPorta;
        private ToolStripTextBox txtComprimentoPorta;
        private ToolStripLabel lbAlturaJanela;
        private ToolStripTextBox txtAlturaJanela;
        private ToolStripLabel lbComprimentoJanela;
        private ToolStripTextBox txtComprimentoJanela;
        private ToolStripLabel lbPeitoril;
        private ToolStripTextBox txtPeitoril;
        private ToolStripLabel lbCor;
        private ToolStripTextBox txtCor;
        private ToolStripLabel lbTipo;
        private ToolStripComboBox cbTipo;
        private ToolStripLabel lbReferencia;
        private ToolStripComboBox cbReferencia;
        private ToolStrip tsArquitetura;
        private vdLayersComboBox.vdLayersCombo cbCamadas;
        private ToolStripControlHost tschCamadas;
        private ToolStripMenuItem tsmiArquitetura;
        private ToolStripMenuItem tsmiParede;
        private ToolStripMenuItem tsmiConverter3D;
        private ToolStripMenuItem tsmiApagar3D;
        private ToolStripMenuItem tsmiEspelhar;
        private ToolStripMenuItem tsmiTeto;
        private ToolStripMenuItem tsmiPiso;
        private ToolStripMenuItem tsmiTextura;
        private ToolStripMenuItem tsmiArquivo;
        private ToolStripMenuItem tsmiExportarPdf;
        private ToolStripMenuItem tsmiFerramentas;
        private ToolStripMenuItem tsmiFiltros;
        private ToolStripMenuItem tsmiAtalhos;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cnvDesenho = new VectorDraw.Professional.Control.vdCanvas();
            this.msPrincipal = new System.Windows.Forms.MenuStrip();
            this.tsmiOrcamento = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAbrirOrcamento = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProdutosSemPreco = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResumoCortes = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProdutoEspecial = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCodigosTrocados = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMaterialExtra = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDetalhesOrcamento = new System.Windows.Forms.ToolStripMenuItem();
            this.lbAlturaParede = new System.Windows.Forms.ToolStripLabel();
            this.txtAlturaParede = new System.Windows.Forms.ToolStripTextBox();
            this.lbEspessuraParede = new System.Windows.Forms.ToolStripLabel();
            this.txtEspessuraParede = new System.Windows.Forms.ToolStripTextBox();
            this.lbComprimentoParede = new System.Windows.Forms.ToolStripLabel();
            this.txtComprimentoParede = new System.Windows.Forms.ToolStripTextBox();
            this.lbAlturaPorta = new System.Windows.Forms.ToolStripLabel();
            this.txtAlturaPorta = new System.Windows.Forms.ToolStripTextBox();
            this.lbComprimentoPorta = new System.Windows.Forms.ToolStripLabel();
            this.txtComprimentoPorta = new System.Windows.Forms.ToolStripTextBox();
            this.lbAlturaJanela = new System.Windows.Forms.ToolStripLabel();
            this.txtAlturaJanela = new System.Windows.Forms.ToolStripTextBox();
            this.lbComprimentoJanela = new System.Windows.Forms.ToolStripLabel();
            this.txtComprimentoJanela = new System.Windows.Forms.ToolStripTextBox();
            this.lbPeitoril = new System.Windows.Forms.ToolStripLabel();
            this.txtPeitoril = new System.Windows.Forms.ToolStripTextBox();
            this.lbCor = new System.Windows.Forms.ToolStripLabel();
            this.txtCor = new System.Windows.Forms.ToolStripTextBox();
            this.lbTipo = new System.Windows.Forms.ToolStripLabel();
            this.cbTipo = new System.Windows.Forms.ToolStripComboBox();
            this.lbReferencia = new System.Windows.Forms.ToolStripLabel();
            this.cbReferencia = new System.Windows.Forms.ToolStripComboBox();
            this.tsArquitetura = new System.Windows.Forms.ToolStrip();
            this.cbCamadas = new vdLayersComboBox.vdLayersCombo();
            this.tschCamadas = new System.Windows.Forms.ToolStripControlHost(this.cbCamadas);
            this.tsmiArquitetura = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiParede = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConverter3D = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiApagar3D = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEspelhar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTeto = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPiso = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTextura = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiArquivo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportarPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFerramentas = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFiltros = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAtalhos = new System.Windows.Forms.ToolStripMenuItem();
            this.msPrincipal.SuspendLayout();
            this.tsArquitetura.SuspendLayout();
            this.SuspendLayout();
            // 
            // cnvDesenho
            // 
            this.cnvDesenho.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cnvDesenho.Name = "cnvDesenho";
            this.cnvDesenho.TabIndex = 0;
            // 
            // msPrincipal
            // 
            this.msPrincipal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiArquivo,
            this.tsmiArquitetura,
            this.tsmiFerramentas,
            this.tsmiOrcamento});
            this.msPrincipal.Name = "msPrincipal";
            this.msPrincipal.TabIndex = 1;
            // 
            // tsArquitetura
            // 
            this.tsArquitetura.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tschCamadas,
            this.lbAlturaParede,
            this.txtAlturaParede,
            this.lbEspessuraParede,
            this.txtEspessuraParede,
            this.lbComprimentoParede,
            this.txtComprimentoParede,
            this.lbAlturaPorta,
            this.txtAlturaPorta,
            this.lbComprimentoPorta,
            this.txtComprimentoPorta,
            this.lbAlturaJanela,
            this.txtAlturaJanela,
            this.lbComprimentoJanela,
            this.txtComprimentoJanela,
            this.lbPeitoril,
            this.txtPeitoril,
            this.lbCor,
            this.txtCor,
            this.lbTipo,
            this.cbTipo,
            this.lbReferencia,
            this.cbReferencia});
            this.tsArquitetura.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.tsArquitetura.Name = "tsArquitetura";
            this.tsArquitetura.TabIndex = 2;
            // 
            // tschCamadas
            // 
            this.tschCamadas.Name = "tschCamadas";
            this.tschCamadas.Size = new System.Drawing.Size(240, 21);
            this.cbCamadas.MaximumSize = new System.Drawing.Size(240, 21);
            this.cbCamadas.MinimumSize = new System.Drawing.Size(240, 21);
            // 
            // lbAlturaParede
            // 
            this.lbAlturaParede.Text = "Altura parede";
            // 
            // txtAlturaParede
            // 
            this.txtAlturaParede.Name = "txtAlturaParede";
            this.txtAlturaParede.Size = new System.Drawing.Size(40, 25);
            this.txtAlturaParede.Text = "2.80";
            // 
            // lbEspessuraParede
            // 
            this.lbEspessuraParede.Text = "Espessura";
            // 
            // txtEspessuraParede
            // 
            this.txtEspessuraParede.Name = "txtEspessuraParede";
            this.txtEspessuraParede.Size = new System.Drawing.Size(40, 25);
            this.txtEspessuraParede.Text = "0.15";
            // 
            // lbComprimentoParede
            // 
            this.lbComprimentoParede.Text = "Comprimento";
            // 
            // txtComprimentoParede
            // 
            this.txtComprimentoParede.Name = "txtComprimentoParede";
            this.txtComprimentoParede.Size = new System.Drawing.Size(40, 25);
            this.txtComprimentoParede.Text = "4.00";
            // 
            // lbAlturaPorta
            // 
            this.lbAlturaPorta.Text = "Altura porta";
            // 
            // txtAlturaPorta
            // 
            this.txtAlturaPorta.Name = "txtAlturaPorta";
            this.txtAlturaPorta.Size = new System.Drawing.Size(40, 25);
            this.txtAlturaPorta.Text = "2.10";
            // 
            // lbComprimentoPorta
            // 
            this.lbComprimentoPorta.Text = "Compr. porta";
            // 
            // txtComprimentoPorta
            // 
            this.txtComprimentoPorta.Name = "txtComprimentoPorta";
            this.txtComprimentoPorta.Size = new System.Drawing.Size(40, 25);
            this.txtComprimentoPorta.Text = "0.80";
            // 
            // lbAlturaJanela
            // 
            this.lbAlturaJanela.Text = "Altura janela";
            // 
            // txtAlturaJanela
            // 
            this.txtAlturaJanela.Name = "txtAlturaJanela";
            this.txtAlturaJanela.Size = new System.Drawing.Size(40, 25);
            this.txtAlturaJanela.Text = "1.20";
            // 
            // lbComprimentoJanela
            // 
            this.lbComprimentoJanela.Text = "Compr. janela";
            // 
            // txtComprimentoJanela
            // 
            this.txtComprimentoJanela.Name = "txtComprimentoJanela";
            this.txtComprimentoJanela.Size = new System.Drawing.Size(40, 25);
            this.txtComprimentoJanela.Text = "1.50";
            // 
            // lbPeitoril
            // 
            this.lbPeitoril.Text = "Peitoril";
            // 
            // txtPeitoril
            // 
            this.txtPeitoril.Name = "txtPeitoril";
            this.txtPeitoril.Size = new System.Drawing.Size(40, 25);
            this.txtPeitoril.Text = "0.90";
            // 
            // lbCor
            // 
            this.lbCor.Text = "Cor";
            // 
            // txtCor
            // 
            this.txtCor.Name = "txtCor";
            this.txtCor.Size = new System.Drawing.Size(40, 25);
            this.txtCor.Text = "8";
            // 
            // lbTipo
            // 
            this.lbTipo.Text = "Tipo";
            // 
            // cbTipo
            // 
            this.cbTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTipo.Items.AddRange(new object[] {
            "",
            "PORTA",
            "JANELA"});
            this.cbTipo.Name = "cbTipo";
            this.cbTipo.Size = new System.Drawing.Size(80, 25);
            this.cbTipo.SelectedIndexChanged += new System.EventHandler(this.cbTipo_SelectedIndexChanged);
            // 
            // lbReferencia
            // 
            this.lbReferencia.Text = "Referência";
            // 
            // cbReferencia
            // 
            this.cbReferencia.Name = "cbReferencia";
            this.cbReferencia.Size = new System.Drawing.Size(120, 25);
            // 
            // tsmiArquitetura
            // 
            this.tsmiArquitetura.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiParede,
            this.tsmiConverter3D,
            this.tsmiApagar3D,
            this.tsmiEspelhar,
            this.tsmiTeto,
            this.tsmiPiso,
            this.tsmiTextura});
            this.tsmiArquitetura.Name = "tsmiArquitetura";
            this.tsmiArquitetura.Text = "A&rquitetura";
            // 
            // tsmiParede
            // 
            this.tsmiParede.Name = "tsmiParede";
            this.tsmiParede.Text = "Desenhar &parede";
            this.tsmiParede.Click += new System.EventHandler(this.tsmiParede_Click);
            // 
            // tsmiConverter3D
            // 
            this.tsmiConverter3D.Name = "tsmiConverter3D";
            this.tsmiConverter3D.Text = "&Converter em 3D";
            this.tsmiConverter3D.Click += new System.EventHandler(this.tsmiConverter3D_Click);
            // 
            // tsmiApagar3D
            // 
            this.tsmiApagar3D.Name = "tsmiApagar3D";
            this.tsmiApagar3D.Text = "&Apagar 3D";
            this.tsmiApagar3D.Click += new System.EventHandler(this.tsmiApagar3D_Click);
            // 
            // tsmiEspelhar
            // 
            this.tsmiEspelhar.Name = "tsmiEspelhar";
            this.tsmiEspelhar.Text = "&Espelhar porta/janela";
            this.tsmiEspelhar.Click += new System.EventHandler(this.tsmiEspelhar_Click);
            // 
            // tsmiTeto
            // 
            this.tsmiTeto.Name = "tsmiTeto";
            this.tsmiTeto.Text = "&Teto";
            this.tsmiTeto.Click += new System.EventHandler(this.tsmiTeto_Click);
            // 
            // tsmiPiso
            // 
            this.tsmiPiso.Name = "tsmiPiso";
            this.tsmiPiso.Text = "P&iso";
            this.tsmiPiso.Click += new System.EventHandler(this.tsmiPiso_Click);
            // 
            // tsmiTextura
            // 
            this.tsmiTextura.Name = "tsmiTextura";
            this.tsmiTextura.Text = "Te&xtura da camada";
            this.tsmiTextura.Click += new System.EventHandler(this.tsmiTextura_Click);
            // 
            // tsmiArquivo
            // 
            this.tsmiArquivo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExportarPdf});
            this.tsmiArquivo.Name = "tsmiArquivo";
            this.tsmiArquivo.Text = "Ar&quivo";
            // 
            // tsmiExportarPdf
            // 
            this.tsmiExportarPdf.Name = "tsmiExportarPdf";
            this.tsmiExportarPdf.Text = "Exportar &PDF...";
            this.tsmiExportarPdf.Click += new System.EventHandler(this.tsmiExportarPdf_Click);
            // 
            // tsmiFerramentas
            // 
            this.tsmiFerramentas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFiltros,
            this.tsmiAtalhos});
            this.tsmiFerramentas.Name = "tsmiFerramentas";
            this.tsmiFerramentas.Text = "&Ferramentas";
            // 
            // tsmiFiltros
            // 
            this.tsmiFiltros.Name = "tsmiFiltros";
            this.tsmiFiltros.Text = "&Filtros";
            this.tsmiFiltros.Click += new System.EventHandler(this.tsmiFiltros_Click);
            // 
            // tsmiAtalhos
            // 
            this.tsmiAtalhos.Name = "tsmiAtalhos";
            this.tsmiAtalhos.Text = "&Atalhos";
            this.tsmiAtalhos.Click += new System.EventHandler(this.tsmiAtalhos_Click);
            // 
            // tsmiOrcamento
            // 
            this.tsmiOrcamento.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAbrirOrcamento,
            this.tsmiProdutosSemPreco,
            this.tsmiResumoCortes,
            this.tsmiProdutoEspecial,
            this.tsmiCodigosTrocados,
            this.tsmiMaterialExtra,
            this.tsmiDetalhesOrcamento});
            this.tsmiOrcamento.Name = "tsmiOrcamento";
            this.tsmiOrcamento.Text = "&Orçamento";
            // 
            // tsmiAbrirOrcamento
            // 
            this.tsmiAbrirOrcamento.Name = "tsmiAbrirOrcamento";
            this.tsmiAbrirOrcamento.Text = "&Abrir...";
            this.tsmiAbrirOrcamento.Click += new System.EventHandler(this.tsmiAbrirOrcamento_Click);
            // 
            // tsmiProdutosSemPreco
            // 
            this.tsmiProdutosSemPreco.Enabled = false;
            this.tsmiProdutosSemPreco.Name = "tsmiProdutosSemPreco";
            this.tsmiProdutosSemPreco.Text = "Produtos sem preço";
            this.tsmiProdutosSemPreco.Click += new System.EventHandler(this.tsmiProdutosSemPreco_Click);
            // 
            // tsmiResumoCortes
            // 
            this.tsmiResumoCortes.Enabled = false;
            this.tsmiResumoCortes.Name = "tsmiResumoCortes";
            this.tsmiResumoCortes.Text = "Resumo de cortes";
            this.tsmiResumoCortes.Click += new System.EventHandler(this.tsmiResumoCortes_Click);
            // 
            // tsmiProdutoEspecial
            // 
            this.tsmiProdutoEspecial.Enabled = false;
            this.tsmiProdutoEspecial.Name = "tsmiProdutoEspecial";
            this.tsmiProdutoEspecial.Text = "Produto especial";
            this.tsmiProdutoEspecial.Click += new System.EventHandler(this.tsmiProdutoEspecial_Click);
            // 
            // tsmiCodigosTrocados
            // 
            this.tsmiCodigosTrocados.Enabled = false;
            this.tsmiCodigosTrocados.Name = "tsmiCodigosTrocados";
            this.tsmiCodigosTrocados.Text = "Códigos trocados";
            this.tsmiCodigosTrocados.Click += new System.EventHandler(this.tsmiCodigosTrocados_Click);
            // 
            // tsmiMaterialExtra
            // 
            this.tsmiMaterialExtra.Enabled = false;
            this.tsmiMaterialExtra.Name = "tsmiMaterialExtra";
            this.tsmiMaterialExtra.Text = "Material extra";
            this.tsmiMaterialExtra.Click += new System.EventHandler(this.tsmiMaterialExtra_Click);
            // 
            // tsmiDetalhesOrcamento
            // 
            this.tsmiDetalhesOrcamento.Enabled = false;
            this.tsmiDetalhesOrcamento.Name = "tsmiDetalhesOrcamento";
            this.tsmiDetalhesOrcamento.Text = "Detalhes do orçamento";
            this.tsmiDetalhesOrcamento.Click += new System.EventHandler(this.tsmiDetalhesOrcamento_Click);
            // 
            // frmArquitetura3D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.cnvDesenho);
            this.Controls.Add(this.tsArquitetura);
            this.Controls.Add(this.msPrincipal);
            this.MainMenuStrip = this.msPrincipal;
            this.Name = "frmArquitetura3D";
            this.Text = "Arquitetura 3D";
            this.msPrincipal.ResumeLayout(false);
            this.msPrincipal.PerformLayout();
            this.tsArquitetura.ResumeLayout(false);
            this.tsArquitetura.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
