namespace ZALRINEXUtil
{
	partial class frmOrcamentoConsulta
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOrcamentoConsulta));
            this.txtPesquisa = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbSelecionar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslProcurar = new System.Windows.Forms.ToolStripLabel();
            this.ssPrincipal = new System.Windows.Forms.StatusStrip();
            this.pbPrincipal = new System.Windows.Forms.ToolStripProgressBar();
            this.lbStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.dbgDados = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.bgw = new System.ComponentModel.BackgroundWorker();
            this.toolStrip1.SuspendLayout();
            this.ssPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbgDados)).BeginInit();
            this.SuspendLayout();
            // 
            // txtPesquisa
            // 
            this.txtPesquisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
            this.txtPesquisa.ForeColor = System.Drawing.Color.LightGray;
            this.txtPesquisa.Location = new System.Drawing.Point(115, 2);
            this.txtPesquisa.Name = "txtPesquisa";
            this.txtPesquisa.Size = new System.Drawing.Size(345, 20);
            this.txtPesquisa.TabIndex = 15;
            this.txtPesquisa.Text = "Chave para Pesquisa";
            this.txtPesquisa.Enter += new System.EventHandler(this.txtPesquisa_Enter);
            this.txtPesquisa.Leave += new System.EventHandler(this.txtPesquisa_Leave);
            this.txtPesquisa.TextChanged += new System.EventHandler(this.txtPesquisa_TextChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(104)))), ((int)(((byte)(104)))));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSelecionar,
            this.toolStripSeparator1,
            this.tslProcurar});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(624, 25);
            this.toolStrip1.TabIndex = 14;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbSelecionar
            // 
            this.tsbSelecionar.Enabled = false;
            this.tsbSelecionar.ForeColor = System.Drawing.Color.White;
            this.tsbSelecionar.Image = ((System.Drawing.Image)(resources.GetObject("tsbSelecionar.Image")));
            this.tsbSelecionar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSelecionar.Name = "tsbSelecionar";
            this.tsbSelecionar.Size = new System.Drawing.Size(81, 22);
            this.tsbSelecionar.Text = "Selecionar";
            this.tsbSelecionar.Click += new System.EventHandler(this.tsbSelecionar_Click);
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
            // dbgDados
            // 
            this.dbgDados.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dbgDados.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.GroupBy;
            this.dbgDados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dbgDados.FilterBar = true;
            this.dbgDados.GroupByCaption = "Drag a column header here to group by that column";
            this.dbgDados.Images.Add(((System.Drawing.Image)(resources.GetObject("dbgDados.Images"))));
            this.dbgDados.Location = new System.Drawing.Point(0, 25);
            this.dbgDados.Name = "dbgDados";
            this.dbgDados.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.dbgDados.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.dbgDados.PreviewInfo.ZoomFactor = 75D;
            this.dbgDados.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("dbgDados.PrintInfo.PageSettings")));
            this.dbgDados.Size = new System.Drawing.Size(624, 263);
            this.dbgDados.TabIndex = 18;
            this.dbgDados.Text = "c1TrueDBGrid1";
            this.dbgDados.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.System;
            this.dbgDados.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.dbgDados_RowColChange);
            this.dbgDados.PropBag = resources.GetString("dbgDados.PropBag");
            // 
            // bgw
            // 
            this.bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgw_DoWork);
            this.bgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgw_RunWorkerCompleted);
            // 
            // frmOrcamentoConsulta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 310);
            this.Controls.Add(this.dbgDados);
            this.Controls.Add(this.ssPrincipal);
            this.Controls.Add(this.txtPesquisa);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmOrcamentoConsulta";
            this.Text = "Orçamentos";
            this.Load += new System.EventHandler(this.frmOrcamentoConsulta_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ssPrincipal.ResumeLayout(false);
            this.ssPrincipal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbgDados)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
