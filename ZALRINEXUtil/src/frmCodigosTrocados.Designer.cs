namespace ZALRINEXUtil
{
    partial class frmCodigosTrocados
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCodigosTrocados));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbSair = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslProcurar = new System.Windows.Forms.ToolStripLabel();
            this.txtPesquisa = new System.Windows.Forms.TextBox();
            this.cmsPrincipal = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiExcluir = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAbrir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSalvar = new System.Windows.Forms.ToolStripMenuItem();
            this.ssPrincipal = new System.Windows.Forms.StatusStrip();
            this.pbPrincipal = new System.Windows.Forms.ToolStripProgressBar();
            this.lbStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.bgw = new System.ComponentModel.BackgroundWorker();
            this.dbgDados = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tsmiImprimir = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1.SuspendLayout();
            this.cmsPrincipal.SuspendLayout();
            this.ssPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbgDados)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(104)))), ((int)(((byte)(104)))));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSair,
            this.toolStripSeparator1,
            this.tslProcurar});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(624, 25);
            this.toolStrip1.TabIndex = 13;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbSair
            // 
            this.tsbSair.ForeColor = System.Drawing.Color.White;
            this.tsbSair.Image = ((System.Drawing.Image)(resources.GetObject("tsbSair.Image")));
            this.tsbSair.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSair.Name = "tsbSair";
            this.tsbSair.Size = new System.Drawing.Size(62, 22);
            this.tsbSair.Text = "Fechar";
            this.tsbSair.Click += new System.EventHandler(this.tsbSair_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tslProcurar
            // 
            this.tslProcurar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tslProcurar.Image = ((System.Drawing.Image)(resources.GetObject("tslProcurar.Image")));
            this.tslProcurar.Name = "tslProcurar";
            this.tslProcurar.Size = new System.Drawing.Size(16, 22);
            this.tslProcurar.Text = "Procurar";
            // 
            // txtPesquisa
            // 
            this.txtPesquisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
            this.txtPesquisa.ForeColor = System.Drawing.Color.LightGray;
            this.txtPesquisa.Location = new System.Drawing.Point(97, 2);
            this.txtPesquisa.Name = "txtPesquisa";
            this.txtPesquisa.Size = new System.Drawing.Size(345, 20);
            this.txtPesquisa.TabIndex = 14;
            this.txtPesquisa.Text = "Chave para Pesquisa";
            this.txtPesquisa.TextChanged += new System.EventHandler(this.txtPesquisa_TextChanged);
            this.txtPesquisa.Leave += new System.EventHandler(this.txtPesquisa_Leave);
            this.txtPesquisa.Enter += new System.EventHandler(this.txtPesquisa_Enter);
            // 
            // cmsPrincipal
            // 
            this.cmsPrincipal.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cmsPrincipal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExcluir,
            this.toolStripSeparator2,
            this.tsmiAbrir,
            this.tsmiSalvar,
            this.tsmiImprimir});
            this.cmsPrincipal.Name = "cmsPrincipal";
            this.cmsPrincipal.Size = new System.Drawing.Size(153, 120);
            this.cmsPrincipal.Opening += new System.ComponentModel.CancelEventHandler(this.cmsPrincipal_Opening);
            // 
            // tsmiExcluir
            // 
            this.tsmiExcluir.Image = global::ZALRINEXUtil.Properties.Resources.excluir;
            this.tsmiExcluir.Name = "tsmiExcluir";
            this.tsmiExcluir.Size = new System.Drawing.Size(152, 22);
            this.tsmiExcluir.Text = "Excluir";
            this.tsmiExcluir.Click += new System.EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // tsmiAbrir
            // 
            this.tsmiAbrir.Image = ((System.Drawing.Image)(resources.GetObject("tsmiAbrir.Image")));
            this.tsmiAbrir.Name = "tsmiAbrir";
            this.tsmiAbrir.Size = new System.Drawing.Size(152, 22);
            this.tsmiAbrir.Text = "Abrir";
            this.tsmiAbrir.Click += new System.EventHandler(this.tsmiAbrir_Click);
            // 
            // tsmiSalvar
            // 
            this.tsmiSalvar.Image = global::ZALRINEXUtil.Properties.Resources.Save;
            this.tsmiSalvar.Name = "tsmiSalvar";
            this.tsmiSalvar.Size = new System.Drawing.Size(152, 22);
            this.tsmiSalvar.Text = "Salvar";
            this.tsmiSalvar.Click += new System.EventHandler(this.tsmiSalvar_Click);
            // 
            // ssPrincipal
            // 
            this.ssPrincipal.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ssPrincipal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pbPrincipal,
            this.lbStatus});
            this.ssPrincipal.Location = new System.Drawing.Point(0, 288);
            this.ssPrincipal.Name = "ssPrincipal";
            this.ssPrincipal.Size = new System.Drawing.Size(624, 22);
            this.ssPrincipal.TabIndex = 17;
            this.ssPrincipal.Text = "statusStrip1";
            // 
            // pbPrincipal
            // 
            this.pbPrincipal.Name = "pbPrincipal";
            this.pbPrincipal.Size = new System.Drawing.Size(150, 16);
            this.pbPrincipal.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // lbStatus
            // 
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(78, 17);
            this.lbStatus.Text = "Carregando...";
            // 
            // bgw
            // 
            this.bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgw_DoWork);
            this.bgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgw_RunWorkerCompleted);
            // 
            // dbgDados
            // 
            this.dbgDados.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dbgDados.ContextMenuStrip = this.cmsPrincipal;
            this.dbgDados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dbgDados.GroupByCaption = "Drag a column header here to group by that column";
            this.dbgDados.Images.Add(((System.Drawing.Image)(resources.GetObject("dbgDados.Images"))));
            this.dbgDados.Location = new System.Drawing.Point(0, 25);
            this.dbgDados.Name = "dbgDados";
            this.dbgDados.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.dbgDados.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.dbgDados.PreviewInfo.ZoomFactor = 75D;
            this.dbgDados.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("dbgDados.PrintInfo.PageSettings")));
            this.dbgDados.Size = new System.Drawing.Size(624, 285);
            this.dbgDados.TabIndex = 15;
            this.dbgDados.Text = "c1TrueDBGrid1";
            this.dbgDados.PropBag = resources.GetString("dbgDados.PropBag");
            // 
            // tsmiImprimir
            // 
            this.tsmiImprimir.Image = ((System.Drawing.Image)(resources.GetObject("tsmiImprimir.Image")));
            this.tsmiImprimir.Name = "tsmiImprimir";
            this.tsmiImprimir.Size = new System.Drawing.Size(152, 22);
            this.tsmiImprimir.Text = "Imprimir";
            this.tsmiImprimir.Click += new System.EventHandler(this.tsmiImprimir_Click);
            // 
            // frmCodigosTrocados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(104)))), ((int)(((byte)(104)))));
            this.ClientSize = new System.Drawing.Size(624, 310);
            this.Controls.Add(this.ssPrincipal);
            this.Controls.Add(this.dbgDados);
            this.Controls.Add(this.txtPesquisa);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmCodigosTrocados";
            this.Text = "Códigos Trocados";
            this.Load += new System.EventHandler(this.frmCodigosTrocados_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.cmsPrincipal.ResumeLayout(false);
            this.ssPrincipal.ResumeLayout(false);
            this.ssPrincipal.PerformLayout();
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
        private System.Windows.Forms.StatusStrip ssPrincipal;
        private System.Windows.Forms.ToolStripProgressBar pbPrincipal;
        private System.Windows.Forms.ToolStripStatusLabel lbStatus;
        private System.ComponentModel.BackgroundWorker bgw;
        private System.Windows.Forms.ContextMenuStrip cmsPrincipal;
        private System.Windows.Forms.ToolStripMenuItem tsmiExcluir;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbrir;
        private System.Windows.Forms.ToolStripMenuItem tsmiSalvar;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolStripMenuItem tsmiImprimir;
    }
}
