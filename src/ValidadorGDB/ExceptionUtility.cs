using System;
using System.IO;

namespace ExceptionUtility
{
    /// <summary>
    /// Descripcion: Registro de errores de la aplicacion en ErrorLog.txt, junto al programa.
    /// </summary>
    public class ExceptionUtility
    {
        private ExceptionUtility()
        {

        }

        /// <summary>
        /// Appends the time, the source and the exception to the log. A failure to write is
        /// swallowed, so logging never raises a new error.
        /// </summary>
        public static void LogException(Exception exc, string source)
        {
            try
            {
                string rutaLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorLog.txt");
                using (StreamWriter sw = new StreamWriter(rutaLog, true))
                {
                    sw.WriteLine("********** {0} **********", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    sw.WriteLine("Fuente: {0}", source);
                    sw.WriteLine(exc.ToString());
                    sw.WriteLine();
                }
            }
            catch
            {
            }
        }
    }
}
