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
        private MenuStrip menuPrincipal;
        private ToolStripMenuItem visorGDBToolStripMenuItem;

        public MDIMain()
        {
            visorGDBToolStripMenuItem = new ToolStripMenuItem("Visor GDB");
            visorGDBToolStripMenuItem.Click += new EventHandler(visorGDBToolStripMenuItem_Click);
            menuPrincipal = new MenuStrip();
            menuPrincipal.Items.Add(visorGDBToolStripMenuItem);
            Controls.Add(menuPrincipal);
            MainMenuStrip = menuPrincipal;
            IsMdiContainer = true;
            Text = "Validador Estructura GDB";
            ClientSize = new Size(1000, 720);
            StartPosition = FormStartPosition.CenterScreen;
            FormClosed += new FormClosedEventHandler(MDIMain_FormClosed);
        }

        /// <summary>
        /// Abre el visor de GDB sin ruta, con su propio selector de carpeta.
        /// </summary>
        private void visorGDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.fTreeViewGDB = new TreeViewGDB();
            Program.fTreeViewGDB.MdiParent = this;
            Program.fTreeViewGDB.StartPosition = FormStartPosition.CenterScreen;
            Program.fTreeViewGDB.Show();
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
