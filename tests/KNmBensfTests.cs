/*
 * Drives KNmBensf the way a MIDAS client does, against an application server process that Servidor
 * starts. The Sesion class fixture is built once and shared by the tests. It holds one server and
 * one KNmBensf that has already passed ProgramLogin, so tables and session state outlive each
 * test. For that reason every test that creates a table uses its own table name: Sql asserts
 * success, and a second create table on a name would fail. Tests that need a session without
 * login, or a disposed object, build their own KNmBensf with Nuevo or Conectar.
 */
namespace KNmBensfBD.Tests
{
	using Xunit;

	/// <summary>
	/// Llama a KNmBensf como lo hace el cliente MIDAS, contra el stand-in del servidor de aplicaciones
	/// </summary>
	public class KNmBensfTests : IClassFixture<KNmBensfTests.Sesion>
	{
		/// <summary>
		/// El servidor de las pruebas y una sesión ya iniciada que comparten: Mono a veces deja sin atender una conexión nueva, así que se abren pocas
		/// </summary>
		public sealed class Sesion : System.IDisposable
		{
			/// <summary>
			/// Field initializers run before the constructor body, so the server process is already
			/// listening when Conectar uses it.
			/// </summary>
			public readonly Servidor Servidor = new Servidor();
			public readonly KNmBensf Kactus;

			public Sesion()
			{
				this.Kactus = Conectar(this.Servidor);
			}

			public void Dispose()
			{
				// The client is disposed before the server process is killed.
				this.Kactus.Dispose();
				this.Servidor.Dispose();
			}
		}

		private readonly Servidor servidor;
		private readonly KNmBensf kactus;

		public KNmBensfTests(Sesion sesion)
		{
			this.servidor = sesion.Servidor;
			this.kactus = sesion.Kactus;
		}

		/// <summary>
		/// Crea KNmBensf y abre la sesión con Set_Appserver, sin ProgramLogin
		/// </summary>
		private static KNmBensf Nuevo(Servidor servidor)
		{
			KNmBensf kactus = new KNmBensf();
			// No ProgramLogin happens here, so the server-side session rejects every call other
			// than ProgramLogin.
			kactus.Set_Appserver(servidor.EndPoint, "Kactus");
			return kactus;
		}

		private static KNmBensf Conectar(Servidor servidor)
		{
			KNmBensf kactus = Nuevo(servidor);
			object dataOut;
			string error;
			Assert.Equal(0, kactus.ProgramLogin(new object[] { "NMBENSF" }, out dataOut, out error));
			return kactus;
		}

		/// <summary>
		/// Ejecuta el SQL con EjecutarSQL y devuelve su resultado
		/// </summary>
		private static object[] Sql(KNmBensf kactus, string sql)
		{
			object dataOut;
			string error;
			// The SQL travels in the second element of the input array.
			Assert.Equal(0, kactus.EjecutarSQL(new object[] { "prueba", sql }, out dataOut, out error));
			return (object[]) (dataOut);
		}

		/// <summary>
		/// Crea la tabla [codigo, nombre] con las filas 1 Ana, 2 Luis, 3 Marta
		/// </summary>
		private void ConTabla(string tabla)
		{
			Sql(this.kactus, "create table " + tabla + " (codigo text, nombre text)");
			Sql(this.kactus, "insert into " + tabla + " values ('1', 'Ana'), ('2', 'Luis'), ('3', 'Marta')");
		}

		[Fact]
		public void ProgramLogin_devuelve_los_datos_del_programa()
		{
			using (KNmBensf kactus = Nuevo(this.servidor))
			{
				object dataOut;
				string error;
				Assert.Equal(0, kactus.ProgramLogin(new object[] { "NMBENSF", "usuario" }, out dataOut, out error));
				// A successful login echoes the input array back as the output data.
				Assert.Equal(new object[] { "NMBENSF", "usuario" }, (object[]) (dataOut));
			}
		}

