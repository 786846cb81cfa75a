namespace ValidadorGDB.ServiceData {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IService1Channel : ValidadorGDB.ServiceData.IService1, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class Service1Client : System.ServiceModel.ClientBase<ValidadorGDB.ServiceData.IService1>, ValidadorGDB.ServiceData.IService1 {
        
        public Service1Client() {
        }
        
        public string GuardarDatosEstadistico(string nombreProyecto, string resolucionValida, string usuario, string password, string fecha) {
            return base.Channel.GuardarDatosEstadistico(nombreProyecto, resolucionValida, usuario, password, fecha);
        }
        
        public System.Threading.Tasks.Task<string> GuardarDatosEstadisticoAsync(string nombreProyecto, string resolucionValida, string usuario, string password, string fecha) {
            return base.Channel.GuardarDatosEstadisticoAsync(nombreProyecto, resolucionValida, usuario, password, fecha);
        }
        
        public string GuardarDatosEstadisticoV2(string nombreProyecto, string resolucionValida, string usuario, string password, string fecha, string ipCliente, string versionSoftwareValidador) {
            return base.Channel.GuardarDatosEstadisticoV2(nombreProyecto, resolucionValida, usuario, password, fecha, ipCliente, versionSoftwareValidador);
        }
        
        public System.Threading.Tasks.Task<string> GuardarDatosEstadisticoV2Async(string nombreProyecto, string resolucionValida, string usuario, string password, string fecha, string ipCliente, string versionSoftwareValidador) {
            return base.Channel.GuardarDatosEstadisticoV2Async(nombreProyecto, resolucionValida, usuario, password, fecha, ipCliente, versionSoftwareValidador);
        }
        
        public string VerificarActualizacionDisponible(string numVersionActual, string token) {
            return base.Channel.VerificarActualizacionDisponible(numVersionActual, token);
        }
        
        public System.Threading.Tasks.Task<string> VerificarActualizacionDisponibleAsync(string numVersionActual, string token) {
            return base.Channel.VerificarActualizacionDisponibleAsync(numVersionActual, token);
        }
        
        public string VerificarActualizacionDisponibleV2(string numVersionActual, string token, ValidadorGDB.ServiceData.EnumeracionesAPP_LISTA idApp) {
            return base.Channel.VerificarActualizacionDisponibleV2(numVersionActual, token, idApp);
        }
        
        public System.Threading.Tasks.Task<string> VerificarActualizacionDisponibleV2Async(string numVersionActual, string token, ValidadorGDB.ServiceData.EnumeracionesAPP_LISTA idApp) {
            return base.Channel.VerificarActualizacionDisponibleV2Async(numVersionActual, token, idApp);
        }
    }
}
