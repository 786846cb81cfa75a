/*
 * Checks the statistics upload, online and offline, and the update notice at startup, with a
 * ServicioSustituto running only inside each using block. Cola is the queue file in App_Data next
 * to the executable, where records wait while the service cannot be reached.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ValidadorGDB.Tests
{
    public class ServicioTests
    {
        private static readonly string Cola = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "App_Data", "datosEstadistica.txt");

        private static Form1 FormConProyecto(string nombre)
        {
            Form1 form = new Form1();
            Ayudas.Campo<TextBox>(form, "txtNombreProyecto").Text = nombre;
            form.cmbTipoEstudio.SelectedItem = "Resolución_2182_2016";
            return form;
        }

        [Fact]
        public void Estadistica_EnLinea_LlegaElRegistroYLaColaSeReenviaYVacia()
        {
            File.WriteAllText(Cola, "Proyecto anterior\tResolución_188_2013\t2026-01-02 9:05:03" + Environment.NewLine);
            // The seeded queue line is project, study type, date. The new record must be logged
            // first and the queued one resent after it, and the queue must be empty once the
            // substitute has closed.
            using (ServicioSustituto servicio = new ServicioSustituto("1.1.0"))
            {
                Program.modelVerificarCnxInternet.EstadoConexion = Utilidades.VerificarConexionServicio();
                Assert.Equal("1", Program.modelVerificarCnxInternet.EstadoConexion);

                Ayudas.Llamar(FormConProyecto("Proyecto en linea"), "GuardarDatosEstadistica");

                string[] registros = File.ReadAllLines(servicio.Registros);
                Assert.Equal(2, registros.Length);
                Assert.Contains("\tProyecto en linea\tResolución_2182_2016\t", registros[0]);
                Assert.EndsWith("\t1.0.0", registros[0]);
                // Worked example: the queued "Proyecto anterior\tResolución_188_2013\t2026-01-02
                // 9:05:03" must reach the log as "2026-01-02 9:05:03\tProyecto
                // anterior\tResolución_188_2013\t...", with the date moved to the front.
                Assert.StartsWith("2026-01-02 9:05:03\tProyecto anterior\tResolución_188_2013\t", registros[1]);
            }
            Assert.Equal("", File.ReadAllText(Cola));
        }

        [Fact]
        public void Estadistica_SinServicio_SeGuardaEnLaCola()
        {
            // The queue is deleted first so that Assert.Single counts only this call's line; with
            // no substitute started, the check must give "0".
            File.Delete(Cola);
            Program.modelVerificarCnxInternet.EstadoConexion = Utilidades.VerificarConexionServicio();
            Assert.Equal("0", Program.modelVerificarCnxInternet.EstadoConexion);

            Ayudas.Llamar(FormConProyecto("Proyecto sin red"), "GuardarDatosEstadistica");

            string[] cola = File.ReadAllLines(Cola);
            Assert.Single(cola);
            Assert.StartsWith("Proyecto sin red\tResolución_2182_2016\t", cola[0]);
        }

        [Fact]
        public void NotificacionAlIniciar_VersionNuevaOActual()
        {
            // The client reports 1.0.0 in its records, so a substitute given 1.1.0 should lead to
            // the download notice, and one given 1.0.0 should lead to details starting with N/D.
            using (new ServicioSustituto("1.1.0"))
            {
                Ayudas.Iniciar();
            }
            Assert.Equal("http://127.0.0.1:8733/descargas/ValidadorGDB_1.1.0.zip", Ayudas.Campo<string>(Program.FrmNotificacion, "urlDescargaApp"));
            Assert.Equal("Version 1.1.0: nuevos modelos de datos.", Ayudas.Campo<string>(Program.FrmNotificacion, "detallesActualizacion"));
            Assert.Contains("nueva version", Ayudas.Campo<Label>(Program.FrmNotificacion, "lblMensaje").Text);
            Program.FrmNotificacion.Close();
            Program.fMain.Close();

            using (new ServicioSustituto("1.0.0"))
            {
                Ayudas.Iniciar();
            }
            Assert.StartsWith("N/D", Ayudas.Campo<string>(Program.FrmNotificacion, "detallesActualizacion"));
            Program.FrmNotificacion.Close();
            Program.fMain.Close();
        }
    }
}
