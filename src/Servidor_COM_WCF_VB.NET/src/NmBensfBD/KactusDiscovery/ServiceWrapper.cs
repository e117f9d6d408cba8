namespace KactusDiscovery
{
	/// <summary>
	/// Abre el canal WCF de un contrato hacia el servidor de aplicaciones Kactus
	/// </summary>
	/// <typeparam name="T">Contrato del servicio</typeparam>
	public class ServiceWrapper<T>
	{
		private readonly T channel;

		/// <summary>
		/// Crea el canal hacia la dirección endPoint/solution
		/// </summary>
		/// <param name="endPoint">Dirección del servidor, ej. net.tcp://127.0.0.1:8523</param>
		/// <param name="solution">Solución, último segmento de la dirección, ej. Kactus</param>
		public ServiceWrapper(string endPoint, string solution)
		{
			// With transport security, the service binding must use the same security mode or
			// calls fail.
			System.ServiceModel.NetTcpBinding binding = new System.ServiceModel.NetTcpBinding(System.ServiceModel.SecurityMode.Transport);
			System.ServiceModel.EndpointAddress address = new System.ServiceModel.EndpointAddress(endPoint + "/" + solution);
			// Only the channel is kept, and it opens on its first call.
			this.channel = new System.ServiceModel.ChannelFactory<T>(binding, address).CreateChannel();
		}

		/// <summary>
		/// Canal abierto hacia el servidor de aplicaciones
		/// </summary>
		public T Channel
		{
			get { return this.channel; }
		}
	}
}
