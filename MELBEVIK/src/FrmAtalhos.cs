/*
 * A dialog that lists command entries, each a comma-separated "name,alias,..." string, as rows in
 * a property grid whose dropdowns offer that row's aliases. ReceberLista has to supply the strings
 * before Load turns them into grid rows. Editing a row's value adds or removes aliases in that
 * row's list. Aceitar writes every row back to a per-user file in the same comma layout.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GenericoAlterar;

namespace MELBEVIK{public class FrmAtalhos:System.Windows.Forms.Form {
#region  Variables

#endregion
#region "Funcoes"
#endregion
#region "Construtor Destrutor"
// -------------------------------
public FrmAtalhos() : base() {

	//Essa chamada é requerida pelo Windows Form Designer.
	InitializeComponent();
}
// -------------------------------
protected override void Dispose(bool disposing) {
	// Only the designer-created components are released here, and only when disposing is called
	// explicitly.
	if (disposing && components != null) {
		components.Dispose();
	}
	base.Dispose(disposing);
}
#endregion
#region  Windows Form Designer generated code
//OBSERVACAO: O procedimento a seguir é exigido pelo Windows Form Designer
//Pode ser modificado usando o Windows Form Designer.  
//Não o modifique usando o editor de códigos.

private System.Windows.Forms.Button btAceitar;

/// <summary>
/// Until ReceberLista replaces it, this list is empty and Load builds no rows.
/// </summary>
private ArrayList ListaAtalhos = new ArrayList();

public void ReceberLista(ArrayList Lista)
{
	// Keeps the caller's list itself, not a copy. Call this before the form loads, since Load
	// reads it.
	ListaAtalhos = Lista;
}

private System.ComponentModel.IContainer components;
private void InitializeComponent()
{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MELBEVIK.FrmAtalhos));
			this.pgAtalhos = new PropertyGridEx.PropertyGridEx();
			this.btAceitar = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pgAtalhos
			// 
			this.pgAtalhos.DocCommentDescription.AutoEllipsis = true;
			this.pgAtalhos.DocCommentDescription.Cursor = System.Windows.Forms.Cursors.Default;
			this.pgAtalhos.DocCommentDescription.Location = new System.Drawing.Point(3, 18);
			this.pgAtalhos.DocCommentDescription.Name = "";
			this.pgAtalhos.DocCommentDescription.Size = new System.Drawing.Size(434, 37);
			this.pgAtalhos.DocCommentDescription.TabIndex = 1;
			this.pgAtalhos.DocCommentImage = null;
			this.pgAtalhos.DocCommentTitle.Cursor = System.Windows.Forms.Cursors.Default;
			this.pgAtalhos.DocCommentTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.pgAtalhos.DocCommentTitle.Location = new System.Drawing.Point(3, 3);
			this.pgAtalhos.DocCommentTitle.Name = "";
			this.pgAtalhos.DocCommentTitle.Size = new System.Drawing.Size(434, 15);
			this.pgAtalhos.DocCommentTitle.TabIndex = 0;
			this.pgAtalhos.DocCommentTitle.UseMnemonic = false;
			this.pgAtalhos.Location = new System.Drawing.Point(3, 1);
			this.pgAtalhos.Name = "pgAtalhos";
			this.pgAtalhos.Size = new System.Drawing.Size(440, 509);
			this.pgAtalhos.TabIndex = 0;
			this.pgAtalhos.ToolStrip.AccessibleName = "ToolBar";
			this.pgAtalhos.ToolStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.pgAtalhos.ToolStrip.AllowMerge = false;
			this.pgAtalhos.ToolStrip.AutoSize = false;
			this.pgAtalhos.ToolStrip.CanOverflow = false;
			this.pgAtalhos.ToolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.pgAtalhos.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.pgAtalhos.ToolStrip.Location = new System.Drawing.Point(0, 1);
			this.pgAtalhos.ToolStrip.Name = "";
			this.pgAtalhos.ToolStrip.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
			this.pgAtalhos.ToolStrip.Size = new System.Drawing.Size(440, 25);
			this.pgAtalhos.ToolStrip.TabIndex = 1;
			this.pgAtalhos.ToolStrip.TabStop = true;
			this.pgAtalhos.ToolStrip.Text = "PropertyGridToolBar";
			this.pgAtalhos.Click += new System.EventHandler(this.pgAtalhos_Click);
			this.pgAtalhos.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgAtalhos_PropertyValueChanged);

			// 
			// btAceitar
			// 
			this.btAceitar.Location = new System.Drawing.Point(348, 522);
			this.btAceitar.Name = "btAceitar";
			this.btAceitar.Size = new System.Drawing.Size(95, 28);
			this.btAceitar.TabIndex = 1;
			this.btAceitar.Text = "Aceitar";
			this.btAceitar.UseVisualStyleBackColor = true;
			this.btAceitar.Click += new System.EventHandler(this.btAceitar_Click);
			// 
			// FrmAtalhos
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(446, 557);
			this.Controls.Add(this.btAceitar);
			this.Controls.Add(this.pgAtalhos);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmAtalhos";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Atalhos";
			this.Load += new System.EventHandler(this.FrmAtalhos_Load);
			this.ResumeLayout(false);
}
#endregion

private PropertyGridEx.PropertyGridEx pgAtalhos;
private void FrmAtalhos_Load(object sender, System.EventArgs e)
{
	pgAtalhos.ShowCustomProperties = true;
	// Clearing first means a second Load rebuilds the rows instead of doubling them.
	pgAtalhos.Item.Clear();
	for (int I = 0; I < ListaAtalhos.Count; I++) {
		string Elemento = ListaAtalhos[I].ToString();
		// Field 0 is the command name and the rest are its aliases. For example, "Linha,L,LI"
		// gives name "Linha" and aliases ["L","LI"].
		string[] ListaCitens = Elemento.Split(',');
		ArrayList VetorCitens = new ArrayList();
		for (int J = 1; J < ListaCitens.Length; J++) {
			VetorCitens.Add(ListaCitens[J].Trim());
		}
		string ItemInicial = "";
		if (ListaCitens.Length > 1) {
			ItemInicial = ListaCitens[1].Trim();
		}
		// The first alias becomes the shown value, and a name with no aliases starts with an empty
		// value.
		pgAtalhos.Item.Add(ListaCitens[0], ItemInicial, false, "Atalhos", "", true);
		pgAtalhos.Item[pgAtalhos.Item.Count - 1].DisplayMember = ItemInicial;
		pgAtalhos.Item[pgAtalhos.Item.Count - 1].Datasource = VetorCitens;
		// The row keeps its position in the received list as a string.
		pgAtalhos.Item[pgAtalhos.Item.Count - 1].Tag = I.ToString();
	}
	pgAtalhos.Refresh();
}

private void btAceitar_Click(object sender, System.EventArgs e)
{
	// The folder and user name come from globals, so each user gets a separate file.
	string Caminho = VariaveisGlobais.Wcaminho + "Atalhos" + VariaveisGlobais.Wusuario + ".zalrinex";
	if (File.Exists(Caminho)) {
		File.Delete(Caminho);
	}

	// The file was deleted just above because this writer appends; without the delete, each save
	// would add a second copy of every line.
	StreamWriter Arquivo = new StreamWriter(Caminho, true);
	for (int I = 0; I <= pgAtalhos.Item.Count - 1; I++) {
		string Linha = pgAtalhos.Item[I].Name;
		// This is the same list that Load built and PropertyValueChanged edits, so the saved line
		// includes those edits.
		ArrayList items = (ArrayList)pgAtalhos.Item[I].Datasource;
		// Writes the name, then each alias after a comma, the same layout that Load parses.
		for (int J = 0; J < items.Count; J++) {
			Linha = Linha + "," + items[J].ToString();
		}
		Arquivo.WriteLine(Linha);
	}
	Arquivo.Close();
}

private void pgAtalhos_Click(object sender, System.EventArgs e)
{

}

private void pgAtalhos_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
{
	int indice = 0;
	// The row is found by its name matching the edited label, and the first match wins.
	for (int I = 0; I < pgAtalhos.Item.Count; I++) {
		if (pgAtalhos.Item[I].Name == e.ChangedItem.Label) {
			indice = I;
			break;
		}
	}
	string valor = pgAtalhos.Item[indice].Name;
	ArrayList items = (ArrayList)pgAtalhos.Item[indice].Datasource;
	// A non-empty value adds an alias unless it is already there. Clearing the value removes the
	// old alias.
	if (e.ChangedItem.Value.ToString() != "") {
		for (int I = 0; I < items.Count; I++) {
			if (items[I].ToString() == e.ChangedItem.Value.ToString()) {
				// Returning here leaves the shown value and the grid unchanged when the alias is
				// already in the list.
				return;
			}
		}
		items.Add(e.ChangedItem.Value);
	}
	else {
		if (e.OldValue.ToString() != "") {
			items.Remove(e.OldValue.ToString());
		}
	}
	pgAtalhos.Item[indice].Datasource = items;
	pgAtalhos.Item[indice].DisplayMember = e.ChangedItem.Value.ToString();
	pgAtalhos.Refresh();
}
}
}