		[Fact]
		public void ProgramLogin_sin_codigo_devuelve_1_y_el_error()
		{
			using (KNmBensf kactus = Nuevo(this.servidor))
			{
				object dataOut;
				string error;
				// A code made only of whitespace counts as missing, so the login gives 1 and the
				// session stays unauthenticated.
				Assert.Equal(1, kactus.ProgramLogin(new object[] { " " }, out dataOut, out error));
				Assert.Contains("código del programa", error);
			}
		}

		[Fact]
		public void Un_fallo_del_servidor_llega_como_COMException_con_su_mensaje()
		{
			using (KNmBensf kactus = Nuevo(this.servidor))
			{
				// The session from Nuevo never logged in, so the server faults. The test expects
				// that fault as a COMException that carries the server's message.
				System.Runtime.InteropServices.COMException e = Assert.Throws<System.Runtime.InteropServices.COMException>(() => kactus.BuscarFechaServidor());
				Assert.Contains("llame primero a ProgramLogin", e.Message);
			}
		}

		[Fact]
		public void EjecutarSQL_devuelve_filas_o_cambios_y_1_con_SQL_erroneo()
		{
			// A create changes no rows, giving {0}. The two-row insert gives {2}. A select gives
			// one string per row with tab-joined fields.
			Assert.Equal(new object[] { 0 }, Sql(this.kactus, "create table sql_t (a text, b int)"));
			Assert.Equal(new object[] { 2 }, Sql(this.kactus, "insert into sql_t values ('x', 1), ('y', 2)"));
			Assert.Equal(new object[] { "x\t1", "y\t2" }, Sql(this.kactus, "select * from sql_t"));

			object dataOut;
			string error;
			// The SQL error gives 1, and its message names the missing table.
			Assert.Equal(1, this.kactus.EjecutarSQL(new object[] { "prueba", "select * from no_existe" }, out dataOut, out error));
			Assert.Contains("no_existe", error);
		}

		[Fact]
		public void AS_GetProviderNames_lista_las_tablas()
		{
			this.ConTabla("nombres_t");
			Assert.Contains("nombres_t", ((string) (((Midas.IAppServer) (this.kactus)).AS_GetProviderNames())).Split(','));
		}

		[Fact]
		public void AS_GetRecords_liga_los_parametros_y_limita_las_filas()
		{
			this.ConTabla("records_t");
			int recsOut;
			// The empty string is dropped before binding, so only "1" binds to the single ?.
			object parameters = new object[] { "1", "" };
			object ownerData = null;
			// codigo > '1' matches Luis and Marta, and Count 1 keeps only the first, so the packet
			// is "2\tLuis" and RecsOut is 1.
			object rdo = this.kactus.AS_GetRecords("records_t", 1, out recsOut, 0, "select * from records_t where codigo > ?", ref parameters, ref ownerData);
			Assert.Equal("2\tLuis", rdo);
			Assert.Equal(1, recsOut);
			// After the call, Params is expected to come back as an empty string.
			Assert.Equal("", parameters);
		}

		[Fact]
		public void AS_ApplyUpdates_devuelve_las_filas_fallidas()
		{
			this.ConTabla("updates_t");
			int errorCount;
			object ownerData = null;
			// The second line has one field for a two-column table, so its insert fails and is
			// returned as "5" with ErrorCount 1. Row 4 is still inserted.
			Assert.Equal("5", this.kactus.AS_ApplyUpdates("updates_t", "4\tRosa\n5", -1, out errorCount, ref ownerData));
			Assert.Equal(1, errorCount);
			Assert.Equal(new object[] { "4\tRosa" }, Sql(this.kactus, "select * from updates_t where codigo = '4'"));
		}

		[Fact]
		public void AS_ApplyUpdates_sin_fallos_devuelve_DBNull()
		{
			this.ConTabla("updates_ok_t");
			int errorCount;
			object ownerData = null;
			// With no failed rows the result is DBNull.Value. The table then holds 3 rows from
			// ConTabla plus 2, which is 5.
			Assert.Equal(System.DBNull.Value, this.kactus.AS_ApplyUpdates("updates_ok_t", "4\tRosa\n5\tJuan", -1, out errorCount, ref ownerData));
			Assert.Equal(0, errorCount);
			// count(*) comes back as text, because the server turns every field into a string.
			Assert.Equal(new object[] { "5" }, Sql(this.kactus, "select count(*) from updates_ok_t"));
		}

