// Stand-in del ensamblado de interoperabilidad de la biblioteca de tipos de MIDAS (midas.dll): solo la interface que KNmBensf implementa.
namespace Midas
{
	/// <summary>
	/// Interface del servidor de aplicaciones MIDAS que llama el ClientDataset del cliente Delphi
	/// </summary>
	public interface IAppServer
	{
		object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData);

		object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData);

		object AS_DataRequest(string ProviderName, object Data);

		object AS_GetProviderNames();

		object AS_GetParams(string ProviderName, ref object OwnerData);

		object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData);

		void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData);
	}
}
