using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ValidadorGDB.Tests
{
    /// <summary>
    /// Helpers of the tests: copies of the model geodatabases changed through GDAL's Python
    /// bindings, the program's start, private handlers, and answers to the modal dialogs.
    /// </summary>
    internal static class Ayudas
    {
        static Ayudas()
        {
            // The program resolves App_Data against the working directory.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // As Program.Main sets it.
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }

        /// <summary>
        /// Copies a model GDB into a folder of its own and runs the Python lines in cambios on it,
        /// opened for update as ds.
        /// </summary>
        public static string CopiaModelo(string modelo, string cambios = "")
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "ValidadorGDB.Tests", Guid.NewGuid().ToString("N"));
            string gdb = Path.Combine(carpeta, "Prueba.gdb");
            Directory.CreateDirectory(gdb);
            foreach (string archivo in Directory.GetFiles(Path.Combine("App_Data", "Model_GDBs", modelo + ".gdb")))
            {
                File.Copy(archivo, Path.Combine(gdb, Path.GetFileName(archivo)));
            }
            string script = Path.Combine(carpeta, "cambios.py");
            File.WriteAllText(script, "import sys\nfrom osgeo import gdal, ogr\ngdal.UseExceptions()\n"
                + "ds = gdal.OpenEx(sys.argv[1], gdal.OF_UPDATE | gdal.OF_VECTOR)\n" + cambios + "\nds = None\n");
            using (Process python = Process.Start(new ProcessStartInfo("/usr/bin/python3", script + " " + gdb) { UseShellExecute = false }))
            {
                python.WaitForExit();
                Assert.Equal(0, python.ExitCode);
            }
            return gdb;
        }

        /// <summary>The start as Program.Main runs it, up to Form1 shown in the main window.</summary>
        public static void Iniciar()
        {
            Program.fSplashScreen = new SplashScreen(false);
            Program.fSplashScreen.Show();
            Application.DoEvents();
        }

        public static T Campo<T>(object objeto, string nombre)
        {
            return (T)objeto.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objeto);
        }

        public static void Llamar(object objeto, string metodo, params object[] argumentos)
        {
            objeto.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(objeto, argumentos);
        }

        /// <summary>
        /// Runs accion and answers the modal dialogs it opens: a message box is closed and its
        /// text returned; a folder dialog gets carpeta and OK.
        /// </summary>
        public static List<string> Responder(Action accion, FolderBrowserDialog dialogo = null, string carpeta = null)
        {
            List<string> mensajes = new List<string>();
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            mensajes.Add(Campo<string>(f, "msgbox_text"));
                            f.Close();
                        }
                        else if (f.GetType().Name == "DialogForm")
                        {
                            dialogo.SelectedPath = carpeta;
                            f.DialogResult = DialogResult.OK;
                        }
                    }
                };
                timer.Start();
                accion();
            }
            return mensajes;
        }

        /// <summary>
        /// ValidarGeoDB on gdb for the study type, as Form1 calls it, with camposObligatorios
        /// added to the file's mandatory fields; the report text.
        /// </summary>
        public static string Validar(string tipoEstudio, string gdb, params Model.ModelConfigGeneral[] camposObligatorios)
        {
            Program.f = new Form1();
            Form1.arlConfigGeneral.AddRange(camposObligatorios);
            Program.f.cmbTipoEstudio.SelectedItem = tipoEstudio;
            Responder(() => GeodatabaseManagement.GeodatabaseManagement.ValidarGeoDB(gdb));
            return Program.f.txtResultado.Text;
        }
    }

    /// <summary>
    /// The service stand-in, run from a copy of its build whose newest version is ultimaVersion,
    /// until disposed. Registros is the file where it stores the records it receives.
    /// </summary>
    internal sealed class ServicioSustituto : IDisposable
    {
        private readonly Process proceso;
        public readonly string Registros;

        public ServicioSustituto(string ultimaVersion)
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "ValidadorGDB.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            string build = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "ServicioEstadistica", "bin", "Debug", "net48");
            File.Copy(Path.Combine(build, "ServicioEstadistica.exe"), Path.Combine(carpeta, "ServicioEstadistica.exe"));
            string config = Path.Combine(carpeta, "ServicioEstadistica.exe.config");
            File.WriteAllText(config, File.ReadAllText(Path.Combine(build, "ServicioEstadistica.exe.config")).Replace("key=\"ultimaVersion\" value=\"1.1.0\"", "key=\"ultimaVersion\" value=\"" + ultimaVersion + "\""));
            Registros = Path.Combine(carpeta, "registros_estadistica.txt");
            proceso = Process.Start(new ProcessStartInfo("mono", Path.Combine(carpeta, "ServicioEstadistica.exe")) { UseShellExecute = false });
            for (int i = 0; i < 100 && Utilidades.VerificarConexionServicio() != "1"; i++)
            {
                System.Threading.Thread.Sleep(200);
            }
        }

        public void Dispose()
        {
            proceso.Kill();
            proceso.WaitForExit();
        }
    }
}
