namespace KNmBensfBD
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Provee el acceso al servidor de aplicaciones. Implementa la Interface IAppServer
    /// </summary>
	 
	[ComVisible(true)]
	[ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[Guid("A0CF6A5F-CFB7-4920-8EC0-5ACABBD00041")]
	[ProgId("KNmBensfBD.KNmBensf")]
	public class KNmBensf : IKNmBensf, Midas.IAppServer, System.IDisposable
    {
		private string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";
		
		private ServiceReference.IAppServerContract com;
		
		private object g_data_in;
		private object g_data_out;
		private string g_Txterror;
		

		private string g_endPoint;
		private string g_solution;

		/// <summary>
		/// Constructor de la Clase
		/// </summary>
		public KNmBensf() : base()
		{
		}
		
		private void InicializaServer()
		{
			
			this.Set_Appserver(g_endPoint, g_solution);
			
			if (this.ProgramLogin(g_data_in, out g_data_out, out g_Txterror) == 1)
			{
				throw new COMException(g_Txterror);
			}
		}
		
		/// <summary>
		/// Realiza la llamada al apto para que realice las actualizaciones realizadas en el ClientDatset
		/// </summary>
		/// <param name="ProviderName">Nombre del Provider</param>		
		/// <param name="Delta">Datos del Client Dataset</param>
		/// <param name="MaxErrors">Numero máximo de errores</param>
		/// <param name="ErrorCount">Numero de errores generados</param>
		/// <param name="OwnerData">Datos Extras</param>
		/// <returns>Resultado de la actualización</returns>
		public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
		{
			
			try
			{
				object rdo = this.com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
				if ((rdo == null))
				{
					return System.DBNull.Value;
				}
				else
				{
					return rdo;
				}
			}
			catch (System.ServiceModel.FaultException e)
			{
				throw new COMException(e.Message);
			}
			catch(System.ServiceModel.CommunicationException)
			{
				this.InicializaServer();
				object rdo = this.com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
				if ((rdo == null))
				{
					return System.DBNull.Value;
				}
				else
				{
					return rdo;
				}
			}
			catch(System.TimeoutException)
			{
				this.InicializaServer();
				object rdo = this.com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
				if ((rdo == null))
				{
					return System.DBNull.Value;
				}
				else
				{
					return rdo;
				}
			}
			catch (System.Exception e)
			{
				throw new COMException(e.GetType().FullName + e.Message);
			}
			
		}
		
		/// <summary>
		/// Retorna el Provider
		/// </summary>
		/// <param name="ProviderName">Nombre del Provider</param>
		/// <param name="Count">Número de Registros</param>
		/// <param name="RecsOut">Número de Registros Proviniente</param>
		/// <param name="Options">Opciones</param>
		/// <param name="CommandText">SQL</param>
		/// <param name="Params">Parámetros</param>
		/// <param name="OwnerData">Datos Extras</param>
		public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
		{
			
			if ((CommandText == null))
			{
				CommandText = "";
			}
			
			if ((Params is System.DBNull))
			{
				Params = "";
			}
			
			object[] pParams;
			
			if (((Params is object[]) 
						&& !(Params is System.DBNull)))
			{
				pParams = ((object[]) (Params));
			}
			else
			{
				pParams = new object[1];
				pParams[0] = Params;
			}
			
			try
			{
				object rdo = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref pParams, ref OwnerData);
				Params = "";
				return rdo;
			}
			catch (System.ServiceModel.FaultException e)
			{
				throw new COMException(e.Message);
			}
			catch(System.ServiceModel.CommunicationException)
			{
				this.InicializaServer();
				object rdo = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref pParams, ref OwnerData);
				Params = "";
				return rdo;
			}
			catch(System.TimeoutException)
			{
				this.InicializaServer();
				object rdo = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref pParams, ref OwnerData);
				Params = "";
				return rdo;
			}
			catch (System.Exception e)
			{
				throw new COMException(e.GetType().FullName + e.Message);
			}
			
		}
		
		/// <summary>
		/// Realiza una solicitud de datos enviada del cliente
		/// </summary>
		/// <param name="ProviderName">Nombre del Provider</param>
		/// <param name="Data">Parámetros</param>
		/// <returns>Resultado de la solicitud</returns>
		public object AS_DataRequest(string ProviderName, object Data)
		{
			object[] pData;
			
			if (!(Data is System.DBNull))
			{
				pData = ((object[]) (Data));
			}
			else
			{
				pData = new object[1];
				pData[0] = "";
			}
			
			try
			{
				return this.com.AS_DataRequest(ProviderName, pData);
			}
			catch (System.ServiceModel.FaultException e)
			{
				throw new COMException(e.Message);
			}
			catch (System.ServiceModel.CommunicationException)
			{
				this.InicializaServer();
				return this.com.AS_DataRequest(ProviderName, pData);
			}
			catch (System.TimeoutException e)
			{
				throw new COMException(e.GetType().FullName + Message);
			}
			catch (System.Exception e)
			{
				throw new COMException(e.GetType().FullName + e.Message);
			}
			
		}
		
		/// <summary>
		/// Retorna los nombres de los apto del programa 
		/// </summary>
		/// <returns>Lista de apto</returns>
		public object AS_GetProviderNames()
		{
			
			try
			{
				return com.AS_GetProviderNames();
			}
			catch (System.ServiceModel.FaultException e)
			{
				throw new COMException(e.Message);
			}
			catch (System.ServiceModel.CommunicationException)
			{
				this.InicializaServer();
				return com.AS_GetProviderNames();
			}
			catch (System.TimeoutException e)
			{
				throw new COMException(e.GetType().FullName + Message);
			}
			catch (System.Exception e)
			{
				throw new COMException(e.GetType().FullName + e.Message);
			}
			
		}
		
		/// <summary>
		/// Retorna los parámetros de un provider
		/// </summary>
		/// <param name="ProviderName">Nombre del Provider</param>
		/// <param name="OwnerData">Parámetros del provider</param>
		/// <returns>Retorna los parámetros de un provider</returns>
		public object AS_GetParams(string ProviderName, ref object OwnerData)
		{
			
			try
			{
				return com.AS_GetParams(ProviderName, ref OwnerData);
			}
			catch (System.ServiceModel.FaultException e)
			{
				throw new COMException(e.Message);
			}
			catch (System.ServiceModel.CommunicationException)
			{
				this.InicializaServer();
				return com.AS_GetParams(ProviderName, ref OwnerData);
			}
			catch (System.TimeoutException e)
			{
				throw new COMException(e.GetType().FullName + Message);
			}
			catch (System.Exception e)
			{
				throw new COMException(e.GetType().FullName + e.Message);
			}
			
		}
		
		/// <summary>
		/// Retorna el valor de un campo específico de un provider
		/// </summary>
		/// <param name="ProviderName">Nombre del Provider</param>
		/// <param name="Row">Valor del campo</param>
		/// <param name="RequestType">Tipo de Solicitud. 1 Página 2 Registro</param>
		/// <param name="OwnerData">Datos adicionales</param>
		/// <returns>Página o Registro del provider</returns>
		public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
		{
			
			try
			{
				return this.com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
			}
			catch (System.ServiceModel.FaultException e)
			{
				throw new COMException(e.Message);
			}
			catch (System.ServiceModel.CommunicationException)
			{
				this.InicializaServer();
				return this.com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
			}
			catch (System.TimeoutException e)
			{
				throw new COMException(e.GetType().FullName + Message);
			}
			catch (System.Exception e)
			{
				throw new COMException(e.GetType().FullName + e.Message);
			}
			
		}

		/// <summary>
		/// Ejecuta una sentencia update, delete o insert directamente contra la BD.
		/// </summary>
		public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
		{
			try
			{
				this.com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
			}
			catch (System.ServiceModel.FaultException e)
			{
				throw new COMException(e.Message);
			}
			catch (System.ServiceModel.CommunicationException e)
			{
                    throw new COMException(e.Message);			
			}
			catch (System.TimeoutException e)
			{
				throw new COMException(e.GetType().FullName + Message);
			}
			catch (System.Exception e)
			{
				throw new COMException(e.GetType().FullName + e.Message);
			}
			
		}
		
		/// <summary>
		/// Inicializa un programa y devuelve al cliente los parámetros del programa Selecionado
		/// </summary>
		/// <param name="p_data_in">Parámetros de entrada</param>
		/// <param name="p_data_out">Parámetros de salida</param>
		/// <param name="p_txtError">Descripción del error</param>
		/// <returns>[0 Aprobado] [1 Fallido]</returns>
		public int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError)
		{
			try
			{
				this.g_data_in = p_data_in;
				object[] pdataIN = ((object[]) (p_data_in));
				object[] DataOUT;
				int rdo = this.com.ProgramLogin(pdataIN, out DataOUT, out p_txtError);
				p_data_out = DataOUT;
				return rdo;
			}
			catch (System.ServiceModel.FaultException e)
			{
				throw new COMException(e.Message);
			}
			catch (System.ServiceModel.CommunicationException e)
			{
				p_data_out = 0;
				p_txtError = e.Message;
				return 1;
			}
			catch (System.TimeoutException e)
			{
				p_data_out = 0;
				p_txtError = e.Message;
				return 1;
			}
			catch (System.Exception e)
			{
				throw new COMException(e.Message);
			}
		}

		public int Generic(
					object pDataIN, 
					out object pDataOUT)
		{
			object[] lDataIN;
			if ((pDataIN is System.DBNull))
			{
				lDataIN = new object[1];
				lDataIN[0] = "";
			}
			else
			{
				lDataIN = ((object[]) (pDataIN));
			}
			
			try
			{
				object[] DataOUT;
				int rdo = com.Generic(lDataIN, out DataOUT);
				pDataOUT = DataOUT;
				return rdo;
			}
			catch(System.ServiceModel.FaultException e)
			{
				throw new COMException(e.Message);
			}
			catch (System.ServiceModel.CommunicationException e)
			{
				throw new COMException(e.GetType().FullName +  Message);
			}
			catch (System.TimeoutException e)
			{
				throw new COMException(e.GetType().FullName + Message);
			}
			catch(System.Exception e)
			{
				throw new COMException(e.GetType().FullName + e.Message);
			}
			
		}
		
		/// <summary>
		/// Buscar Fecha del Servidor
		/// </summary>
		/// <returns>[Fecha] [Error]</returns>
		public System.DateTime BuscarFechaServidor()
		{
			try
			{
				return com.BuscarFechaServidor();
			}
			catch(System.ServiceModel.FaultException e)
			{
				throw new COMException(e.Message);
			}
			catch (System.ServiceModel.CommunicationException e)
			{
				throw new COMException(e.GetType().FullName + "  " +  Message);
			}
			catch (System.TimeoutException e)
			{
				throw new COMException(e.GetType().FullName + "  " + Message);
			}
			catch(System.Exception e)
			{
				throw new COMException(e.GetType().FullName + "  " + e.Message);
			}
		}
		
		
		/// <summary>
		/// Actualizar Programas de Salida
		/// </summary>
		public void ActualizarSalidas(string pStCodProg)
		{
			try
			{
				com.ActualizarSalidas(pStCodProg);
			}
			catch(System.ServiceModel.FaultException e)
			{
				throw new COMException(e.Message);
			}
			catch (System.ServiceModel.CommunicationException e)
			{
				throw new COMException(e.GetType().FullName + "  " +  Message);
			}
			catch (System.TimeoutException e)
			{
				throw new COMException(e.GetType().FullName + "  " + Message);
			}
			catch(System.Exception e)
			{
				throw new COMException(e.GetType().FullName + "  " + e.Message);
			}
		}

		public void BuscarPathProgramaArreglo(object pArrPrograma, 
			string pStParams, 
			string pStTipUsua, 
			string pStCodUsua, 
			out object pDataOUT)
		{
			try
			{
				object[] lArrPrograma = ((object[]) (pArrPrograma));
				object[] DataOUT;
				com.BuscarPathProgramaArreglo(lArrPrograma, 
					pStParams, 
					pStTipUsua, 
					pStCodUsua, 
					out DataOUT);
				pDataOUT = DataOUT;
			}
			catch(System.ServiceModel.FaultException e)
			{
				throw new COMException(e.Message);
			}
			catch (System.ServiceModel.CommunicationException e)
			{
				throw new COMException(e.GetType().FullName + "  " +  Message);
			}
			catch (System.TimeoutException e)
			{
				throw new COMException(e.GetType().FullName + "  " + Message);
			}
			catch(System.Exception e)
			{
				throw new COMException(e.GetType().FullName + "  " + e.Message);
			}
		}
		
		public int GenerarRMT(object pDataIN)
		{
			try
			{
				object[] lArrIN = ((object[]) (pDataIN));
				return com.GenerarRMT(lArrIN);
			}
			catch(System.ServiceModel.FaultException e)
			{
				throw new COMException(e.Message);
			}
			catch (System.ServiceModel.CommunicationException e)
			{
				throw new COMException(e.GetType().FullName + "  " +  Message);
			}
			catch (System.TimeoutException e)
			{
				throw new COMException(e.GetType().FullName + "  " + Message);
			}
			catch(System.Exception e)
			{
				throw new COMException(e.GetType().FullName + "  " + e.Message);
			}
		}
		
		
		public void AsignaEmpresa(object pDataIN)
		{
			try
			{
				object[] lArrIN = ((object[]) (pDataIN));
				com.AsignaEmpresa(lArrIN);
			}
			catch(System.ServiceModel.FaultException e)
			{
				throw new COMException(e.Message);
			}
			catch (System.ServiceModel.CommunicationException e)
			{
				throw new COMException(e.GetType().FullName + "  " +  Message);
			}
			catch (System.TimeoutException e)
			{
				throw new COMException(e.GetType().FullName + "  " + Message);
			}
			catch(System.Exception e)
			{
				throw new COMException(e.GetType().FullName + "  " + e.Message);
			}
		}
		
		/// <summary>
		/// Ejecuta una sentencia SQL en el servidor
		/// </summary>
		/// <param name="pDataIN">[Objeto]:[SQL]</param>
		/// <param name="pDataOUT">[Resultado]</param>
		/// <param name="pStError">[MensajeError]</param>
		/// <returns>[0 Aprobado][1 Falla]</returns>
		public int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError)
		{
			
			try
			{
				object[] DataIN = ((object[]) (pDataIN));
				object[] DataOUT;
				int rdo = this.com.EjecutarSQL(DataIN, out DataOUT, out pStError);
				pDataOUT = DataOUT;
				return rdo;
			}
			catch(System.ServiceModel.FaultException e)
			{
				throw new COMException(e.Message);
			}
			catch (System.ServiceModel.CommunicationException)
			{
				InicializaServer();
				object[] DataIN = ((object[]) (pDataIN));
				object[] DataOUT;
				int rdo = this.com.EjecutarSQL(DataIN, out DataOUT, out pStError);
				pDataOUT = DataOUT;
				return rdo;
			}
			catch (System.TimeoutException)
			{
				InicializaServer();
				object[] DataIN = ((object[]) (pDataIN));
				object[] DataOUT;
				int rdo = this.com.EjecutarSQL(DataIN, out DataOUT, out pStError);
				pDataOUT = DataOUT;
				return rdo;
			}
			catch(System.Exception e)
			{
				throw new COMException(e.GetType().FullName + "  " + e.Message);
			}
			
			
		}
		
		/// <summary>
		/// Método para cambiar la URL del Servidor de Modo Dinámico
		/// </summary>
		/// <param name="endPoint">Dirección del servidor</param>
		/// <param name="solution">Solución</param>
		public void Set_Appserver(string endPoint, string solution)
		{		
    		this.g_endPoint = endPoint;
    		this.g_solution = solution;
    		this.com = new KactusDiscovery.ServiceWrapper<ServiceReference.IAppServerContract>(endPoint, solution).Channel;
		}
		
		private void OnChannelFaulted(object sender, System.EventArgs e)
		{
		}
		
		
		public void Dispose()
		{
			if (this.com != null)
			{
				if (((System.ServiceModel.IClientChannel)(this.com)).State == System.ServiceModel.CommunicationState.Faulted)
				{
					((System.ServiceModel.IClientChannel)(this.com)).Abort();
				}
				else
				{
					((System.ServiceModel.IClientChannel)(this.com)).Close();
				}
			}
		}
		
    }

    [ComVisible(true)]
    [Guid("D8576397-18D5-4B11-BBCC-4C41D52D6BC3")]
    public interface IKNmBensf
	{
		/// <summary>
		/// Método para cambiar la URL del Servidor de Modo Dinámico
		/// </summary>
		/// <param name="endPoint">Dirección del servidor</param>
		/// <param name="solution">Solución</param>
		
		void Set_Appserver(string endPoint, string solution);
		/// <summary>
		/// Inicializa un programa y devuelve al cliente los parámetros del programa Selecionado
		/// </summary>
		/// <param name="p_data_in">Parámetros de entrada</param>
		/// <param name="p_data_out">Parámetros de salida</param>
		/// <param name="p_txtError">Descripción del error</param>
		/// <returns>[0 Aprobado] [1 Fallido]</returns>
		int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError);
		
		/// <summary>
		/// Método Genérico
		/// </summary>
		/// <param name="pDataIN">Datos de entrada</param>
		/// <param name="pDataOUT">Datos de Salida</param>
		/// <returns>[0 Aprobado] [1 Fallo]</returns>
		int Generic(object pDataIN, out object pDataOUT);
		/// <summary>
		/// Buscar Fecha del Servidor
		/// </summary>
		/// <returns>[Fecha] [Error]</returns>
		System.DateTime BuscarFechaServidor();
		
		/// <summary>
		/// Actualizar Programas de Salida
		/// </summary>
		void ActualizarSalidas(string pStCodProg);
		
		/// <summary>
		/// Buscar Path de Programa por Arreglo
		/// </summary>
		/// <param name="pArrPrograma">v_nmprograma.stcodigoobjetos[0]; arrPrograma[1] = v_nmprograma.chcriterioconsulta1[0]; arrPrograma[2] = v_nmprograma.chcriterioconsulta2[0]; arrPrograma[3] = v_nmprograma.chReporte[0]; arrPrograma[4] </param>
		/// <param name="pStParams">Lista de parametros</param>
		/// <param name="pStTipUsua">Tipo de Usuario</param>
		/// <param name="pStCodUsua">Codigo de Usuario</param>
		/// <param name="pDataOUT">[Mensaje][Error][Tabla][Data]</param>
		void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);
		
		/// <summary>
		/// Generar Movimiento de RMT
		/// </summary>
		int GenerarRMT(object pDataIN);
		
		/// <summary>
		/// Asigna Empresa
		/// </summary>
		/// <param name="pDataIN">Codigo de Empresa</param>
		void AsignaEmpresa(object pDataIN);
		
		/// <summary>
		/// Ejecuta una sentencia SQL en el servidor
		/// </summary>
		/// <param name="pDataIN">[Objeto]:[SQL]</param>
		/// <param name="pDataOUT">[Resultado]</param>
		/// <param name="pStError">[MensajeError]</param>
		/// <returns>[0 Aprobado][1 Falla]</returns>
		int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);
	}
	
}

