using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace ValidadorGDB
{
    /// <summary>
    /// Descripcion: pantalla de inicio. Es el formulario del ciclo de mensajes: al mostrarse abre
    /// la ventana principal (MDIMain) con Form1 dentro, y Form1 la oculta al cargar.
    /// </summary>
    public class SplashScreen : Form
    {
        private bool soloMostrar = false;
        private Label lblTitulo;

        /// <summary>
        /// With soloMostrar the screen only shows itself and opens no main window.
        /// </summary>
        public SplashScreen(bool soloMostrar)
        {
            this.soloMostrar = soloMostrar;
            lblTitulo = new Label();
            lblTitulo.Dock = DockStyle.Fill;
            lblTitulo.TextAlign = ContentAlignment.MiddleCenter;
            lblTitulo.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
            lblTitulo.Text = "Validador Estructura GDB\n\nCargando...";
            Controls.Add(lblTitulo);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 160);
            BackColor = Color.White;
            ShowInTaskbar = false;
            Shown += new EventHandler(SplashScreen_Shown);
        }

        private void SplashScreen_Shown(object sender, EventArgs e)
        {
            if (!soloMostrar)
            {
                Application.DoEvents();
                Program.modelVerificarCnxInternet.EstadoConexion = Utilidades.VerificarConexionServicio();
                IniciarAplicacion();
                if (Program.modelVerificarCnxInternet.EstadoConexion.Equals("1"))
                {
                    MostrarNotificacionActualizacion();
                }
            }
        }

        /// <summary>
        /// Pregunta al servicio por una version nueva y muestra la notificacion. The answer holds
        /// the download URL and the details, separated by '|'. A failed call is only logged.
        /// </summary>
        private void MostrarNotificacionActualizacion()
        {
            try
            {
                string versionActual = ConfigurationManager.AppSettings["versionActual"] != null ? ConfigurationManager.AppSettings["versionActual"].ToString() : "";
                string respuesta;
                using (ServiceData.Service1Client cliente = new ServiceData.Service1Client())
                {
                    respuesta = cliente.VerificarActualizacionDisponibleV2(versionActual, "", ServiceData.EnumeracionesAPP_LISTA.APP_VALIDADOR);
                }
                string[] partes = respuesta.Split('|');
                string detalles = partes.Length > 1 ? partes[1] : "";
                Program.FrmNotificacion = new frmNotificacion(partes[0], detalles);
                Program.FrmNotificacion.mensage = detalles.StartsWith("N/D") ? "Validador GDB actualizado (version " + versionActual + ")." : "Hay una nueva version del Validador GDB. Clic aqui para descargarla.";
                Program.FrmNotificacion.Show();
            }
            catch (Exception ex)
            {
                ExceptionUtility.ExceptionUtility.LogException(ex, "SplashScreen.MostrarNotificacionActualizacion");
            }
        }

        /// <summary>
        /// Abre la ventana principal y el validador dentro de ella.
        /// </summary>
        private void IniciarAplicacion()
        {
            Program.fMain = new MDIMain();
            Program.fMain.Show();
            Program.f = new Form1();
            Program.f.MdiParent = Program.fMain;
            Program.f.StartPosition = FormStartPosition.CenterScreen;
            Program.f.Show();
        }
    }
}
