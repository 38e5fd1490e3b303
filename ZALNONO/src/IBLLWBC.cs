using System.Data;

namespace ZALNONO
{
	/// <summary>
	/// Classe de Interface dos Objetos da Camada BussinesLogic
	/// </summary>
	interface IBLLWBC
	{
		void Inserir();
		void Alterar();
		void Excluir();
		void Pesquisar();
		DataSet Dados();
		void Dispose();
		/// <summary>
		/// True when the last lookup found a row.
		/// </summary>
		bool ObteveRetorno{get;}
	}
}
