using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValidadorGDB
{
    /// <summary>
    /// Descripcion: ventana principal (contenedor MDI) del validador y del visor de GDB.
    /// </summary>
    public class MDIMain : Form
    {
        public MDIMain()
        {
            IsMdiContainer = true;
            Text = "Validador Estructura GDB";
            ClientSize = new Size(1000, 720);
            StartPosition = FormStartPosition.CenterScreen;
            FormClosed += new FormClosedEventHandler(MDIMain_FormClosed);
        }

        /// <summary>
        /// Closing the main window closes the splash screen, the form of the message loop, which
        /// ends the program.
        /// </summary>
        private void MDIMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Program.fSplashScreen != null)
            {
                Program.fSplashScreen.Close();
            }
        }
    }
}
