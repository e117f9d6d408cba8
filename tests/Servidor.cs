namespace KNmBensfBD.Tests
{
	/// <summary>
	/// Arranca el stand-in del servidor de aplicaciones (AppServer.exe, bajo mono) en un puerto libre de 127.0.0.1
	/// </summary>
	public sealed class Servidor : System.IDisposable
	{
		private readonly int puerto;
		private System.Diagnostics.Process proceso;

		public Servidor()
		{
			// Binding port 0 lets the system pick a free port. The listener is stopped at once so
			// that the server process can bind that port itself.
			System.Net.Sockets.TcpListener libre = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			libre.Start();
			this.puerto = ((System.Net.IPEndPoint) (libre.LocalEndpoint)).Port;
			libre.Stop();
			this.Iniciar();
		}

		/// <summary>
		/// endPoint para Set_Appserver
		/// </summary>
		public string EndPoint
		{
			// The URL has no solution path. The tests pass the name "Kactus" separately, the same
			// name Iniciar hands to the server.
			get { return "net.tcp://127.0.0.1:" + this.puerto; }
		}

		/// <summary>
		/// Inicia el proceso y espera la línea que dice que escucha
		/// </summary>
		public void Iniciar()
		{
			string exe = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "AppServer.exe");
			System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("mono", "\"" + exe + "\" " + this.puerto + " Kactus");
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			this.proceso = System.Diagnostics.Process.Start(info);
			// Blocks until the server prints its line, which it does only after host.Open, so no
			// test connects before the endpoint exists.
			this.proceso.StandardOutput.ReadLine();
		}

		public void Dispose()
		{
			// Waiting for exit lets Iniciar start a new process on the same port right after.
			this.proceso.Kill();
			this.proceso.WaitForExit();
		}
	}
}