		[Fact]
		public void AS_Execute_devuelve_en_Params_las_filas_cambiadas()
		{
			this.ConTabla("execute_t");
			object parameters = "2";
			object ownerData = null;
			// Params "2" binds to the ?, and codigo >= '2' matches two rows. Params is then
			// replaced by the count of changed rows.
			this.kactus.AS_Execute("execute_t", "update execute_t set nombre = 'Pedro' where codigo >= ?", ref parameters, ref ownerData);
			Assert.Equal(2, parameters);
			Assert.Equal(new object[] { "Ana", "Pedro", "Pedro" }, Sql(this.kactus, "select nombre from execute_t order by codigo"));
		}

		[Fact]
		public void AS_GetParams_devuelve_las_columnas()
		{
			this.ConTabla("params_t");
			object ownerData = null;
			// The column names come back in table order, joined by commas.
			Assert.Equal("codigo,nombre", this.kactus.AS_GetParams("params_t", ref ownerData));
		}

		[Fact]
		public void AS_RowRequest_devuelve_la_fila_del_campo()
		{
			this.ConTabla("row_t");
			object ownerData = null;
			// Matches the row whose first field is "2".
			Assert.Equal("2\tLuis", this.kactus.AS_RowRequest("row_t", "2", 2, ref ownerData));
		}

		[Fact]
		public void AS_DataRequest_devuelve_las_filas_pedidas()
		{
			this.ConTabla("data_t");
			// Rows whose first field is 1 or 3, joined by a newline.
			Assert.Equal("1\tAna\n3\tMarta", this.kactus.AS_DataRequest("data_t", new object[] { "1", "3" }));
		}

		[Fact]
		public void Con_DBNull_AS_GetRecords_AS_DataRequest_y_Generic_funcionan()
		{
			this.ConTabla("dbnull_t");
			int recsOut;
			object parameters = System.DBNull.Value;
			object ownerData = null;
			// A null CommandText with DBNull Params still reads the whole table, and Count -1
			// keeps all three rows.
			Assert.Equal("1\tAna\n2\tLuis\n3\tMarta", this.kactus.AS_GetRecords("dbnull_t", -1, out recsOut, 0, null, ref parameters, ref ownerData));
			Assert.Equal(3, recsOut);

			// DBNull matches no key, so the packet is empty.
			Assert.Equal("", this.kactus.AS_DataRequest("dbnull_t", System.DBNull.Value));

			object dataOut;
			Assert.Equal(0, this.kactus.Generic(System.DBNull.Value, out dataOut));
			Assert.Equal("", ((object[]) (dataOut))[0]);
			// Two elements: an empty string, then the session's company appended at the end.
			Assert.Equal(2, ((object[]) (dataOut)).Length);
		}

		[Fact]
		public void Generic_devuelve_los_datos_mas_la_empresa()
		{
			object dataOut;
			Assert.Equal(0, this.kactus.Generic(new object[] { "a", 5 }, out dataOut));
			object[] rdo = (object[]) (dataOut);
			Assert.Equal(new object[] { "a", 5 }, new object[] { rdo[0], rdo[1] });
			// The company value is not checked, because another test may already have set it on
			// the shared session. Only the length is checked, input plus one.
			Assert.Equal(3, rdo.Length);
		}

		[Fact]
		public void AsignaEmpresa_asigna_la_empresa_de_la_sesion()
		{
			// The first element is stored on the server-side session, and Generic appends it to
			// its output.
			this.kactus.AsignaEmpresa(new object[] { "EMP01" });
			object dataOut;
			this.kactus.Generic(new object[] { "a" }, out dataOut);
			Assert.Equal(new object[] { "a", "EMP01" }, (object[]) (dataOut));
		}

