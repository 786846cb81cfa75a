/*
 * Main window that validates a folder picked by the user, writes a text report beside it and
 * records usage statistics. The constructor fills the study-type combo from the tiposEstudio
 * setting and loads the static arlConfigGeneral before the form is shown. Picking a folder runs
 * GeodatabaseManagement.ValidarGeoDB, then prefixes the text held in txtResultado with a project
 * header and passes it to AddResultados.ResOperacion, whose returned path is kept for the export
 * button. GuardarDatosEstadistica then posts the record to the web service and replays queued
 * lines, or appends the record to App_Data\datosEstadistica.txt. Restablecer disposes this
 * instance and shows a fresh one as Program.f.
 */
using ExceptionUtility;
using System;
using System.Collections;
using System.Linq;
using System.IO;
using System.Text;
using System.ServiceModel;
using System.Windows.Forms;
using Client;
using System.Configuration;
using System.Diagnostics;

namespace ValidadorGDB
{
    public partial class Form1 : Form
    {

        #region Variables
        /// <summary>
        /// Read only by btnGuardarRes_Click, where an empty value blocks the save and adds a
        /// message.
        /// </summary>
        public string resultadoVal2 = string.Empty;        
        public bool valor = false;
        public static bool interFaceEnabled = true;

        private ArrayList macAddressList = new ArrayList();
        /// <summary>
        /// Reset to 0 when btnGuardarRes_Click fails.
        /// </summary>
        public int IdResVal = 0;
        /// <summary>
        /// Report path from the last successful run; while empty, btnExportarRes_Click shows an
        /// error instead of opening a file.
        /// </summary>
        private string rutaFileExport = string.Empty;

        //token para acceso a metodo GuardarDatosEstadistico.
        private string token = "SERVICE_TOKEN_PLACEHOLDER";
        /// <summary>
        /// Static, so it is shared by every Form1 instance; each constructor reloads it.
        /// </summary>
        public static ArrayList arlConfigGeneral = null;
        #endregion

        public Form1()
        {
            // Must come first: GetListEst adds items to cmbTipoEstudio, which exists only after
            // this call.
            InitializeComponent();

            //deshabilitar boton de maximizar de form principal.
            MaximizeBox = false;

            ////combobox de tipo de estudio
            GetListEst();            

            // A failure here is only logged, so arlConfigGeneral keeps its previous value, which
            // is null on the first load.
            GetInfCamposValidacion();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The null check lets the form load when no splash screen was created.
            if (Program.fSplashScreen != null)
            {
                Program.fSplashScreen.Hide();
            }
        }

        /// <summary>
        /// GetInfCamposValidacion
        /// </summary>
        private void GetInfCamposValidacion()
        {
            try
            {
                // Only needed for the ref parameter; the value it holds afterwards is not read
                // here.
                var rutaFile = string.Empty;

                //lee el archivo que contiene las descripciones de los campos que no pueden ser nulos en las tablas definidas a validar.
                arlConfigGeneral = Utilidades.GetInfCamposValidacion(ref rutaFile);

            }
            catch (Exception ex)
            {
                ExceptionUtility.ExceptionUtility.LogException(ex, "ValidadorGDB.Form1.GetInfCamposValidacion");
            }
        }

        private void GetListProj()
        {

            try
            {
            }
            catch (Exception ex)
            {
                ExceptionUtility.ExceptionUtility.LogException(ex, "ValidadorGDB_Form1_GetListProj");
                MessageBox.Show("Error consultando listado de proyectos.");
            }

        }

