namespace ValidadorGDB.Model
{
    /// <summary>
    /// Descripcion: una linea del archivo de campos obligatorios: ruta del objeto y sus campos.
    /// </summary>
    public class ModelConfigGeneral
    {
        public string Nombre { get; set; }
        public string Valor { get; set; }
    }
}
