/*
 * Builds a small modal form on each call and returns the button that closed it together with the
 * typed text. The caller's default fills the text box, and the text is copied out before the form
 * is disposed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GenericoAlterar
{
    /// <summary>
    /// Resposta de uma InputBox: o botão apertado e o texto digitado.
    /// </summary>
    public class InputBoxResult
    {
        public DialogResult ReturnCode;
        /// <summary>
        /// Stays empty unless the dialog ends with OK, so a cancelled or closed box yields an empty
        /// string, not null.
        /// </summary>
        public string Text = "";
    }

    /// <summary>
    /// Caixa de diálogo modal que pede um texto: mensagem, título e valor padrão; OK devolve o texto digitado.
    /// </summary>
    public static class InputBox
    {
        public static InputBoxResult Show(string mensagem, string titulo, string padrao)
        {
            using (Form caixa = new Form())
            {
                Label lbMensagem = new Label { Text = mensagem, Location = new Point(10, 10), Size = new Size(300, 90) };
                TextBox txtResposta = new TextBox { Text = padrao, Location = new Point(10, 105), Size = new Size(300, 20) };
                Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(154, 135) };
                Button btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Location = new Point(235, 135) };
                caixa.Text = titulo;
                caixa.ClientSize = new Size(320, 165);
                caixa.FormBorderStyle = FormBorderStyle.FixedDialog;
                caixa.StartPosition = FormStartPosition.CenterScreen;
                caixa.Controls.AddRange(new Control[] { lbMensagem, txtResposta, btnOk, btnCancelar });
                // Enter presses OK and Esc presses Cancel; each button carries a DialogResult, so
                // clicking it closes the modal form with that result.
                caixa.AcceptButton = btnOk;
                caixa.CancelButton = btnCancelar;

                InputBoxResult resultado = new InputBoxResult();
                resultado.ReturnCode = caixa.ShowDialog();
                // Closing through the window's close box returns Cancel, so the default text is
                // not echoed back.
                if (resultado.ReturnCode == DialogResult.OK)
                    resultado.Text = txtResposta.Text;
                return resultado;
            }
        }
    }
}
