// Stand-in del servidor de aplicaciones Kactus: atiende el contrato IAppServerContract sobre una base SQLite en memoria.
namespace KactusAppServer
{
	/// <summary>
	/// Una instancia por sesión. Un provider es una tabla de ese nombre; un paquete de datos es texto: una línea por fila, campos separados por tabuladores
	/// </summary>
	[System.ServiceModel.ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
	public class AppServer : KNmBensfBD.ServiceReference.IAppServerContract
	{
		/// <summary>
		/// Base de datos en memoria, una para todo el proceso
		/// </summary>
		private static readonly Mono.Data.Sqlite.SqliteConnection Db = Abrir();

		private bool g_logueado;
		private object g_empresa;

		private static Mono.Data.Sqlite.SqliteConnection Abrir()
		{
			Mono.Data.Sqlite.SqliteConnection db = new Mono.Data.Sqlite.SqliteConnection("Data Source=:memory:");
			db.Open();
			return db;
		}

		/// <summary>
		/// Ejecuta el SQL con sus parámetros ligados a los ? en orden
		/// </summary>
		/// <param name="changed">Filas cambiadas</param>
		/// <returns>Una línea por fila, o null si el SQL no es una consulta. Un error de SQL es una FaultException con el mensaje de SQLite</returns>
		private static System.Collections.Generic.List<string> Run(string sql, System.Collections.Generic.IEnumerable<object> args, out int changed)
		{
			lock (Db)
			{
				try
				{
					long before = TotalChanges();
					System.Collections.Generic.List<string> rows = new System.Collections.Generic.List<string>();
					int fieldCount;
					using (Mono.Data.Sqlite.SqliteCommand command = new Mono.Data.Sqlite.SqliteCommand(sql, Db))
					{
						foreach (object arg in args)
						{
							command.Parameters.Add(new Mono.Data.Sqlite.SqliteParameter { Value = arg });
						}
						using (Mono.Data.Sqlite.SqliteDataReader reader = command.ExecuteReader())
						{
							while (reader.Read())
							{
								string[] fields = new string[reader.FieldCount];
								for (int i = 0; i < fields.Length; i++)
								{
									fields[i] = System.Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture);
								}
								rows.Add(string.Join("\t", fields));
							}
							fieldCount = reader.FieldCount;
						}
					}
					changed = (int) (TotalChanges() - before);
					return fieldCount > 0 ? rows : null;
				}
				catch (Mono.Data.Sqlite.SqliteException e)
				{
					throw new System.ServiceModel.FaultException(e.Message);
				}
			}
		}

		/// <summary>
		/// Filas cambiadas desde que se abrió la base (SQLite no pone en cero su cuenta de la última sentencia con un create)
		/// </summary>
		private static long TotalChanges()
		{
			using (Mono.Data.Sqlite.SqliteCommand command = new Mono.Data.Sqlite.SqliteCommand("select total_changes()", Db))
			{
				return (long) (command.ExecuteScalar());
			}
		}

		private static System.Collections.Generic.List<string> Rows(string sql, params object[] args)
		{
			int changed;
			return Run(sql, args, out changed);
		}

		private static string Packet(System.Collections.Generic.IEnumerable<string> rows)
		{
			return string.Join("\n", rows);
		}

		/// <summary>
		/// Filas del provider cuyo primer campo es uno de los valores
		/// </summary>
		private static string RowsByFirstField(string ProviderName, object[] values)
		{
			System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>();
			foreach (object value in values)
			{
				keys.Add(System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
			}
			return Packet(System.Linq.Enumerable.Where(Rows("select * from " + ProviderName), row => keys.Contains(row.Split('\t')[0])));
		}

		/// <summary>
		/// Toda llamada, salvo ProgramLogin, exige que la sesión haya pasado ProgramLogin
		/// </summary>
		private void Autenticado()
		{
			if (!this.g_logueado)
			{
				throw new System.ServiceModel.FaultException("La sesión no ha iniciado el programa: llame primero a ProgramLogin");
			}
		}

		public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
		{
			this.Autenticado();
			System.Collections.Generic.List<string> failed = new System.Collections.Generic.List<string>();
			foreach (string line in ((string) (Delta)).Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
			{
				string[] fields = line.Split('\t');
				try
				{
					Rows("insert into " + ProviderName + " values (" + string.Join(", ", System.Linq.Enumerable.Repeat("?", fields.Length)) + ")", fields);
				}
				catch (System.ServiceModel.FaultException)
				{
					failed.Add(line);
				}
			}
			ErrorCount = failed.Count;
			return failed.Count == 0 ? null : Packet(failed);
		}

		public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
		{
			this.Autenticado();
			int changed;
			System.Collections.Generic.List<string> rows = Run(CommandText == "" ? "select * from " + ProviderName : CommandText,
				System.Linq.Enumerable.Where(Params, p => p != null && !"".Equals(p)), out changed);
			if (Count >= 0 && rows.Count > Count)
			{
				rows.RemoveRange(Count, rows.Count - Count);
			}
			RecsOut = rows.Count;
			return Packet(rows);
		}

		public object AS_DataRequest(string ProviderName, object[] Data)
		{
			this.Autenticado();
			return RowsByFirstField(ProviderName, Data);
		}

		public object AS_GetProviderNames()
		{
			this.Autenticado();
			return string.Join(",", Rows("select name from sqlite_master where type = 'table' order by name"));
		}

		public object AS_GetParams(string ProviderName, ref object OwnerData)
		{
			this.Autenticado();
			return string.Join(",", System.Linq.Enumerable.Select(Rows("pragma table_info(" + ProviderName + ")"), row => row.Split('\t')[1]));
		}

		public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
		{
			this.Autenticado();
			return RowsByFirstField(ProviderName, new object[] { Row });
		}

		public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
		{
			this.Autenticado();
			int changed;
			Run(CommandText, Params == null ? new object[0] : new object[] { Params }, out changed);
			Params = changed;
		}

		public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
		{
			if (pDataIN == null || pDataIN.Length == 0 || string.IsNullOrWhiteSpace(System.Convert.ToString(pDataIN[0])))
			{
				pDataOUT = new object[0];
				pStError = "Falta el código del programa";
				return 1;
			}
			this.g_logueado = true;
			pDataOUT = pDataIN;
			pStError = "";
			return 0;
		}

		public int Generic(object[] pDataIN, out object[] pDataOUT)
		{
			this.Autenticado();
			pDataOUT = new object[pDataIN.Length + 1];
			pDataIN.CopyTo(pDataOUT, 0);
			pDataOUT[pDataIN.Length] = this.g_empresa;
			return 0;
		}

		public System.DateTime BuscarFechaServidor()
		{
			this.Autenticado();
			return System.DateTime.Now;
		}

		public void ActualizarSalidas(string pStCodProg)
		{
			this.Autenticado();
			Rows("create table if not exists salidas (codigo text)");
			Rows("insert into salidas values (?)", pStCodProg);
		}

		public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
		{
			this.Autenticado();
			System.Collections.Generic.List<string> rows = Rows("select path from programas where codigo = ?", pArrPrograma[0]);
			if (rows.Count > 0)
			{
				pDataOUT = new object[] { "", "0", "programas", rows[0] };
			}
			else
			{
				pDataOUT = new object[] { "No se encontró el programa " + pArrPrograma[0], "1", "programas", "" };
			}
		}

		public int GenerarRMT(object[] pDataIN)
		{
			this.Autenticado();
			Rows("create table if not exists rmt (datos text)");
			Rows("insert into rmt values (?)", string.Join("\t", pDataIN));
			return int.Parse(Rows("select count(*) from rmt")[0]);
		}

		public void AsignaEmpresa(object[] pDataIN)
		{
			this.Autenticado();
			this.g_empresa = pDataIN[0];
		}

		public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
		{
			this.Autenticado();
			try
			{
				int changed;
				System.Collections.Generic.List<string> rows = Run((string) (pDataIN[1]), new object[0], out changed);
				pDataOUT = rows == null ? new object[] { changed } : System.Linq.Enumerable.ToArray<object>(rows);
				pStError = "";
				return 0;
			}
			catch (System.ServiceModel.FaultException e)
			{
				pDataOUT = new object[0];
				pStError = e.Message;
				return 1;
			}
		}
	}
}
