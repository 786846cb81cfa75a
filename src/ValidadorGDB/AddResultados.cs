using ExceptionUtility;
using System;
using System.IO;

namespace ValidadorGDB
{
    public class AddResultados
    {
        private AddResultados()
        {

        }

        /// <summary>
        /// Appends source to a text file in the parent folder of rutaFile, named from the current
        /// time as an eight-digit date, an underscore and a six-digit time. Errors are only logged,
        /// and ruta stays empty if one occurs before it is set.
        /// </summary>
        public static void ResOperacion(string source, string rutaFile, out string ruta)
        {
            ruta = string.Empty;
            try
            {
                //obtenemos la fecha para crear el archivo txt                
                var fecha = DateTime.Now.ToString("yyyyMMdd HH:mm:ss").Replace(" ", "_").Replace(":", "");

                //obtenemos la carpeta inicial de archivo gdb esto en caso de que archivo gdb seleccionado sea gdb subfolder
                DirectoryInfo pdir = Directory.GetParent(rutaFile);

                //unimos la ruta para crear el archivo txt
                var nombreArchivoRev = System.IO.Path.Combine(pdir.FullName, string.Format("{0}.txt", fecha));

                //pregunta si el archivo existe y si no es asi los creq
                if (!File.Exists(nombreArchivoRev))
                {
                    using (FileStream fs = File.Create(nombreArchivoRev))
                    {
                        fs.Close();
                    }
                }

                // Set before writing, so a failed write still returns the path of the created
                // file.
                ruta = nombreArchivoRev;

                //escribimos los resultados en archivo txt
                using (StreamWriter sw = new StreamWriter(nombreArchivoRev, true))
                {
                    // Opened in append mode, so two calls within the same second write into the
                    // same file, one after the other.
                    sw.WriteLine(source);
                }
            }
            catch (Exception ex)
            {
                ExceptionUtility.ExceptionUtility.LogException(ex, "Clase: AddResultados");
            }
        }

    }

}