        private void GetListEst()
        {

            try
            {

                // Comma-separated setting, e.g. "A,B" gives the items "A" and "B"; entries are not
                // trimmed, so "A, B" gives " B". A missing setting yields an empty array and the
                // combo stays empty.
                string[] lstTipEst = ConfigurationManager.AppSettings["tiposEstudio"] != null ? ConfigurationManager.AppSettings["tiposEstudio"].ToString().Split(',') : new string[0];

                if (lstTipEst != null && lstTipEst.Count() > 0)
                {
                    foreach (string item in lstTipEst)
                    {
                        cmbTipoEstudio.Items.Add(item);
                    }
                    // Preselects the first type, so the empty-type check in btnGuardarRes_Click
                    // only trips when the list is empty.
                    cmbTipoEstudio.SelectedIndex = 0;
                }

            }
            catch (Exception ex)
            {
                ExceptionUtility.ExceptionUtility.LogException(ex, "ValidadorGDB_Form1_GetListEst");
                MessageBox.Show("Error consultando listado de proyectos.");
            }

        }

        /// <summary>
        /// en este metodo en contro toda la funcionalidad de hacer el proceso de validacion de toda la GDB
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelValidarGDB_Click(object sender, EventArgs e)
        {
            try
            {
                // The geodatabase is chosen as a folder, not as a file.
                DialogResult _resultFolder = fbdGDB.ShowDialog();

                if (_resultFolder == DialogResult.OK)
                {
                    try
                    {
                        var pathLoadFile = fbdGDB.SelectedPath;                        
                        // lblRuta is the only place the chosen path is kept; btnVerGDB_Click reads
                        // it back.
                        lblRuta.Text = pathLoadFile;

                        Cursor.Current = Cursors.WaitCursor;

                        //lectura y validacion de la GDB seleccionada
                        GeodatabaseManagement.GeodatabaseManagement.ValidarGeoDB(pathLoadFile);


                        // Filled by ResOperacion; it stays empty when writing the report fails,
                        // since ResOperacion logs its own exceptions.
                        string rutaReport = string.Empty;

                        StringBuilder stbRes = new System.Text.StringBuilder();
                        // The header frames the upper-cased, trimmed project name between two rows
                        // of asterisks before the validation text.
                        stbRes.Append("/***************************************************************************************************************/");
                        stbRes.Append(Environment.NewLine);
                        stbRes.Append("/*");
                        stbRes.Append(Environment.NewLine);
                        stbRes.AppendFormat("/* NOMBRE PROYECTO: {0}", txtNombreProyecto.Text.Trim().ToUpper());
                        stbRes.Append(Environment.NewLine);
                        stbRes.Append("/*");
                        stbRes.Append(Environment.NewLine);
                        stbRes.Append("/***************************************************************************************************************/");
                        stbRes.Append(Environment.NewLine);

                        // The report holds whatever txtResultado contains once the validation call
                        // has returned.
                        stbRes.Append(txtResultado.Text);

                        // The report goes in the parent folder of the chosen path, named
                        // yyyyMMdd_HHmmss.txt, e.g. a folder D:\datos\proy.gdb gives
                        // D:\datos\<timestamp>.txt.
                        AddResultados.ResOperacion(stbRes.ToString(), pathLoadFile, out rutaReport);

                        rutaFileExport = rutaReport;

                        // The viewer is only enabled after a run completes; the outer catch
                        // disables it again.
                        btnVerGDB.Enabled = true;

                        // Cursor is restored before the statistics call, which catches all of its
                        // own exceptions and so never reaches the error message below.
                        Cursor.Current = Cursors.Default;

                        //guarda datos estadisticos
                        GuardarDatosEstadistica();
                    }
                    catch (ObjectDisposedException ex)
                    {
                        // Only ObjectDisposedException is handled here, by logging; every other
                        // exception goes to the outer catch.
                        Cursor.Current = Cursors.Default;
                        ExceptionUtility.ExceptionUtility.LogException(ex, "btnSelValidarGDB_Click");
                    }

                }

            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                // The results box stays disabled until the form is rebuilt by Restablecer.
                txtResultado.Enabled = false;
                btnVerGDB.Enabled = false;
                ExceptionUtility.ExceptionUtility.LogException(ex, "btnSelValidarGDB_Click");
                MessageBox.Show("Error: Al tratar de Validar GDB. \n Por favor verifique Log de la aplicacion.");
            }
        }

