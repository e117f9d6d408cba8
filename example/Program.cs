/*
 * Runs one client session against the application server by way of one KNmBensf object, seen as
 * both IKNmBensf and Midas.IAppServer. It points the object at the endpoint and solution given on
 * the command line, then logs in. It creates and fills a table with EjecutarSQL, appends rows with
 * AS_ApplyUpdates, lists the providers, and reads the table back with AS_GetRecords.
 */
namespace Example
{
	/// <summary>
	/// Hace la parte del cliente MIDAS: crea KNmBensf y lo llama por sus interfaces COM
	/// </summary>
	public static class Program
	{
		/// <param name="args">[endPoint] [solution], ej. net.tcp://127.0.0.1:8523 Kactus</param>
		public static void Main(string[] args)
		{
			KNmBensfBD.KNmBensf server = new KNmBensfBD.KNmBensf();
			KNmBensfBD.IKNmBensf kactus = server;
			Midas.IAppServer appServer = server;
			object dataOut;
			string error;

			// Set_Appserver is called before any other call. Both arguments are required: args[0]
			// and args[1] throw IndexOutOfRangeException when they are absent.
			kactus.Set_Appserver(args[0], args[1]);
			int rdo = kactus.ProgramLogin(new object[] { "NMBENSF" }, out dataOut, out error);
			System.Console.WriteLine("ProgramLogin: " + rdo + " " + error);

			foreach (string sql in new string[] { "create table empleados (codigo text, nombre text)", "insert into empleados values ('1', 'Ana')" })
			{
				rdo = kactus.EjecutarSQL(new object[] { "empleados", sql }, out dataOut, out error);
				System.Console.WriteLine("EjecutarSQL: " + rdo + " " + error + " filas cambiadas " + ((object[]) (dataOut))[0]);
			}

			int errorCount;
			object ownerData = null;
			// The delta holds two rows, one per line, with tab-separated fields. MaxErrors is -1.
			object failed = appServer.AS_ApplyUpdates("empleados", "2\tLuis\n3\tMarta", -1, out errorCount, ref ownerData);
			System.Console.WriteLine("AS_ApplyUpdates: errores " + errorCount + " " + failed);

			System.Console.WriteLine("AS_GetProviderNames: " + appServer.AS_GetProviderNames());

			int recsOut;
			object parameters = System.DBNull.Value;
			object records = appServer.AS_GetRecords("empleados", -1, out recsOut, 0, "", ref parameters, ref ownerData);
			System.Console.WriteLine("AS_GetRecords: " + recsOut + " filas\n" + records);

			server.Dispose();
		}
	}
}
