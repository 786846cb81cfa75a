using System;
using System.Windows.Forms;
using ValidadorGDB.Model;


namespace ValidadorGDB
{
    static class Program
    {
        public static Form1 f;

        public static SplashScreen fSplashScreen;

        public static MDIMain fMain;

        public static TreeViewGDB fTreeViewGDB;

        public static GridViewGDB fGridViewGDB;

        public static frmNotificacion FrmNotificacion;

        public static ModelVerificarCnxInternet
         modelVerificarCnxInternet = new ModelVerificarCnxInternet();

        
        [STAThread]
        static void Main()
        {
            try
            {
                // Mono's service client ends its synchronous calls through the current
                // synchronization context; the Windows Forms one waits for the busy UI thread and
                // the call times out, so the UI thread keeps the default context.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                fSplashScreen = new SplashScreen(false);
                // The splash screen is the message loop's main form, so closing it ends the
                // application; any exception here is logged and shown before the process exits.
                Application.Run(fSplashScreen);
                
            }
            catch (Exception ex)
            {
                ExceptionUtility.ExceptionUtility.LogException(ex, "ValidadorGDB_Program_Main");
                MessageBox.Show("Error: " + ex.Message);
            }
        }
    }
}
