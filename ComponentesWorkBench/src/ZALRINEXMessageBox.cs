using System;
using System.Windows.Forms;
using System.Drawing;
using System.Net.Mail;
using BLLControleUsuarioAplicacao;

namespace ComponentesWorkBench
{
    /// <summary>
    /// CLASSE WBCMESSAGEBOX - POP-UP PERSONALIZADO WB
    /// </summary>
    public class ZALRINEXMessageBox : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnDetalhes;
        private System.Windows.Forms.Label lblMensagem;
        private System.Windows.Forms.Panel pnDetalhes;
        private System.Windows.Forms.TextBox txtDetalhe;
        private System.Windows.Forms.Button btnEmail;
        private System.Windows.Forms.Button btnCopiarTexto;
        private System.Windows.Forms.Label lblMsgAcao;

        // Declara uma variável do tipo ZALRINEXMessageBox para poder ser acessada por toda a classe
        private static ZALRINEXMessageBox msb;

        // Esta é a variável que contém o valor do botão apertado, retornado por ShowBox
        private static String btn;

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //Em um método base que sobrescreve o dispose é necessário verificar que
            // disposing está setado como verdadeiro, e que components != null
            if ((disposing && components != null))
            {
                // todos os componentes em todos os status serão liberados
                components.Dispose();
            }
            // despose também será chamado na classe base.
            base.Dispose(disposing);
        }

        /// <summary>
        /// inicialização componentes
        /// </summary>
        private void InitializeComponent()
        {
            btnOk = new System.Windows.Forms.Button();
            lblMensagem = new System.Windows.Forms.Label();
            pnDetalhes = new System.Windows.Forms.Panel();
            btnEmail = new System.Windows.Forms.Button();
            btnCopiarTexto = new System.Windows.Forms.Button();
            txtDetalhe = new System.Windows.Forms.TextBox();
            btnDetalhes = new System.Windows.Forms.Button();
            lblMsgAcao = new System.Windows.Forms.Label();
            pnDetalhes.SuspendLayout();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.BackColor = System.Drawing.Color.Transparent;
            btnOk.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnOk.Location = new System.Drawing.Point(297, 79);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 0;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = false;
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // 
            // lblMensagem
            // 
            lblMensagem.AutoSize = true;
            lblMensagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte) (0)));
            lblMensagem.Location = new System.Drawing.Point(12, 13);
            lblMensagem.Name = "lblMensagem";
            lblMensagem.Size = new System.Drawing.Size(41, 13);
            lblMensagem.TabIndex = 2;
            lblMensagem.Text = "label1";
            // 
            // pnDetalhes
            // 
            pnDetalhes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnDetalhes.Controls.Add(btnEmail);
            pnDetalhes.Controls.Add(btnCopiarTexto);
            pnDetalhes.Controls.Add(txtDetalhe);
            pnDetalhes.Location = new System.Drawing.Point(12, 108);
            pnDetalhes.Name = "pnDetalhes";
            pnDetalhes.Size = new System.Drawing.Size(360, 91);
            pnDetalhes.TabIndex = 3;
            // 
            // btnEmail
            // 
            btnEmail.FlatAppearance.BorderSize = 0;
            btnEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnEmail.Image = global::ComponentesWorkBench.Properties.Resources.email_go;
            btnEmail.Location = new System.Drawing.Point(246, 65);
            btnEmail.Name = "btnEmail";
            btnEmail.Size = new System.Drawing.Size(114, 23);
            btnEmail.TabIndex = 5;
            btnEmail.Text = "Enviar por Email";
            btnEmail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnEmail.UseVisualStyleBackColor = true;
            btnEmail.Click += new System.EventHandler(button2_Click);
            // 
            // btnCopiarTexto
            // 
            btnCopiarTexto.FlatAppearance.BorderSize = 0;
            btnCopiarTexto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCopiarTexto.Image = global::ComponentesWorkBench.Properties.Resources._22;
            btnCopiarTexto.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnCopiarTexto.Location = new System.Drawing.Point(149, 65);
            btnCopiarTexto.Name = "btnCopiarTexto";
            btnCopiarTexto.Size = new System.Drawing.Size(91, 23);
            btnCopiarTexto.TabIndex = 4;
            btnCopiarTexto.Text = "Copiar Texto";
            btnCopiarTexto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnCopiarTexto.UseVisualStyleBackColor = true;
            btnCopiarTexto.Click += new System.EventHandler(button1_Click);
            // 
            // txtDetalhe
            // 
            txtDetalhe.BackColor = System.Drawing.Color.LightSteelBlue;
            txtDetalhe.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtDetalhe.Location = new System.Drawing.Point(0, -1);
            txtDetalhe.Multiline = true;
            txtDetalhe.Name = "txtDetalhe";
            txtDetalhe.ReadOnly = true;
            txtDetalhe.Size = new System.Drawing.Size(360, 66);
            txtDetalhe.TabIndex = 4;
            // 
            // btnDetalhes
            // 
            btnDetalhes.BackColor = System.Drawing.Color.Transparent;
            btnDetalhes.FlatAppearance.BorderSize = 0;
            btnDetalhes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnDetalhes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnDetalhes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnDetalhes.Image = global::ComponentesWorkBench.Properties.Resources._33;
            btnDetalhes.Location = new System.Drawing.Point(12, 79);
            btnDetalhes.Name = "btnDetalhes";
            btnDetalhes.Size = new System.Drawing.Size(74, 23);
            btnDetalhes.TabIndex = 1;
            btnDetalhes.Text = "Detalhes";
            btnDetalhes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnDetalhes.UseVisualStyleBackColor = false;
            btnDetalhes.Click += new System.EventHandler(btnDetalhes_Click);
            // 
            // lblMsgAcao
            // 
            lblMsgAcao.BackColor = System.Drawing.Color.Transparent;
            lblMsgAcao.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte) (0)));
            lblMsgAcao.Location = new System.Drawing.Point(92, 79);
            lblMsgAcao.Name = "lblMsgAcao";
            lblMsgAcao.Size = new System.Drawing.Size(199, 23);
            lblMsgAcao.TabIndex = 4;
            lblMsgAcao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblMsgAcao.Visible = false;
            // 
            // ZALRINEXMessageBox
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.LightSteelBlue;
            ClientSize = new System.Drawing.Size(384, 205);
            ControlBox = false;
            Controls.Add(lblMsgAcao);
            Controls.Add(pnDetalhes);
            Controls.Add(lblMensagem);
            Controls.Add(btnDetalhes);
            Controls.Add(btnOk);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ZALRINEXMessageBox";
            Opacity = 0.9;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "ZALRINEXMessageBox";
            Paint += new System.Windows.Forms.PaintEventHandler(ZALRINEXMessageBox_Paint);
            pnDetalhes.ResumeLayout(false);
            pnDetalhes.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// True while the details panel is expanded; btnDetalhes_Click flips it together with the
        /// size and icon.
        /// </summary>
        private bool controle = false;

        /// <summary>
        /// CONSTRUTOR
        /// </summary>
        public ZALRINEXMessageBox()
        {
            // necessário para suporte do Windows Form Designer
            InitializeComponent();

            // Adicionando código depois da InitializeComponent()
            Size = new Size(400, 150);
            // At 150 pixels high the panel lies below the visible area; controle false matches
            // this collapsed state.
            pnDetalhes.Visible = false;
        }

        /// <summary>
        /// MOSTRAR POP-UP COM MSG E EXIBIÇÃO DO BTN OK
        /// </summary>
        /// <param name="txtMensagem">Mensagem a ser exibida</param>
        /// <returns>descreve o botão apertado em cada instante
        /// "1", no caso só tem o botão Ok</returns>
        public static String ShowBox(String txtMensagem)
        {
            msb = new ZALRINEXMessageBox();
            msb.lblMensagem.Text = txtMensagem;
            msb.ShowDialog();
            // btn is static and shared by every box: this returns the value left by the most
            // recent OK click of any box, or null if none has happened yet.
            return btn;
        }

        /// <summary>
        /// MOSTRAR POP-UP COM MSG E EXIBIÇÃO DO BTN OK
        /// E COM TITULO DA JANELA
        /// </summary>
        /// <param name="txtMensagem">Mensagem a ser exibida</param>
        /// <param name="txtTitulo">Titulo da janela</param>
        /// <returns>descreve o botão apertado em cada instante
        /// "1", no caso só tem o botão Ok</returns>
        public static String ShowBox(String txtMensagem, String txtTitulo)
        {
            msb = new ZALRINEXMessageBox();
            msb.lblMensagem.Text = txtMensagem;
            msb.Text = txtTitulo;
            msb.ShowDialog();
            return btn;
        }

        /// <summary>
        /// MOSTRAR POP-UP COM MSG E EXIBIÇÃO DO BTN OK
        /// E PARA MOSTRAR TELA DE ERRO
        /// </summary>
        /// <param name="txtMensagem">Mensagem a ser exibida</param>
        /// <param name="txtTitulo">Titulo da janela</param>
        /// <param name="txtErro">Mensagem de Erro do sistema</param>
        /// <returns>descreve o botão apertado em cada instante
        /// "1", no caso só tem o botão Ok</returns>
        public static String ShowBox(String txtMensagem, String txtTitulo, String txtErro)
        {
            msb = new ZALRINEXMessageBox();
            msb.lblMensagem.Text = txtMensagem;
            msb.Text = txtTitulo;
            // Only this overload fills the details, yet the Details button shows in every
            // overload, so copy and email may carry empty text.
            msb.txtDetalhe.Text = txtErro;
            msb.ShowDialog();
            return btn;
        }

        /// <summary>
        /// ACAO CLICK BOTÃO OK
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            btn = "1";
            // Disposing the modal form closes it, so the ShowDialog call in ShowBox returns; btn
            // is set first so the caller reads "1".
            Dispose();
        }

        /// <summary>
        /// ACAO CLICK BOTÃO DETALHES
        /// </summary>
        private void btnDetalhes_Click(object sender, EventArgs e)
        {
            if (controle == false)
            {
                // 241 = 150 + 91, the panel's height, so growing the form reveals the panel placed
                // at y 108 below the buttons.
                Size = new Size(400, 241);
                pnDetalhes.Visible = true;
                controle = true;
                btnDetalhes.Image = global::ComponentesWorkBench.Properties.Resources._34;
            }
            else
            {
                Size = new Size(400, 150);
                pnDetalhes.Visible = false;
                controle = false;
                btnDetalhes.Image = global::ComponentesWorkBench.Properties.Resources._33;
            }
        }

        /// <summary>
        /// Desenhar Paint
        /// </summary>
        private void ZALRINEXMessageBox_Paint(object sender, PaintEventArgs e)
        {
            Rectangle f = new Rectangle(0, 0, (this.Width - 1), (this.Height - 1));
            Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(f,
                Color.LightSteelBlue, Color.White, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
            e.Graphics.FillRectangle(b, f);
        }

        /// <summary>
        /// Botão copiar conteudo da caixa de texto
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            // Passing true keeps the text on the clipboard after the application exits.
            System.Windows.Forms.Clipboard.SetDataObject(txtDetalhe.Text.ToString(), true);
        }

        /// <summary>
        /// Enviar Email
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            String x = "";
            // compor body da mensagem com parametros passados na criação do objeto
            String body =
                "<div style='font-family:Arial, Helvetica, sans-serif; font-size:11px; color:#333333; " +
                "border:1px solid #CECCB6; background-color:#FFFCC8; padding:6px 10px 6px 10px; width:600px; line-height:18px'>" +
                "<div style='color:#23106C; font-size:16px; border-bottom:1px dashed #E0BD90; padding-bottom:4px'>" +
                "<b>WorkBench | </b>" +
                "Relatório de Erro</div>" +
                "<div style='clear:both; height:6px;'><font></font></div>" +
                "<b>Nome: </b> " + BusPermissoes.NomeUsuario + "<br>" +
                "<b>Login: </b> " + BusPermissoes.UsuarioLogin + "<br>" +
                "<b>Perfil: </b> " + BusPermissoes.Perfil + "<br>" +
                "<b>Data: </b> " + DateTime.Now + "<br>" +
                "<b>Erro: </b> " + txtDetalhe.Text +
                "<br>" +
                "</div>";

            MailMessage Mensagem = new MailMessage("sistema@app.example", "suporte@app.example");

            Mensagem.Subject = "Erro Aplicação ZALRINEX";
            Mensagem.Body = body;
            // The body is HTML, and the user and error values go into it as they are.
            Mensagem.IsBodyHtml = true;
            Mensagem.Priority = System.Net.Mail.MailPriority.High;

            // Send is synchronous, so the dialog stops responding until the server accepts or
            // fails.
            // The server comes from the configuration file's system.net/mailSettings.
            SmtpClient smtp = new SmtpClient();
            try
            {
                smtp.Send(Mensagem);
                x = "Email enviado.";
                // Disabled only after a successful send, so a failed attempt can be retried.
                btnEmail.Enabled = false;
            }
            catch
            {
                // Every send failure ends here and is shown only as label text; nothing reaches
                // the caller.
                x = "Erro ao enviar Email.";
            }
            // Hidden until the first send attempt; it shares the button row between Details and
            // OK.
            lblMsgAcao.Visible = true;
            lblMsgAcao.Text = x;
        }
    }
}
