using System.ComponentModel;
using System.Windows.Forms;

namespace Arquitetura3d
{
    partial class frmArquitetura3D
    {
        private IContainer components = null;
        private Panel pnlDesenho;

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
            this.pnlDesenho = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlDesenho
            // 
            this.pnlDesenho.BackColor = System.Drawing.Color.Black;
            this.pnlDesenho.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDesenho.Name = "pnlDesenho";
            this.pnlDesenho.TabIndex = 0;
            // 
            // frmArquitetura3D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.pnlDesenho);
            this.Name = "frmArquitetura3D";
            this.Text = "Arquitetura 3D";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
