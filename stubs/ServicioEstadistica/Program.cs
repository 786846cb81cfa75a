// Stand-in for the statistics and update web service (ServiceData.IService1, SOAP over
// basicHttpBinding), whose server can't be had: it serves the program's own contract on this
// machine, stores the records it is sent and answers the update check from its own settings.
using System;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using ValidadorGDB.ServiceData;

namespace ServicioEstadistica
{
    /// <summary>
    /// All operations end in the two V2 methods. Saving appends one line to the archivoRegistros
    /// file under the application base directory, holding a lock on the Service1 type, and takes
    /// the current time when fecha is empty. The update check answers current only when the
    /// client's version parses and is at least ultimaVersion, so unparsable input gets the download
    /// answer. Main hosts the contract at the configured address and then sleeps forever.
    /// </summary>
    public class Service1 : IService1
    {
        /// <summary>Appends one tab-separated line: date, project, study type, client IP, version.</summary>
        public string GuardarDatosEstadisticoV2(string nombreProyecto, string resolucionValida, string usuario, string password, string fecha, string ipCliente, string versionSoftwareValidador)
        {
            string archivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["archivoRegistros"]);
            string cuando = string.IsNullOrEmpty(fecha) ? DateTime.Now.ToString("yyyy-MM-dd H:mm:ss") : fecha;
            lock (typeof(Service1))
            {
                File.AppendAllText(archivo, string.Join("\t", cuando, nombreProyecto, resolucionValida, ipCliente, versionSoftwareValidador) + Environment.NewLine);
            }
            return "OK";
        }

        public string GuardarDatosEstadistico(string nombreProyecto, string resolucionValida, string usuario, string password, string fecha)
        {
            return GuardarDatosEstadisticoV2(nombreProyecto, resolucionValida, usuario, password, fecha, "", "");
        }

        /// <summary>
        /// "URL|details" when the client's version is older than ultimaVersion, "|N/D ..." when it
        /// is current.
        /// </summary>
        public string VerificarActualizacionDisponibleV2(string numVersionActual, string token, EnumeracionesAPP_LISTA idApp)
        {
            Version ultima = new Version(ConfigurationManager.AppSettings["ultimaVersion"]);
            Version cliente;
            if (Version.TryParse(numVersionActual, out cliente) && cliente >= ultima)
            {
                return "|N/D - La version " + numVersionActual + " es la mas reciente.";
            }
            return ConfigurationManager.AppSettings["urlDescarga"] + "|" + ConfigurationManager.AppSettings["detallesVersion"];
        }

        public string VerificarActualizacionDisponible(string numVersionActual, string token)
        {
            return VerificarActualizacionDisponibleV2(numVersionActual, token, EnumeracionesAPP_LISTA.APP_VALIDADOR);
        }

        public Task<string> GuardarDatosEstadisticoAsync(string nombreProyecto, string resolucionValida, string usuario, string password, string fecha)
        {
            return Task.FromResult(GuardarDatosEstadistico(nombreProyecto, resolucionValida, usuario, password, fecha));
        }

        public Task<string> GuardarDatosEstadisticoV2Async(string nombreProyecto, string resolucionValida, string usuario, string password, string fecha, string ipCliente, string versionSoftwareValidador)
        {
            return Task.FromResult(GuardarDatosEstadisticoV2(nombreProyecto, resolucionValida, usuario, password, fecha, ipCliente, versionSoftwareValidador));
        }

        public Task<string> VerificarActualizacionDisponibleAsync(string numVersionActual, string token)
        {
            return Task.FromResult(VerificarActualizacionDisponible(numVersionActual, token));
        }

        public Task<string> VerificarActualizacionDisponibleV2Async(string numVersionActual, string token, EnumeracionesAPP_LISTA idApp)
        {
            return Task.FromResult(VerificarActualizacionDisponibleV2(numVersionActual, token, idApp));
        }
    }

    public static class Program
    {
        public static void Main()
        {
            string direccion = ConfigurationManager.AppSettings["direccion"];
            ServiceHost host = new ServiceHost(typeof(Service1), new Uri(direccion));
            host.AddServiceEndpoint(typeof(IService1), new BasicHttpBinding(), "");
            host.Open();
            Console.WriteLine("Servicio de estadistica escuchando en " + direccion);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