		[Fact]
		public void BuscarFechaServidor_devuelve_la_fecha_actual()
		{
			// Allows a minute either way between the server's clock and the test's clock.
			Assert.InRange(this.kactus.BuscarFechaServidor(), System.DateTime.Now.AddMinutes(-1), System.DateTime.Now.AddMinutes(1));
		}

		[Fact]
		public void ActualizarSalidas_registra_el_programa()
		{
			this.kactus.ActualizarSalidas("NMSALIDA");
			// The salidas table is created on the first call if it is missing. The count is 1 only
			// if no other test records NMSALIDA.
			Assert.Equal(new object[] { "1" }, Sql(this.kactus, "select count(*) from salidas where codigo = 'NMSALIDA'"));
		}

		[Fact]
		public void BuscarPathProgramaArreglo_encuentra_o_no_el_programa()
		{
			// This create would fail if programas already existed in the shared database.
			Sql(this.kactus, "create table programas (codigo text, path text)");
			Sql(this.kactus, "insert into programas values ('NMBENSF', '/kactus/nmbensf')");
			object dataOut;
			// Only the first element of the array is used as the program code.
			this.kactus.BuscarPathProgramaArreglo(new object[] { "NMBENSF", "", "", "", "" }, "", "U", "ana", out dataOut);
			Assert.Equal(new object[] { "", "0", "programas", "/kactus/nmbensf" }, (object[]) (dataOut));

			this.kactus.BuscarPathProgramaArreglo(new object[] { "NMOTRO" }, "", "U", "ana", out dataOut);
			object[] noEncontrado = (object[]) (dataOut);
			Assert.Contains("NMOTRO", (string) (noEncontrado[0]));
			// When the program is not found, the result is the message, "1", "programas" and an
			// empty path.
			Assert.Equal(new object[] { "1", "programas", "" }, new object[] { noEncontrado[1], noEncontrado[2], noEncontrado[3] });
		}

		[Fact]
		public void GenerarRMT_inserta_el_movimiento_y_cuenta_las_filas()
		{
			// GenerarRMT returns the row count of rmt after its insert, so the second call must
			// give one more than the first. Each row stores the input elements joined by tabs.
			int antes = this.kactus.GenerarRMT(new object[] { "EMP01", 2026 });
			Assert.Equal(antes + 1, this.kactus.GenerarRMT(new object[] { "EMP01", 2027 }));
			Assert.Equal(new object[] { "EMP01\t2027" }, Sql(this.kactus, "select datos from rmt where datos like '%2027'"));
		}

		[Fact]
		public void Despues_de_Dispose_una_llamada_lanza_COMException()
		{
			// A separate session is used, so disposing it leaves the shared fixture usable.
			KNmBensf kactus = Conectar(this.servidor);
			kactus.Dispose();
			object dataOut;
			Assert.Throws<System.Runtime.InteropServices.COMException>(() => kactus.Generic(new object[] { "a" }, out dataOut));
		}

		[Fact]
		public void AS_GetRecords_se_reconecta_tras_reiniciar_el_servidor_y_ProgramLogin_en_la_sesion_perdida_devuelve_1()
		{
			using (Servidor propio = new Servidor())
			using (KNmBensf kactus = Conectar(propio))
			{
				// Kills the process and starts a new one on the same port. The new process has a
				// fresh in-memory database and no sessions. The using block disposes the server
				// again at the end.
				propio.Dispose();
				propio.Iniciar();
				int recsOut;
				object parameters = new object[] { "b" };
				object ownerData = null;
				// The call is expected to succeed against the restarted process. The union query
				// with "b" bound gives two rows, "a" and "b".
				Assert.Equal("a\nb", kactus.AS_GetRecords("", -1, out recsOut, 0, "select 'a' union select ?", ref parameters, ref ownerData));

				propio.Dispose();
				propio.Iniciar();
				object dataOut;
				string error;
				// After the second restart, ProgramLogin is expected to give 1 with a non-empty
				// error.
				Assert.Equal(1, kactus.ProgramLogin(new object[] { "NMBENSF" }, out dataOut, out error));
				Assert.NotEmpty(error);
			}
		}
	}
}
