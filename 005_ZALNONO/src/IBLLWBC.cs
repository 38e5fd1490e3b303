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
		/// True once a lookup has run, even if nothing matched.
		/// </summary>
		bool ObteveRetorno{get;}
	}
}
