/*
 * Declares the insert, update, delete, search, listing and disposal members, plus the
 * search-success flag, that BusAplicacoes implements.
 */
using System.Data;


namespace BLLControleUsuarioAplicacao
{
	interface IBLLControleUsuarioAplicacao
	{
		//Métodos
		void Inserir();
		void Alterar();
		void Excluir();
		void Pesquisar();
		DataSet Dados();
		#region Construtores, Destrutores e Dispose

		void Dispose();

		#endregion
		//Propriedades
		bool ObteveRetorno{get;}	
	}
}
