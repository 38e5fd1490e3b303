using System;
using System.Collections.Generic;
using System.Text;

namespace ZALRINEXUtil
{
    partial class frmMaterialExtra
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMaterialExtra));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnSelecionar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslProcurar = new System.Windows.Forms.ToolStripLabel();
            this.dbgDados = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.txtPesquisa = new System.Windows.Forms.TextBox();
            this.cbBase = new System.Windows.Forms.ComboBox();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbgDados)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnSelecionar,
            this.toolStripSeparator1,
            this.tslProcurar});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(644, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbtnSelecionar
            // 
            this.tsbtnSelecionar.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSelecionar.Image")));
            this.tsbtnSelecionar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSelecionar.Name = "tsbtnSelecionar";
            this.tsbtnSelecionar.Size = new System.Drawing.Size(81, 22);
            this.tsbtnSelecionar.Text = "Selecionar";
            this.tsbtnSelecionar.Click += new System.EventHandler(this.tsbtnSelecionar_Click);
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
            // dbgDados
            // 
            this.dbgDados.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dbgDados.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.GroupBy;
            this.dbgDados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dbgDados.FilterBar = true;
            this.dbgDados.GroupByCaption = "Drag a column header here to group by that column";
            this.dbgDados.Images.Add(((System.Drawing.Image)(resources.GetObject("dbgDados.Images"))));
            this.dbgDados.Location = new System.Drawing.Point(0, 25);
            this.dbgDados.Name = "dbgDados";
            this.dbgDados.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.dbgDados.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.dbgDados.PreviewInfo.ZoomFactor = 75;
            this.dbgDados.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("dbgDados.PrintInfo.PageSettings")));
            this.dbgDados.Size = new System.Drawing.Size(644, 305);
            this.dbgDados.TabIndex = 1;
            this.dbgDados.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.System;
            this.dbgDados.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.dbgDados_RowColChange);
            this.dbgDados.PropBag = resources.GetString("dbgDados.PropBag");
            // 
            // txtPesquisa
            // 
            this.txtPesquisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPesquisa.ForeColor = System.Drawing.Color.LightGray;
            this.txtPesquisa.Location = new System.Drawing.Point(117, 3);
            this.txtPesquisa.Name = "txtPesquisa";
            this.txtPesquisa.Size = new System.Drawing.Size(345, 20);
            this.txtPesquisa.TabIndex = 9;
            this.txtPesquisa.Text = "Chave para Pesquisa";
            this.txtPesquisa.TextChanged += new System.EventHandler(this.txtPesquisa_TextChanged);
            this.txtPesquisa.Leave += new System.EventHandler(this.txtPesquisa_Leave);
            this.txtPesquisa.Enter += new System.EventHandler(this.txtPesquisa_Enter);
            // 
            // cbBase
            // 
            this.cbBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBase.FormattingEnabled = true;
            this.cbBase.Location = new System.Drawing.Point(468, 3);
            this.cbBase.Name = "cbBase";
            this.cbBase.Size = new System.Drawing.Size(121, 21);
            this.cbBase.TabIndex = 10;
            this.cbBase.Visible = false;
            this.cbBase.SelectedIndexChanged += new System.EventHandler(this.cbBase_SelectedIndexChanged);
            this.cbBase.Click += new System.EventHandler(this.cbBase_Click);
            // 
            // frmMaterialExtra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 330);
            this.Controls.Add(this.cbBase);
            this.Controls.Add(this.txtPesquisa);
            this.Controls.Add(this.dbgDados);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmMaterialExtra";
            this.Text = "Material Extra";
            this.Load += new System.EventHandler(this.frmMaterialExtra_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbgDados)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid dbgDados;
        private System.Windows.Forms.ToolStripButton tsbtnSelecionar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tslProcurar;
        private System.Windows.Forms.TextBox txtPesquisa;
        private System.Windows.Forms.ComboBox cbBase;
    }
}