        #region upload zip and extract, subir base de datos a servidor.

        private void btnSubirGDB_Click(object sender, EventArgs e)
        {
            
            try
            {
            }
            catch
            {
            }
        }
        #endregion eventBOTON upload zip  and extract,sube base de datos a servidor. ENDREGION

        private void uploadStreamWithProgress_ProgressChanged(object sender, StreamWithProgress.ProgressChangedEventArgs e)
        {
            if (e.Length != 0)
            {
                // Percentage of bytes read, e.g. 512 of 2048 gives 25; the length check above
                // prevents a division by zero.
                int _prog = (int)((e.BytesRead * 100) / e.Length);
            }
        }

        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// permite que los resultados obtenidos de validar gdb se guarden a nivel de base de datos.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGuardarRes_Click(object sender, EventArgs e)
        {
            try
            {

                // All missing inputs are gathered so the user sees them in one message.
                StringBuilder _sb = new StringBuilder();

                if (string.IsNullOrEmpty(cmbTipoEstudio.Text))
                {
                    _sb.Append("- Debe seleccionar un tipo de estudio!!!. \n");
                }
                if (string.IsNullOrEmpty(txtNombreProy.Text))
                {
                    _sb.Append("- Debe ingresar un nombre de proyecto!!!. \n");
                }
                if (string.IsNullOrEmpty(resultadoVal2))
                {
                    _sb.Append("- Debe tener resultados de validacion!!!. \n");
                }


                // Any collected message aborts before the button is disabled.
                if (!string.IsNullOrEmpty(_sb.ToString()))
                {
                    MessageBox.Show(_sb.ToString());
                    return;
                }

                // Disabled after passing validation so the action cannot be repeated on this form
                // instance.
                btnGuardarRes.Enabled = false;
            }
            catch (Exception ex)
            {
                IdResVal = 0;
                btnSubirGDB.Enabled = false;
                ExceptionUtility.ExceptionUtility.LogException(ex, "ValidadorGDB_Form1_btnGuardarRes_Click");
                MessageBox.Show("Error: Al tratar de guardar datos de revision. \n Verifique log para mas detalles.");
            }
        }

        /// <summary>
        /// reinicia la app
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRestablecer_Click(object sender, EventArgs e)
        {
            // The current instance is disposed first; the new Form1 re-runs the constructor,
            // refilling the combo and reloading arlConfigGeneral.
            this.Dispose();
            Program.f = new Form1();
            // MdiParent must be set before Show so the new form opens inside Program.fMain.
            Program.f.MdiParent = Program.fMain;
            Program.f.StartPosition = FormStartPosition.CenterScreen;
            Program.f.Show();
        }

        private bool ValidarMacAddress()
        {
            return false;

        }

        /// <summary>
        /// evento  para clickear a url del manual de usuario.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDescAyuda_Click(object sender, EventArgs e)
        {
            try
            {
                // A missing setting becomes an empty string.
                string rutaDocAyuda = ConfigurationManager.AppSettings["RutaDocAyuda"] != null ? ConfigurationManager.AppSettings["RutaDocAyuda"].ToString() : "";

                // A relative value is resolved against the process's current directory.
                var pathFull = Path.GetFullPath(rutaDocAyuda);
                
                Process.Start(pathFull);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }

        }

        /// <summary>
        /// evento  para clickear a url del manual de usuario.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void manualDeUsuarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes nulls because btnDescAyuda_Click does not read its arguments.
            btnDescAyuda_Click(null, null);
        }

