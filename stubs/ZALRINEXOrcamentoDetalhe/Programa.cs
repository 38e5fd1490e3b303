// Stand-in for the budget-detail program ZALRINEXOrcamentoDetalhe.exe, which is another program and
// not in this repo: it only shows the argument it was started with (ciphered by the caller).
using System;
using System.Windows.Forms;

static class Programa
{
    [STAThread]
    static void Main(string[] args)
    {
        var argumento = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, Text = string.Join(" ", args) };
        var tela = new Form { Text = "ZALRINEXOrcamentoDetalhe", WindowState = FormWindowState.Maximized };
        tela.Controls.Add(argumento);
        Application.Run(tela);
    }
}
