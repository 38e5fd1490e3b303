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
            this.msPrincipal.SuspendLayout();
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
            this.tsmiOrcamento});
            this.msPrincipal.Name = "msPrincipal";
            this.msPrincipal.TabIndex = 1;
            // 
            // tsmiOrcamento
            // 
            this.tsmiOrcamento.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAbrirOrcamento,
            this.tsmiProdutosSemPreco,
            this.tsmiResumoCortes,
            this.tsmiProdutoEspecial,
            this.tsmiCodigosTrocados,
            this.tsmiMaterialExtra});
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
            // frmArquitetura3D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.cnvDesenho);
            this.Controls.Add(this.msPrincipal);
            this.MainMenuStrip = this.msPrincipal;
            this.Name = "frmArquitetura3D";
            this.Text = "Arquitetura 3D";
            this.msPrincipal.ResumeLayout(false);
            this.msPrincipal.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
