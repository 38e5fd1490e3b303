using System.ComponentModel;
using System.Windows.Forms;

namespace ZALRINEXUtil
{
    partial class frmImpressaoDBGrid
    {
        private IContainer components = null;
        private FlowLayoutPanel flpPaginas;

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
            this.flpPaginas = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flpPaginas
            // 
            this.flpPaginas.AutoScroll = true;
            this.flpPaginas.BackColor = System.Drawing.Color.Gray;
            this.flpPaginas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpPaginas.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpPaginas.Name = "flpPaginas";
            this.flpPaginas.TabIndex = 0;
            this.flpPaginas.WrapContents = false;
            // 
            // frmImpressaoDBGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(880, 600);
            this.Controls.Add(this.flpPaginas);
            this.Name = "frmImpressaoDBGrid";
            this.Text = "Visualizar Impressão";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
