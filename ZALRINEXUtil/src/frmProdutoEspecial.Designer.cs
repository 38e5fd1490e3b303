namespace ZALRINEXUtil
{
    partial class frmProdutoEspecial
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
            this.components = new System.ComponentModel.Container();
            this.gbInfo = new System.Windows.Forms.GroupBox();
            this.txtTipoProduto = new System.Windows.Forms.TextBox();
            this.txtCorte = new System.Windows.Forms.TextBox();
            this.txtItem = new System.Windows.Forms.TextBox();
            this.lbTipoProduto = new System.Windows.Forms.Label();
            this.lbCorte = new System.Windows.Forms.Label();
            this.lbItem = new System.Windows.Forms.Label();
            this.lbGrupo = new System.Windows.Forms.Label();
            this.cbGrupo = new System.Windows.Forms.ComboBox();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.txtDescricao = new System.Windows.Forms.TextBox();
            this.lbCodigo = new System.Windows.Forms.Label();
            this.lbDescricao = new System.Windows.Forms.Label();
            this.lbCor = new System.Windows.Forms.Label();
            this.lbQtde = new System.Windows.Forms.Label();
            this.txtQtde = new System.Windows.Forms.TextBox();
            this.cbCor = new System.Windows.Forms.ComboBox();
            this.lbPrecoLista = new System.Windows.Forms.Label();
            this.txtValor = new System.Windows.Forms.TextBox();
            this.chkImprimir = new System.Windows.Forms.CheckBox();
            this.lbAltura = new System.Windows.Forms.Label();
            this.txtAltura = new System.Windows.Forms.TextBox();
            this.lbComprimento = new System.Windows.Forms.Label();
            this.lbProfundidade = new System.Windows.Forms.Label();
            this.lbPeso = new System.Windows.Forms.Label();
            this.txtComprimento = new System.Windows.Forms.TextBox();
            this.txtProfundidade = new System.Windows.Forms.TextBox();
            this.txtPeso = new System.Windows.Forms.TextBox();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.gbInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.SuspendLayout();
            // 
            // gbInfo
            // 
            this.gbInfo.BackColor = System.Drawing.Color.Transparent;
            this.gbInfo.Controls.Add(this.txtTipoProduto);
            this.gbInfo.Controls.Add(this.txtCorte);
            this.gbInfo.Controls.Add(this.txtItem);
            this.gbInfo.Controls.Add(this.lbTipoProduto);
            this.gbInfo.Controls.Add(this.lbCorte);
            this.gbInfo.Controls.Add(this.lbItem);
            this.gbInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbInfo.ForeColor = System.Drawing.Color.White;
            this.gbInfo.Location = new System.Drawing.Point(12, 6);
            this.gbInfo.Name = "gbInfo";
            this.gbInfo.Size = new System.Drawing.Size(362, 98);
            this.gbInfo.TabIndex = 1;
            this.gbInfo.TabStop = false;
            this.gbInfo.Text = "Informações";
            // 
            // txtTipoProduto
            // 
            this.txtTipoProduto.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.txtTipoProduto.Location = new System.Drawing.Point(100, 64);
            this.txtTipoProduto.Name = "txtTipoProduto";
            this.txtTipoProduto.ReadOnly = true;
            this.txtTipoProduto.Size = new System.Drawing.Size(249, 20);
            this.txtTipoProduto.TabIndex = 10;
            this.txtTipoProduto.Text = "Especial";
            // 
            // txtCorte
            // 
            this.txtCorte.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.txtCorte.Location = new System.Drawing.Point(100, 41);
            this.txtCorte.Name = "txtCorte";
            this.txtCorte.ReadOnly = true;
            this.txtCorte.Size = new System.Drawing.Size(249, 20);
            this.txtCorte.TabIndex = 9;
            this.txtCorte.Text = "Especial";
            // 
            // txtItem
            // 
            this.txtItem.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.txtItem.ForeColor = System.Drawing.Color.Black;
            this.txtItem.Location = new System.Drawing.Point(100, 19);
            this.txtItem.Name = "txtItem";
            this.txtItem.ReadOnly = true;
            this.txtItem.Size = new System.Drawing.Size(249, 20);
            this.txtItem.TabIndex = 8;
            this.txtItem.Text = "1";
            // 
            // lbTipoProduto
            // 
            this.lbTipoProduto.AutoSize = true;
            this.lbTipoProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTipoProduto.Location = new System.Drawing.Point(11, 71);
            this.lbTipoProduto.Name = "lbTipoProduto";
            this.lbTipoProduto.Size = new System.Drawing.Size(83, 13);
            this.lbTipoProduto.TabIndex = 4;
            this.lbTipoProduto.Text = "Tipo de Produto";
            // 
            // lbCorte
            // 
            this.lbCorte.AutoSize = true;
            this.lbCorte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCorte.Location = new System.Drawing.Point(11, 48);
            this.lbCorte.Name = "lbCorte";
            this.lbCorte.Size = new System.Drawing.Size(32, 13);
            this.lbCorte.TabIndex = 3;
            this.lbCorte.Text = "Corte";
            // 
            // lbItem
            // 
            this.lbItem.AutoSize = true;
            this.lbItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbItem.Location = new System.Drawing.Point(11, 26);
            this.lbItem.Name = "lbItem";
            this.lbItem.Size = new System.Drawing.Size(27, 13);
            this.lbItem.TabIndex = 2;
            this.lbItem.Text = "Item";
            // 
            // lbGrupo
            // 
            this.lbGrupo.AutoSize = true;
            this.lbGrupo.BackColor = System.Drawing.Color.Transparent;
            this.lbGrupo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbGrupo.Location = new System.Drawing.Point(9, 108);
            this.lbGrupo.Name = "lbGrupo";
            this.lbGrupo.Size = new System.Drawing.Size(36, 13);
            this.lbGrupo.TabIndex = 3;
            this.lbGrupo.Text = "Grupo";
            // 
            // cbGrupo
            // 
            this.cbGrupo.BackColor = System.Drawing.SystemColors.Menu;
            this.cbGrupo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGrupo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbGrupo.FormattingEnabled = true;
            this.cbGrupo.Location = new System.Drawing.Point(12, 124);
            this.cbGrupo.Name = "cbGrupo";
            this.cbGrupo.Size = new System.Drawing.Size(362, 21);
            this.cbGrupo.Sorted = true;
            this.cbGrupo.TabIndex = 4;
            this.cbGrupo.SelectedIndexChanged += new System.EventHandler(this.cbGrupo_SelectedIndexChanged);
            // 
            // txtCodigo
            // 
            this.txtCodigo.BackColor = System.Drawing.SystemColors.Menu;
            this.txtCodigo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCodigo.Location = new System.Drawing.Point(12, 168);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(140, 20);
            this.txtCodigo.TabIndex = 10;
            // 
            // txtDescricao
            // 
            this.txtDescricao.BackColor = System.Drawing.SystemColors.Menu;
            this.txtDescricao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescricao.Location = new System.Drawing.Point(158, 168);
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.Size = new System.Drawing.Size(216, 20);
            this.txtDescricao.TabIndex = 11;
            // 
            // lbCodigo
            // 
            this.lbCodigo.AutoSize = true;
            this.lbCodigo.BackColor = System.Drawing.Color.Transparent;
            this.lbCodigo.Location = new System.Drawing.Point(9, 152);
            this.lbCodigo.Name = "lbCodigo";
            this.lbCodigo.Size = new System.Drawing.Size(95, 13);
            this.lbCodigo.TabIndex = 12;
            this.lbCodigo.Text = "Código do Produto";
            // 
            // lbDescricao
            // 
            this.lbDescricao.AutoSize = true;
            this.lbDescricao.BackColor = System.Drawing.Color.Transparent;
            this.lbDescricao.Location = new System.Drawing.Point(155, 152);
            this.lbDescricao.Name = "lbDescricao";
            this.lbDescricao.Size = new System.Drawing.Size(110, 13);
            this.lbDescricao.TabIndex = 13;
            this.lbDescricao.Text = "Descrição do Produto";
            // 
            // lbCor
            // 
            this.lbCor.AutoSize = true;
            this.lbCor.BackColor = System.Drawing.Color.Transparent;
            this.lbCor.Location = new System.Drawing.Point(9, 195);
            this.lbCor.Name = "lbCor";
            this.lbCor.Size = new System.Drawing.Size(23, 13);
            this.lbCor.TabIndex = 15;
            this.lbCor.Text = "Cor";
            // 
            // lbQtde
            // 
            this.lbQtde.AutoSize = true;
            this.lbQtde.BackColor = System.Drawing.Color.Transparent;
            this.lbQtde.Location = new System.Drawing.Point(238, 195);
            this.lbQtde.Name = "lbQtde";
            this.lbQtde.Size = new System.Drawing.Size(33, 13);
            this.lbQtde.TabIndex = 17;
            this.lbQtde.Text = "Qtde.";
            // 
            // txtQtde
            // 
            this.txtQtde.BackColor = System.Drawing.SystemColors.Menu;
            this.txtQtde.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtQtde.Location = new System.Drawing.Point(241, 211);
            this.txtQtde.Name = "txtQtde";
            this.txtQtde.Size = new System.Drawing.Size(133, 20);
            this.txtQtde.TabIndex = 16;
            this.txtQtde.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQtde_KeyPress);
            // 
            // cbCor
            // 
            this.cbCor.BackColor = System.Drawing.SystemColors.Menu;
            this.cbCor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbCor.FormattingEnabled = true;
            this.cbCor.Location = new System.Drawing.Point(12, 211);
            this.cbCor.Name = "cbCor";
            this.cbCor.Size = new System.Drawing.Size(223, 21);
            this.cbCor.TabIndex = 18;
            // 
            // lbPrecoLista
            // 
            this.lbPrecoLista.AutoSize = true;
            this.lbPrecoLista.BackColor = System.Drawing.Color.Transparent;
            this.lbPrecoLista.Location = new System.Drawing.Point(9, 237);
            this.lbPrecoLista.Name = "lbPrecoLista";
            this.lbPrecoLista.Size = new System.Drawing.Size(101, 13);
            this.lbPrecoLista.TabIndex = 20;
            this.lbPrecoLista.Text = "Vlr. Unitário de Lista";
            // 
            // txtValor
            // 
            this.txtValor.BackColor = System.Drawing.SystemColors.Menu;
            this.txtValor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtValor.Location = new System.Drawing.Point(12, 253);
            this.txtValor.Name = "txtValor";
            this.txtValor.Size = new System.Drawing.Size(268, 20);
            this.txtValor.TabIndex = 19;
            // 
            // chkImprimir
            // 
            this.chkImprimir.AutoSize = true;
            this.chkImprimir.BackColor = System.Drawing.Color.Transparent;
            this.chkImprimir.Location = new System.Drawing.Point(290, 256);
            this.chkImprimir.Name = "chkImprimir";
            this.chkImprimir.Size = new System.Drawing.Size(84, 17);
            this.chkImprimir.TabIndex = 21;
            this.chkImprimir.Text = "Flag Imprimir";
            this.chkImprimir.UseVisualStyleBackColor = false;
            // 
            // lbAltura
            // 
            this.lbAltura.AutoSize = true;
            this.lbAltura.BackColor = System.Drawing.Color.Transparent;
            this.lbAltura.Location = new System.Drawing.Point(9, 280);
            this.lbAltura.Name = "lbAltura";
            this.lbAltura.Size = new System.Drawing.Size(34, 13);
            this.lbAltura.TabIndex = 23;
            this.lbAltura.Text = "Altura";
            // 
            // txtAltura
            // 
            this.txtAltura.BackColor = System.Drawing.SystemColors.Menu;
            this.txtAltura.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAltura.Location = new System.Drawing.Point(12, 296);
            this.txtAltura.Name = "txtAltura";
            this.txtAltura.Size = new System.Drawing.Size(83, 20);
            this.txtAltura.TabIndex = 22;
            // 
            // lbComprimento
            // 
            this.lbComprimento.AutoSize = true;
            this.lbComprimento.BackColor = System.Drawing.Color.Transparent;
            this.lbComprimento.Location = new System.Drawing.Point(101, 280);
            this.lbComprimento.Name = "lbComprimento";
            this.lbComprimento.Size = new System.Drawing.Size(68, 13);
            this.lbComprimento.TabIndex = 25;
            this.lbComprimento.Text = "Comprimento";
            // 
            // lbProfundidade
            // 
            this.lbProfundidade.AutoSize = true;
            this.lbProfundidade.BackColor = System.Drawing.Color.Transparent;
            this.lbProfundidade.Location = new System.Drawing.Point(195, 280);
            this.lbProfundidade.Name = "lbProfundidade";
            this.lbProfundidade.Size = new System.Drawing.Size(70, 13);
            this.lbProfundidade.TabIndex = 27;
            this.lbProfundidade.Text = "Profundidade";
            // 
            // lbPeso
            // 
            this.lbPeso.AutoSize = true;
            this.lbPeso.BackColor = System.Drawing.Color.Transparent;
            this.lbPeso.Location = new System.Drawing.Point(288, 280);
            this.lbPeso.Name = "lbPeso";
            this.lbPeso.Size = new System.Drawing.Size(31, 13);
            this.lbPeso.TabIndex = 29;
            this.lbPeso.Text = "Peso";
            // 
            // txtComprimento
            // 
            this.txtComprimento.BackColor = System.Drawing.SystemColors.Menu;
            this.txtComprimento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtComprimento.Location = new System.Drawing.Point(104, 296);
            this.txtComprimento.Name = "txtComprimento";
            this.txtComprimento.Size = new System.Drawing.Size(83, 20);
            this.txtComprimento.TabIndex = 30;
            // 
            // txtProfundidade
            // 
            this.txtProfundidade.BackColor = System.Drawing.SystemColors.Menu;
            this.txtProfundidade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProfundidade.Location = new System.Drawing.Point(197, 296);
            this.txtProfundidade.Name = "txtProfundidade";
            this.txtProfundidade.Size = new System.Drawing.Size(83, 20);
            this.txtProfundidade.TabIndex = 31;
            // 
            // txtPeso
            // 
            this.txtPeso.BackColor = System.Drawing.SystemColors.Menu;
            this.txtPeso.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPeso.Location = new System.Drawing.Point(291, 296);
            this.txtPeso.Name = "txtPeso";
            this.txtPeso.Size = new System.Drawing.Size(83, 20);
            this.txtPeso.TabIndex = 32;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Location = new System.Drawing.Point(84, 327);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(68, 23);
            this.btnCancelar.TabIndex = 34;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Location = new System.Drawing.Point(13, 327);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(68, 23);
            this.btnOk.TabIndex = 33;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // frmProdutoEspecial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(104)))), ((int)(((byte)(104)))));
            this.ClientSize = new System.Drawing.Size(386, 358);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtPeso);
            this.Controls.Add(this.txtProfundidade);
            this.Controls.Add(this.txtComprimento);
            this.Controls.Add(this.lbPeso);
            this.Controls.Add(this.lbProfundidade);
            this.Controls.Add(this.lbComprimento);
            this.Controls.Add(this.lbAltura);
            this.Controls.Add(this.txtAltura);
            this.Controls.Add(this.chkImprimir);
            this.Controls.Add(this.lbPrecoLista);
            this.Controls.Add(this.txtValor);
            this.Controls.Add(this.cbCor);
            this.Controls.Add(this.lbQtde);
            this.Controls.Add(this.txtQtde);
            this.Controls.Add(this.lbCor);
            this.Controls.Add(this.lbDescricao);
            this.Controls.Add(this.lbCodigo);
            this.Controls.Add(this.txtDescricao);
            this.Controls.Add(this.txtCodigo);
            this.Controls.Add(this.cbGrupo);
            this.Controls.Add(this.lbGrupo);
            this.Controls.Add(this.gbInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmProdutoEspecial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Incluir Produto Especial";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmProdutoEspecial_Paint);
            this.Load += new System.EventHandler(this.frmProdutoEspecial_Load);
            this.gbInfo.ResumeLayout(false);
            this.gbInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbInfo;
        private System.Windows.Forms.TextBox txtTipoProduto;
        private System.Windows.Forms.TextBox txtCorte;
        private System.Windows.Forms.TextBox txtItem;
        private System.Windows.Forms.Label lbTipoProduto;
        private System.Windows.Forms.Label lbCorte;
        private System.Windows.Forms.Label lbItem;
        private System.Windows.Forms.Label lbGrupo;
        private System.Windows.Forms.ComboBox cbGrupo;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.TextBox txtDescricao;
        private System.Windows.Forms.Label lbCodigo;
        private System.Windows.Forms.Label lbDescricao;
        private System.Windows.Forms.Label lbCor;
        private System.Windows.Forms.Label lbQtde;
        private System.Windows.Forms.TextBox txtQtde;
        private System.Windows.Forms.ComboBox cbCor;
        private System.Windows.Forms.Label lbPrecoLista;
        private System.Windows.Forms.TextBox txtValor;
        private System.Windows.Forms.CheckBox chkImprimir;
        private System.Windows.Forms.Label lbAltura;
        private System.Windows.Forms.TextBox txtAltura;
        private System.Windows.Forms.Label lbComprimento;
        private System.Windows.Forms.Label lbProfundidade;
        private System.Windows.Forms.Label lbPeso;
        private System.Windows.Forms.TextBox txtComprimento;
        private System.Windows.Forms.TextBox txtProfundidade;
        private System.Windows.Forms.TextBox txtPeso;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ErrorProvider err;
    }
}
