namespace ValidadorGDB
{
    /// <summary>
    /// Descripcion: Declaracion de variables globales
    /// </summary>
    public static class  VariablesGlobales
    {
        /// <summary>
        /// Static, so one value is shared by every form in the process.
        /// </summary>
        public static string NombreGDB { get; set; }
        public static string RutaGDBTarget { get; set; }
    }
}
