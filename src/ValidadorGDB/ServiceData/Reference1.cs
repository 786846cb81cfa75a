namespace ValidadorGDB.ServiceData {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Enumeraciones.APP_LISTA", Namespace="http://schemas.datacontract.org/2004/07/WcfValidadorGDB")]
    public enum EnumeracionesAPP_LISTA : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SIGANLA = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LISTA_CHEQUEO = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        APP_VALIDADOR = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        APP_DESKTOP_QUARIDOR = 4,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceData.IService1")]
    public interface IService1 {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GuardarDatosEstadistico", ReplyAction="http://tempuri.org/IService1/GuardarDatosEstadisticoResponse")]
        string GuardarDatosEstadistico(string nombreProyecto, string resolucionValida, string usuario, string password, string fecha);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GuardarDatosEstadistico", ReplyAction="http://tempuri.org/IService1/GuardarDatosEstadisticoResponse")]
        System.Threading.Tasks.Task<string> GuardarDatosEstadisticoAsync(string nombreProyecto, string resolucionValida, string usuario, string password, string fecha);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GuardarDatosEstadisticoV2", ReplyAction="http://tempuri.org/IService1/GuardarDatosEstadisticoV2Response")]
        string GuardarDatosEstadisticoV2(string nombreProyecto, string resolucionValida, string usuario, string password, string fecha, string ipCliente, string versionSoftwareValidador);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GuardarDatosEstadisticoV2", ReplyAction="http://tempuri.org/IService1/GuardarDatosEstadisticoV2Response")]
        System.Threading.Tasks.Task<string> GuardarDatosEstadisticoV2Async(string nombreProyecto, string resolucionValida, string usuario, string password, string fecha, string ipCliente, string versionSoftwareValidador);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/VerificarActualizacionDisponible", ReplyAction="http://tempuri.org/IService1/VerificarActualizacionDisponibleResponse")]
        string VerificarActualizacionDisponible(string numVersionActual, string token);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/VerificarActualizacionDisponible", ReplyAction="http://tempuri.org/IService1/VerificarActualizacionDisponibleResponse")]
        System.Threading.Tasks.Task<string> VerificarActualizacionDisponibleAsync(string numVersionActual, string token);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/VerificarActualizacionDisponibleV2", ReplyAction="http://tempuri.org/IService1/VerificarActualizacionDisponibleV2Response")]
        string VerificarActualizacionDisponibleV2(string numVersionActual, string token, ValidadorGDB.ServiceData.EnumeracionesAPP_LISTA idApp);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/VerificarActualizacionDisponibleV2", ReplyAction="http://tempuri.org/IService1/VerificarActualizacionDisponibleV2Response")]
        System.Threading.Tasks.Task<string> VerificarActualizacionDisponibleV2Async(string numVersionActual, string token, ValidadorGDB.ServiceData.EnumeracionesAPP_LISTA idApp);
    }
}
