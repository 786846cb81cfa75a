namespace ValidadorGDB.Model
{
    /// <summary>
    /// Descripcion: datos estadisticos de una validacion.
    /// </summary>
    public class ModelProyInfo
    {
        public string NombreProyecto { get; set; }
        public string ResolucionValida { get; set; }
        public string fecha { get; set; }
    }
}
