namespace ZALRINEXUtil
{
    partial class frmProdutosSemPreco
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProdutosSemPreco));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbSair = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslProcurar = new System.Windows.Forms.ToolStripLabel();
            this.txtPesquisa = new System.Windows.Forms.TextBox();
            this.dbgDados = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbgDados)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSair,
            this.toolStripSeparator1,
            this.tslProcurar});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbSair
            // 
            resources.ApplyResources(this.tsbSair, "tsbSair");
            this.tsbSair.Name = "tsbSair";
            this.tsbSair.Click += new System.EventHandler(this.tsbSair_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tslProcurar
            // 
            this.tslProcurar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tslProcurar, "tslProcurar");
            this.tslProcurar.Name = "tslProcurar";
            // 
            // txtPesquisa
            // 
            resources.ApplyResources(this.txtPesquisa, "txtPesquisa");
            this.txtPesquisa.ForeColor = System.Drawing.Color.LightGray;
            this.txtPesquisa.Name = "txtPesquisa";
            this.txtPesquisa.Enter += new System.EventHandler(this.txtPesquisa_Enter);
            this.txtPesquisa.Leave += new System.EventHandler(this.txtPesquisa_Leave);
            this.txtPesquisa.TextChanged += new System.EventHandler(this.txtPesquisa_TextChanged);
            // 
            // dbgDados
            // 
            resources.ApplyResources(this.dbgDados, "dbgDados");
            this.dbgDados.Images.Add(((System.Drawing.Image)(resources.GetObject("dbgDados.Images"))));
            this.dbgDados.Name = "dbgDados";
            this.dbgDados.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.dbgDados.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.dbgDados.PreviewInfo.ZoomFactor = 75D;
            this.dbgDados.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("dbgDados.PrintInfo.PageSettings")));
            this.dbgDados.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.System;
            this.dbgDados.PropBag = resources.GetString("dbgDados.PropBag");
            // 
            // frmProdutosSemPreco
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dbgDados);
            this.Controls.Add(this.txtPesquisa);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmProdutosSemPreco";
            this.Load += new System.EventHandler(this.frmProdutosSemPreco_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbgDados)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbSair;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tslProcurar;
        private System.Windows.Forms.TextBox txtPesquisa;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid dbgDados;
    }
}
