// Stand-in del servidor de aplicaciones Kactus: programa de consola que publica el contrato IAppServerContract en esta máquina.
namespace KactusAppServer
{
	/// <summary>
	/// Programa de consola del servidor de aplicaciones
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Publica el servicio en net.tcp://127.0.0.1:[puerto]/[solución] y atiende hasta que se detenga el proceso
		/// </summary>
		/// <param name="args">[Puerto (8523)] [Solución (Kactus)]</param>
		public static void Main(string[] args)
		{
			string address = "net.tcp://127.0.0.1:" + (args.Length > 0 ? args[0] : "8523") + "/" + (args.Length > 1 ? args[1] : "Kactus");
			System.ServiceModel.ServiceHost host = new System.ServiceModel.ServiceHost(typeof(AppServer));
			host.AddServiceEndpoint(typeof(KNmBensfBD.ServiceReference.IAppServerContract), new System.ServiceModel.NetTcpBinding(System.ServiceModel.SecurityMode.Transport), address);
			host.Open();
			System.Console.WriteLine("Servidor de aplicaciones escuchando en " + address);
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
		}
	}
}