        private void lnkManualUsuario_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void ExportExcel(string TextFilePath)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Al tratar de exportar resultados a Excel. " + ex.ToString());
            }
        }

        private void releaseObject(object obj)
        {
        }

        private void btnExportarRes_Click(object sender, EventArgs e)
        {
            //mostrar txt de resultados.
            try
            {
                if (!string.IsNullOrEmpty(rutaFileExport))
                {
                    // Opens the report last written by btnSelValidarGDB_Click.
                    System.Diagnostics.Process.Start("notepad.exe", rutaFileExport);
                }
                else
                {
                    MessageBox.Show("Error: No hay datos a Exportar");
                }
            }
            catch (ObjectDisposedException ex)
            {
                ExceptionUtility.ExceptionUtility.LogException(ex, "btnExportarRes_Click");
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// visor interno de gdb y es mostrado en el form TreeViewGDB
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVerGDB_Click(object sender, EventArgs e)
        {
            try
            {
                // lblRuta is empty until a folder has been picked in btnSelValidarGDB_Click.
                if (!string.IsNullOrEmpty(this.lblRuta.Text))
                {
                    // Each click creates a new viewer and overwrites the Program.fTreeViewGDB
                    // reference.
                    Program.fTreeViewGDB = new TreeViewGDB(lblRuta.Text);
                    
                    Program.fTreeViewGDB.MdiParent  = Program.fMain;
                    Program.fTreeViewGDB.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                    Program.fTreeViewGDB.Show();
                }
                else
                {
                    MessageBox.Show("Error: No hay ruta valida para GDB.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.ToString());
            }
        }

        #region datos_estadisticos

        /// <summary>
        /// Sends the current record to the service when the connection state is "1", then replays
        /// every queued line from App_Data\datosEstadistica.txt and empties that file. Offline, the
        /// record is queued only when regActividad is "1". On any exception before it was sent it is
        /// queued regardless of that setting.
        /// </summary>
        private void GuardarDatosEstadistica()
        {

            // Declared outside the try so the catch can still queue it.
            ValidadorGDB.Model.ModelProyInfo _infProy = new Model.ModelProyInfo();
            // Set as soon as the current record's service call returns; the catch uses it to avoid
            // queuing a record already sent.
            bool enviado = false;

            try
            {

                // Sent with every record, including replayed ones; empty when the setting is
                // missing.
                var appVersion = ConfigurationManager.AppSettings["versionActual"] != null ? ConfigurationManager.AppSettings["versionActual"].ToString() : "";

                // The same client IP is sent for the current record and for every replayed line.
                var ipAdressClient = Utilidades.ObtenerIpClient();

                // EstadoConexion "1" is the only value treated as online; any other value skips
                // the service and falls to the local queue check.
                if (Program.modelVerificarCnxInternet != null && Program.modelVerificarCnxInternet.EstadoConexion.Equals("1"))
                {
                    _infProy.NombreProyecto = txtNombreProyecto.Text;
                    _infProy.ResolucionValida = cmbTipoEstudio.Text;
                    using (var Oda = new ValidadorGDB.ServiceData.Service1Client())
                    {
                        // The user name is left empty and the token is sent both as the password
                        // and as a call argument.
                        Oda.ClientCredentials.UserName.UserName = "";
                        Oda.ClientCredentials.UserName.Password = token;
                        // The fecha argument is empty for the current record, while replayed lines
                        // pass the date stored when they were queued.
                        var resp = Oda.GuardarDatosEstadisticoV2(_infProy.NombreProyecto, _infProy.ResolucionValida, "", token, "", ipAdressClient, appVersion);
                        enviado = true;


                        // Same file that GuardarDatosEstLocal appends to, built here by
                        // concatenation rather than Path.Combine.
                        var rutaDataFil = Path.GetDirectoryName(Application.ExecutablePath) + "\\App_Data\\datosEstadistica.txt";

                        if (File.Exists(rutaDataFil))
                        {
                            // All lines are read and the reader closed before any call, so the
                            // file is free to be truncated afterwards.
                            ArrayList lstLineas = new ArrayList();
                            using (System.IO.StreamReader fStream = File.OpenText(rutaDataFil))
                            {
                                string line = "";
                                while ((line = fStream.ReadLine()) != null)
                                {
                                    lstLineas.Add(line);
                                }
                            }
                            if (lstLineas.Count > 0)
                            {
                                // One model is reused for every line; its fields are overwritten
                                // on each pass.
                                ValidadorGDB.Model.ModelProyInfo objModel = new Model.ModelProyInfo();
                                foreach (string item in lstLineas)
                                {
                                    // Lines use the name, study type and date layout written by
                                    // GuardarDatosEstLocal. Fewer than three fields, e.g.
                                    // "Proy\tTipo", skips the line without resending it; fields
                                    // past the third are ignored.
                                    string[] valToSend = item.Split('\t');
                                    if (valToSend != null && valToSend.Count() > 2)
                                    {
                                        objModel.NombreProyecto = valToSend[0];
                                        objModel.ResolucionValida = valToSend[1];
                                        objModel.fecha = valToSend[2];
                                        resp = Oda.GuardarDatosEstadisticoV2(objModel.NombreProyecto, objModel.ResolucionValida, "", token, objModel.fecha, ipAdressClient, appVersion);
                                    }
                                }

                                // Reached only when at least one line was read and every replay
                                // call returned. FileMode.Truncate empties the file but keeps it.
                                // If a call throws, the file is left as it was; the current record,
                                // already sent, is not queued again by the catch below.
                                using (FileStream _file = new FileStream(rutaDataFil, FileMode.Truncate))
                                {
                                    _file.Close();
                                }
                            }
                        }
                    }
                }

                // Read after the online branch, so it only decides queuing for the offline case.
                var regActividad = ConfigurationManager.AppSettings["regActividad"] != null ? ConfigurationManager.AppSettings["regActividad"].ToString() : "";

                if (!Program.modelVerificarCnxInternet.EstadoConexion.Equals("1") && regActividad.Equals("1"))
                {
                    // The model is still empty here because the online branch did not run, so the
                    // inputs are read again.
                    _infProy.NombreProyecto = txtNombreProyecto.Text;
                    _infProy.ResolucionValida = cmbTipoEstudio.Text;
                    GuardarDatosEstLocal(_infProy);
                }
            }
            catch
            {
                if (!enviado)
                {
                    GuardarDatosEstLocal(_infProy);
                }
            }
        }

        /// <summary>
        /// Creates App_Data and the file when missing, then appends one tab-separated line; any
        /// exception is swallowed, so callers never see a failed write.
        /// </summary>
        private void GuardarDatosEstLocal(ValidadorGDB.Model.ModelProyInfo modelProyInfo)
        {
            try
            {
                //crea carpeta AppData en caso de que no exista para almacenar archivo txt donde se guardan los datos estadisticos locales. 
                var fileNameLocal = "datosEstadistica.txt";
                string pathFolderSubAppData = Path.GetDirectoryName(Application.ExecutablePath) + "\\App_Data";
                if (!Directory.Exists(pathFolderSubAppData))
                {
                    Directory.CreateDirectory(pathFolderSubAppData);
                }

                string filepath = Path.Combine(pathFolderSubAppData, fileNameLocal);

                if (!File.Exists(filepath))
                {
                    using (File.CreateText(filepath)) { }
                }

                using (StreamWriter sw = new StreamWriter(filepath, true))
                {
                    StringBuilder stbInf = new StringBuilder();
                    // Written back into the caller's model; H gives the hour without a leading
                    // zero, e.g. 9:05:07 rather than 09:05:07.
                    modelProyInfo.fecha = DateTime.Now.ToString("yyyy-MM-dd H:mm:ss");
                    // Produces name, study type and timestamp separated by tabs, the layout
                    // GuardarDatosEstadistica splits when replaying.
                    stbInf.AppendFormat("{0}\t{1}\t{2}", modelProyInfo.NombreProyecto, modelProyInfo.ResolucionValida, modelProyInfo.fecha);
                    sw.WriteLine(stbInf.ToString());
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