namespace KNmBensfBD.ServiceReference
{
    /// <summary>
    /// Contrato del servicio del servidor de aplicaciones
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(Namespace="http://kactus", ConfigurationName="ServiceReference.IKNmBensfWCF", SessionMode=System.ServiceModel.SessionMode.Required)]
	public interface IAppServerContract
	{
		
		/// <summary>
		/// Aplica las actualizaciones del Provider
		/// </summary>
		/// <param name="ProviderName">Nombre del Provider</param>
		/// <param name="Delta">Datos del Client Dataset</param>
		[System.ServiceModel.OperationContractAttribute(
			Action="http://kactus/IKNmBensfWCF/AS_ApplyUpdates", 
			ReplyAction="http://kactus/IKNmBensfWCF/AS_ApplyUpdatesResponse")]
		[System.ServiceModel.ServiceKnownType(typeof(object[]))]
		object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, 
							   ref object OwnerData);

		/// <summary>
		/// Retorna el Provider
		/// </summary>
		/// <param name="ProviderName">Nombre del Provider</param>
		/// <param name="Count">Número de Registros</param>
		/// <param name="RecsOut">Número de Registros Proviniente</param>
		/// <param name="Options">Opciones</param>
		/// <param name="CommandText">SQL</param>
		/// <param name="Params">Parámetros</param>
		/// <param name="OwnerData">Datos Extras</param>
		[System.ServiceModel.OperationContractAttribute(
			Action="http://kactus/IKNmBensfWCF/AS_GetRecords", 
			ReplyAction="http://kactus/IKNmBensfWCF/AS_GetRecordsResponse")]
		[System.ServiceModel.ServiceKnownType(typeof(object[]))]
		object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, 
							 string CommandText, ref object[] Params, ref object OwnerData);

		[System.ServiceModel.OperationContractAttribute(
			Action="http://kactus/IKNmBensfWCF/AS_DataRequest", 
			ReplyAction="http://kactus/IKNmBensfWCF/AS_DataRequestResponse")]
		[System.ServiceModel.ServiceKnownType(typeof(object[]))]
		object AS_DataRequest(string ProviderName, object[] Data);

		[System.ServiceModel.OperationContractAttribute(
			Action="http://kactus/IKNmBensfWCF/AS_GetProviderNames", 
			ReplyAction="http://kactus/IKNmBensfWCF/AS_GetProviderNamesResponse")]
		object AS_GetProviderNames();

		[System.ServiceModel.OperationContractAttribute(
			Action="http://kactus/IKNmBensfWCF/AS_GetParams", 
			ReplyAction="http://kactus/IKNmBensfWCF/AS_GetParamsResponse")]
		[System.ServiceModel.ServiceKnownType(typeof(object[]))]
		object AS_GetParams(string ProviderName, ref object OwnerData);

		[System.ServiceModel.OperationContractAttribute(
			Action="http://kactus/IKNmBensfWCF/AS_RowRequest", 
			ReplyAction="http://kactus/IKNmBensfWCF/AS_RowRequestResponse")]
		[System.ServiceModel.ServiceKnownType(typeof(object[]))]
		object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData);
		
		[System.ServiceModel.OperationContractAttribute(
			Action="http://kactus/IKNmBensfWCF/AS_Execute", 
			ReplyAction="http://kactus/IKNmBensfWCF/AS_ExecuteResponse")]
		[System.ServiceModel.ServiceKnownType(typeof(object[]))]
		void AS_Execute(string ProviderName, string CommandText, ref object Params, 
						ref object OwnerData);
		
		/// <summary>
		/// Inicializa un programa y devuelve al cliente los parámetros del programa Selecionado
		/// </summary>
		/// <param name="pDataIN">Parámetros de entrada</param>
		/// <param name="pDataOUT">Parámetros de salida</param>
		/// <param name="pStError">Descripción del error</param>
		/// <returns>[0 Aprobado] [1 Fallido]</returns>
		[System.ServiceModel.OperationContractAttribute(
			Action="http://kactus/IKNmBensfWCF/ProgramLogin", 
			ReplyAction="http://kactus/IKNmBensfWCF/ProgramLoginResponse")]
		[System.ServiceModel.ServiceKnownType(typeof(object[]))]
		int ProgramLogin(
					object[] pDataIN, 
					out object[] pDataOUT, 
					out string pStError);

		
		/// <summary>
		/// Método Genérico
		/// </summary>
		/// <param name="pDataIN">Datos de entrada</param>
		/// <param name="pDataOUT">Datos de Salida</param>
		/// <returns>[0 Aprobado] [1 Fallo]</returns>
		[System.ServiceModel.OperationContractAttribute(
			Action="http://kactus/IKNmBensfWCF/Generic", 
			ReplyAction="http://kactus/IKNmBensfWCF/GenericResponse")]
		[System.ServiceModel.ServiceKnownType(typeof(object[]))]
		int Generic(object[] pDataIN, 
					out object[] pDataOUT);

		
		/// <summary>
		/// Buscar Fecha del Servidor
		/// </summary>
		/// <returns>[Fecha] [Error]</returns>
		[System.ServiceModel.OperationContractAttribute(
			Action="http://kactus/IKNmBensfWCF/BuscarFechaServidor", 
			ReplyAction="http://kactus/IKNmBensfWCF/BuscarFechaServidorResponse")]
		System.DateTime BuscarFechaServidor();
		
		/// <summary>
		/// Actualizar Programas de Salida
		/// </summary>
		[System.ServiceModel.OperationContractAttribute(
			Action="http://kactus/IKNmBensfWCF/ActualizarSalidas", 
			ReplyAction="http://kactus/IKNmBensfWCF/ActualizarSalidasResponse")]
		void ActualizarSalidas(string pStCodProg);
				
		/// <summary>
		/// Buscar Path de Programa por Arreglo
		/// </summary>
		/// <param name="pArrPrograma">v_nmprograma.stcodigoobjetos[0]; arrPrograma[1] = v_nmprograma.chcriterioconsulta1[0]; arrPrograma[2] = v_nmprograma.chcriterioconsulta2[0]; arrPrograma[3] = v_nmprograma.chReporte[0]; arrPrograma[4] </param>
		/// <param name="pStParams">Lista de parametros</param>
		/// <param name="pStTipUsua">Tipo de Usuario</param>
		/// <param name="pStCodUsua">Codigo de Usuario</param>
		/// <param name="pDataOUT">[Mensaje][Error][Tabla][Data]</param>
		[System.ServiceModel.OperationContractAttribute(
			Action="http://kactus/IKNmBensfWCF/BuscarPathProgramaArreglo", 
			ReplyAction="http://kactus/IKNmBensfWCF/BuscarPathProgramaArregloResponse")]
		[System.ServiceModel.ServiceKnownType(typeof(object[]))]
		void BuscarPathProgramaArreglo(object[] pArrPrograma, 
			string pStParams, 
			string pStTipUsua, 
			string pStCodUsua, 
			out object[] pDataOUT);
		
		/// <summary>
		/// Generar Movimiento de RMT
		/// </summary>
		[System.ServiceModel.OperationContractAttribute(
			Action="http://kactus/IKNmBensfWCF/GenerarRMT", 
			ReplyAction="http://kactus/IKNmBensfWCF/GenerarRMTResponse")]
		[System.ServiceModel.ServiceKnownType(typeof(object[]))]
		int GenerarRMT(object[] pDataIN);
						
		/// <summary>
		/// Asigna Empresa
		/// </summary>
		/// <param name="pDataIN">Codigo de Empresa</param>
		[System.ServiceModel.OperationContractAttribute(
			Action="http://kactus/IKNmBensfWCF/AsignaEmpresa", 
			ReplyAction="http://kactus/IKNmBensfWCF/AsignaEmpresaResponse")]
		[System.ServiceModel.ServiceKnownType(typeof(object[]))]
		void AsignaEmpresa(object[] pDataIN);

		/// <summary>
		/// Ejecuta una sentencia SQL en el servidor
		/// </summary>
		/// <param name="pDataIN">[Objeto]:[SQL]</param>
		/// <param name="pDataOUT">[Resultado]</param>
		/// <param name="pStError">[MensajeError]</param>
		/// <returns>[0 Aprobado][1 Falla]</returns>
		[System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmBensfWCF/EjecutarSQL", ReplyAction="http://kactus/IKNmBensfWCF/EjecutarSQLResponse")]
		[System.ServiceModel.ServiceKnownType(typeof(object[]))]
		int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError);
	}
}
