using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ZALRINEXUtil
{
    partial class frmResumoCortes
    {
        private IContainer components = null;
        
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmResumoCortes));
            this.dbgDados = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.txtPesquisa = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbSair = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslProcurar = new System.Windows.Forms.ToolStripLabel();
            this.lbTotal = new System.Windows.Forms.Label();
            this.lbTotalValor = new System.Windows.Forms.Label();
            this.tsbExportarExcel = new System.Windows.Forms.ToolStripButton();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dbgDados)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dbgDados
            // 
            this.dbgDados.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dbgDados.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dbgDados.CaptionHeight = 17;
            this.dbgDados.GroupByCaption = "Drag a column header here to group by that column";
            this.dbgDados.Images.Add(((System.Drawing.Image)(resources.GetObject("dbgDados.Images"))));
            this.dbgDados.Location = new System.Drawing.Point(0, 25);
            this.dbgDados.Name = "dbgDados";
            this.dbgDados.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.dbgDados.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.dbgDados.PreviewInfo.ZoomFactor = 75D;
            this.dbgDados.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("dbgDados.PrintInfo.PageSettings")));
            this.dbgDados.Size = new System.Drawing.Size(624, 261);
            this.dbgDados.TabIndex = 14;
            this.dbgDados.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.System;
            this.dbgDados.PropBag = resources.GetString("dbgDados.PropBag");
            // 
            // txtPesquisa
            // 
            this.txtPesquisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
            this.txtPesquisa.ForeColor = System.Drawing.Color.LightGray;
            this.txtPesquisa.Location = new System.Drawing.Point(220, 2);
            this.txtPesquisa.Name = "txtPesquisa";
            this.txtPesquisa.Size = new System.Drawing.Size(345, 20);
            this.txtPesquisa.TabIndex = 13;
            this.txtPesquisa.Text = "Chave para Pesquisa";
            this.txtPesquisa.Enter += new System.EventHandler(this.txtPesquisa_Enter);
            this.txtPesquisa.Leave += new System.EventHandler(this.txtPesquisa_Leave);
            this.txtPesquisa.TextChanged += new System.EventHandler(this.txtPesquisa_TextChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(104)))), ((int)(((byte)(104)))));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSair,
            this.tsbExportarExcel,
            this.toolStripSeparator1,
            this.tslProcurar});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(624, 25);
            this.toolStrip1.TabIndex = 12;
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
            // lbTotal
            // 
            this.lbTotal.AutoSize = true;
            this.lbTotal.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTotal.Location = new System.Drawing.Point(316, 290);
            this.lbTotal.Name = "lbTotal";
            this.lbTotal.Size = new System.Drawing.Size(44, 16);
            this.lbTotal.TabIndex = 15;
            this.lbTotal.Text = "Total";
            // 
            // lbTotalValor
            // 
            this.lbTotalValor.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTotalValor.Location = new System.Drawing.Point(366, 290);
            this.lbTotalValor.Name = "lbTotalValor";
            this.lbTotalValor.Size = new System.Drawing.Size(100, 16);
            this.lbTotalValor.TabIndex = 16;
            this.lbTotalValor.Text = "label1";
            this.lbTotalValor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tsbExportarExcel
            // 
            this.tsbExportarExcel.ForeColor = System.Drawing.Color.White;
            this.tsbExportarExcel.Image = global::ZALRINEXUtil.Properties.Resources.page_white_excel;
            this.tsbExportarExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExportarExcel.Name = "tsbExportarExcel";
            this.tsbExportarExcel.Size = new System.Drawing.Size(125, 22);
            this.tsbExportarExcel.Text = "Exportar para Excel";
            this.tsbExportarExcel.Click += new System.EventHandler(this.tsbExportarExcel_Click);
            // 
            // frmResumoCortes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 310);
            this.Controls.Add(this.lbTotalValor);
            this.Controls.Add(this.lbTotal);
            this.Controls.Add(this.dbgDados);
            this.Controls.Add(this.txtPesquisa);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmResumoCortes";
            this.Text = "Resumo de Cortes";
            this.Load += new System.EventHandler(this.frmResumoCortes_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dbgDados)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
