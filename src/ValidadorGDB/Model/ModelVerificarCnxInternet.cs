namespace ValidadorGDB.Model
{
    /// <summary>
    /// Descripcion: estado de la conexion con el servicio: "1" conectado, "0" sin conexion.
    /// </summary>
    public class ModelVerificarCnxInternet
    {
        public string EstadoConexion { get; set; } = "0";
    }
}
