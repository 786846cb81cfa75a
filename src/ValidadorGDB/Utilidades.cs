/*
 * Provides static helpers for the validator. ObtenerDatosArchValidacion reads a tab-separated
 * settings file into name/value models, and GetInfCamposValidacion wraps it with an error message.
 * MostarDatosGDB2 copies the non-shape columns of one file geodatabase table into a DataTable,
 * choosing each column type by matching the field type name against the TIPO_ constants. The List
 * methods add dataset names from the geodatabase root to a caller's list. Further helpers open the
 * help document, collect the machine's IPv4 addresses and probe the statistics service endpoint
 * over TCP. Paths and keys come from app settings, and failures are mostly logged and turned into
 * empty results rather than thrown.
 */
using Esri.FileGDB;
using GeodatabaseManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using ValidadorGDB.Model;

namespace ValidadorGDB
{
    /// <summary>
    /// Holds only static members, so the geodatabase handles and lists it works on are always owned
    /// and passed in by the caller.
    /// </summary>
    public class Utilidades
    {
        #region Constantes
        /// <summary>
        /// Each constant is compared with FieldType.ToString() in MostarDatosGDB2, so its text must
        /// equal the enum member name exactly, or fields of that type get no column.
        /// </summary>
        public const String TIPO_DATE = "Date";
        public const String TIPO_DOUBLE = "Double";
        public const String TIPO_GEOMETRY = "Geometry";
        public const String TIPO_GLOBALID = "GlobalID";
        public const String TIPO_GUID = "GUID";
        public const String TIPO_SMALLINTEGER = "SmallInteger";
        public const String TIPO_INTEGER = "Integer";
        public const String TIPO_OID = "OID";
        public const String TIPO_BLOB = "Blob";
        public const String TIPO_RASTER = "Raster";
        public const String TIPO_SINGLE = "Single";
        public const String TIPO_STRING = "String";
        public const String TIPO_XML = "XML";
        /// <summary>
        /// Read when the type is initialized; if the key is absent, ToString() on null makes that
        /// initialization throw.
        /// </summary>
        public static string RES_2182 = ConfigurationManager.AppSettings["res2182_2016"].ToString();
        #endregion
        #region Métodos
        /// <summary>
        /// Metodo para Obtener la informcacion de los campos a ser validados en los archivos de GDB
        /// </summary>
        /// <param name="strMensaje">referencia mensaje de error</param>
        /// <returns>ArrayList</returns>
        public static ArrayList GetInfCamposValidacion(ref string strMensaje)
        {
            // Starts as an empty list so the caller gets a non-null result even if the load fails.
            ArrayList listaResultado = new ArrayList();
            // Cleared first so an empty message means success to the caller.
            strMensaje = string.Empty;
            try
            {
                // ObtenerDatosArchValidacion catches and logs its own failures, so those reach
                // here as a shorter or empty list while strMensaje stays empty.
                listaResultado = ObtenerDatosArchValidacion();
            }
            catch (Exception ex)
            {
                ExceptionUtility.ExceptionUtility.LogException(ex, "GetInfCamposValidacion");
                strMensaje = "Error: Al tratar de obtener listado de campos de validacion.";
            }
            finally { }
            return listaResultado;
        }

        /// <summary>
        /// Loads the rows of one table into an in-memory DataTable. It only maps the column types
        /// handled in the switch. It returns an empty table, never null, when the path is empty,
        /// the table has no rows or any step fails; a failure is logged. The table is disposed.
        /// </summary>
        public static DataTable MostarDatosGDB2(string nombreObjecto, string rutaGDB, Esri.FileGDB.Geodatabase geodatabase)
        {
            // Declared outside the try so the finally block can dispose it on every path.
            Esri.FileGDB.Table table = null;
            DataTable dataTableResultado = new DataTable();
            try
            {
                // Only the path string is checked; the table is opened from the geodatabase
                // argument. An empty path returns an empty table with no columns.
                if (!string.IsNullOrEmpty(rutaGDB))
                {
                    table = geodatabase.OpenTable(nombreObjecto);
                    if (table != null)
                    {
                        // Field metadata is read before any rows, because the column list drives
                        // both the search clause and the DataTable schema.
                        Esri.FileGDB.FieldInfo fieldsInfo = table.FieldInformation;
                        int campos = fieldsInfo.Count;
                        if (fieldsInfo != null)
                        {
                            List<FiledsGDB> listaFields = new List<FiledsGDB>();
                            //Obtengo el listado de campos del GDB
                            for (int i = 0; i < campos; i++)
                            {
                                // A field whose name or type can't be read is silently dropped,
                                // and the rest go on.
                                try
                                {
                                    String name = fieldsInfo.GetFieldName(i);
                                    Esri.FileGDB.FieldType type = fieldsInfo.GetFieldType(i);
                                    // The case-insensitive prefix test skips the geometry field
                                    // and its derived columns, e.g. SHAPE, Shape_Length and
                                    // Shape_Area.
                                    if (!name.ToLower().StartsWith("shape"))
                                    {
                                        // The upper-cased name serves as the subfield in the
                                        // search, as the DataTable column name and as the key for
                                        // row.GetX, so all three stay consistent.
                                        listaFields.Add(new FiledsGDB
                                        {
                                            NombreCampo = name.ToUpper(),
                                            TipoCampo = type.ToString()
                                        });
                                    }
                                }
                                catch
                                {
                                }
                            }

                            //Creo la consulta para retornar solo los datos necesario
                            StringBuilder sbCampos = new StringBuilder();
                            if (listaFields != null && listaFields.Count > 0)
                            {
                                foreach (var item in listaFields)
                                {
                                    if (!item.NombreCampo.ToLower().StartsWith("shape"))
                                    {
                                        // Builds "A,B,C," from the kept names. For OBJECTID and
                                        // NOMBRE the builder holds "OBJECTID,NOMBRE," and the
                                        // trailing comma is removed below.
                                        sbCampos.AppendFormat("{0},", item.NombreCampo);
                                    }
                                }
                                if (sbCampos.Length > 0 && sbCampos.ToString().EndsWith(","))
                                {
                                    // Drops just the final character, leaving "OBJECTID,NOMBRE"
                                    // for the example above.
                                    string valor = sbCampos.ToString().Substring(0, sbCampos.Length - 1);//Elimino la ultima (,)
                                    sbCampos.Clear();
                                    sbCampos.Append(valor);//Guardo el valor sin la (,)
                                }
                            }
                            // With no usable field names, "*" requests every column instead of an
                            // empty subfield list.
                            var campoClausula = sbCampos.Length > 0 ? sbCampos.ToString() : "*";
                            // The empty where clause selects every row of the table.
                            Esri.FileGDB.RowCollection rows = table.Search(campoClausula, "", Esri.FileGDB.RowInstance.Unique);
                            // With no rows, no columns are ever added, so the caller gets a table
                            // with zero columns as well as zero rows.
                            if (rows.Count() > 0)
                            {
                                //Insercion de campos en datatable
                                try
                                {
                                    // Keeps only the fields that received a column, so the fill
                                    // loop writes exactly the columns that exist.
                                    ArrayList listaTemp = new ArrayList();
                                    foreach (FiledsGDB item in listaFields)
                                    {
                                        DataColumn dc = null;
                                        string tipoDato = item.TipoCampo;
                                        // Geometry, GlobalID, Raster and XML fields, and any type
                                        // name not listed, produce no column and are left out of
                                        // the result.
                                        switch (tipoDato)
                                        {
                                            case Utilidades.TIPO_BLOB:
                                                // Blob content is stored as text and is read with
                                                // GetString in the fill loop.
                                                dc = new DataColumn(item.NombreCampo, typeof(String));
                                                break;
                                            case Utilidades.TIPO_DATE:
                                                // Each mapped type must match the getter used for it
                                                // below, since assigning a value of another type to
                                                // a typed DataColumn can throw.
                                                dc = new DataColumn(item.NombreCampo, typeof(DateTime));
                                                break;
                                            case Utilidades.TIPO_DOUBLE:
                                                dc = new DataColumn(item.NombreCampo, typeof(double));
                                                break;
                                            case Utilidades.TIPO_GEOMETRY:
                                                break;
                                            case Utilidades.TIPO_GLOBALID:
                                                break;
                                            case Utilidades.TIPO_GUID:
                                                dc = new DataColumn(item.NombreCampo, typeof(int));
                                                break;
                                            case Utilidades.TIPO_SMALLINTEGER:
                                            case Utilidades.TIPO_INTEGER:
                                                dc = new DataColumn(item.NombreCampo, typeof(int));
                                                break;
                                            case Utilidades.TIPO_OID:
                                                dc = new DataColumn(item.NombreCampo, typeof(int));
                                                break;
                                            case Utilidades.TIPO_RASTER:
                                                break;
                                            case Utilidades.TIPO_SINGLE:
                                                dc = new DataColumn(item.NombreCampo, typeof(float));
                                                break;
                                            case Utilidades.TIPO_STRING:
                                                dc = new DataColumn(item.NombreCampo, typeof(String));
                                                break;
                                            case Utilidades.TIPO_XML:
                                                break;
                                        }
                                        // Column and field are added together, so listaTemp and
                                        // the table schema always line up.
                                        if (dc != null)
                                        {
                                            dataTableResultado.Columns.Add(dc);
                                            listaTemp.Add(item);
                                        }
                                    }
                                    //Recorro los registros obtenido y creo un DataTable interno con (DataColumn) las columnas con tipo de datos

                                    if (listaTemp.Count > 0)
                                    {
                                        // Each geodatabase row becomes one new DataRow built
                                        // against the schema above.
                                        foreach (var row in rows)
                                        {
                                            // Cells not assigned below stay DBNull, which is what
                                            // a failed read leaves for non-string types.
                                            DataRow dr = dataTableResultado.NewRow();
                                            //Recorro las columnas y asigno los valores del row a cada DataColumn
                                            foreach (FiledsGDB item in listaTemp)
                                            {
                                                string tipoDato = item.TipoCampo;
                                                switch (tipoDato)
                                                {
                                                    case Utilidades.TIPO_DATE:
                                                        try
                                                        {
                                                            // A read error (for example on a null value) is
                                                            // swallowed, so the cell stays DBNull and the row is
                                                            // still added.
                                                            DateTime valor = row.GetDate(item.NombreCampo);
                                                            dr[item.NombreCampo] = valor;
                                                        }
                                                        catch { }
                                                        break;
                                                    case Utilidades.TIPO_DOUBLE:
                                                        try
                                                        {
                                                            double valor = row.GetDouble(item.NombreCampo);
                                                            dr[item.NombreCampo] = valor;
                                                        }
                                                        catch { }
                                                        break;
                                                    case Utilidades.TIPO_GEOMETRY:
                                                        break;
                                                    case Utilidades.TIPO_GLOBALID:
                                                        break;
                                                    case Utilidades.TIPO_GUID:
                                                        break;
                                                    case Utilidades.TIPO_SMALLINTEGER:
                                                    case Utilidades.TIPO_INTEGER:
                                                        try
                                                        {
                                                            int valor = row.GetInteger(item.NombreCampo);
                                                            dr[item.NombreCampo] = valor;
                                                        }
                                                        catch { }
                                                        break;
                                                    case Utilidades.TIPO_OID:
                                                        try
                                                        {
                                                            // The object id is read with GetOID rather than by
                                                            // name, so it works whatever the OID column is
                                                            // called.
                                                            int valor = row.GetOID();
                                                            dr[item.NombreCampo] = valor;
                                                        }
                                                        catch { }
                                                        break;
                                                    case Utilidades.TIPO_RASTER:
                                                        break;
                                                    case Utilidades.TIPO_SINGLE:
                                                        try
                                                        {
                                                            float valor = row.GetFloat(item.NombreCampo);
                                                            dr[item.NombreCampo] = valor;
                                                        }
                                                        catch { }
                                                        break;
                                                    case Utilidades.TIPO_STRING:
                                                    case Utilidades.TIPO_BLOB:
                                                        try
                                                        {
                                                            // String and Blob share this branch.
                                                            string valor = row.GetString(item.NombreCampo);
                                                            dr[item.NombreCampo] = valor;
                                                        }
                                                        catch { dr[item.NombreCampo] = string.Empty; }
                                                        break;
                                                    case Utilidades.TIPO_XML:
                                                        break;
                                                }
                                            }
                                            // Rows are added one at a time, so rows completed
                                            // before a failure stay in the table.
                                            dataTableResultado.Rows.Add(dr);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure while filling is logged here and the partly filled
                                    // table is still returned.
                                    ExceptionUtility.ExceptionUtility.LogException(ex, "MostarDatosGDB");
                                }
                            }
                            // Releases the row collection once the fill step has finished.
                            rows.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionUtility.ExceptionUtility.LogException(ex, "MostarDatosGDB2");
            }
            finally
            {
                // The table handle is released whether the load succeeded or failed; the
                // geodatabase itself stays open for the caller.
                if (table != null) table.Dispose();
            }
            return dataTableResultado;
        }
        /// <summary>
        /// Metodo para mostrar documento de Ayuda para uso de Validador
        /// </summary>
        public static void MostrarAyuda()
        {
            try
            {
                // A missing RutaDocAyuda key becomes an empty path, and the method then does
                // nothing.
                string rutaGuiaRapida = ConfigurationManager.AppSettings["RutaDocAyuda"] != null ?
                    ConfigurationManager.AppSettings["RutaDocAyuda"].ToString() : "";
                if (!string.IsNullOrEmpty(rutaGuiaRapida))
                {
                    // A relative setting is resolved against the process's current directory.
                    string rutaArchivo = Path.GetFullPath(rutaGuiaRapida);
                    // Starting a document path opens it with its associated program; any error,
                    // such as a missing file, is logged rather than thrown.
                    System.Diagnostics.Process.Start(rutaArchivo);
                }
            }
            catch (Exception ex)
            {
                ExceptionUtility.ExceptionUtility.LogException(ex, "MostrarAyuda");
            }
        }

        /// <summary>
        /// Metodo para leer datos y objtener ArrayList de registros de archivo de validacion
        /// </summary>
        /// <returns></returns>
        public static ArrayList ObtenerDatosArchValidacion()
        {
            // Returned empty when the setting or the file is missing.
            ArrayList listaRetorno = new ArrayList();
            try
            {
                // If the key is absent, ToString() throws; the catch logs it and the empty list is
                // returned.
                string rutarCompletaArch = ConfigurationManager.AppSettings["RutaArchivoValidacion"].ToString();
                // A missing file is not logged and yields an empty list.
                if (File.Exists(rutarCompletaArch))
                {
                    using (StreamReader sr = new System.IO.StreamReader(rutarCompletaArch))
                    {
                        // All lines are read at once; each line becomes one ModelConfigGeneral, in
                        // file order.
                        String[] allTextRow = File.ReadAllLines(rutarCompletaArch);
                        foreach (String textRow in allTextRow)
                        {
                            // Column 0 is the name and column 1 the value; any further columns are
                            // ignored. For the line NOMBRE<tab>"ABC" this gives Nombre NOMBRE and
                            // Valor ABC.
                            String[] brokenUpInfoByColumns = textRow.Split('\t');
                            Model.ModelConfigGeneral modelConfigGeneralCurrentRow = new Model.ModelConfigGeneral();
                            modelConfigGeneralCurrentRow.Nombre = brokenUpInfoByColumns[0].Trim();
                            // A line with no tab, such as a blank one, throws here; the catch logs
                            // it and only the lines read before it are returned.
                            modelConfigGeneralCurrentRow.Valor = brokenUpInfoByColumns[1].Trim().Replace("\"", "");//Remuevo las comillas ' " '

                            listaRetorno.Add(modelConfigGeneralCurrentRow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionUtility.ExceptionUtility.LogException(ex, "ObtenerDatosArchValidacion");
            }
            return listaRetorno;
        }

        /// <summary>
        /// Appends to the caller's list without clearing it, so repeated calls add duplicate names.
        /// </summary>
        public static void ListTables(Geodatabase geodatabase, IList<string> tableNames)
        {
            // Get a list of geodatabase table from the geodatabase root.
            IEnumerable<string> geodatabaseTables = geodatabase.GetChildDatasets("\\", "Table");

            // Trim off the leading "\" so that a call to OpenTable() will succeed.
            foreach (string geodatabaseTable in geodatabaseTables)
            {
                // TrimStart removes every leading backslash, so "\Predios" becomes "Predios".
                string tableName = geodatabaseTable.TrimStart(new[] { '\\' });
                tableNames.Add(tableName);
            }
        }

        /// <summary>
        /// Only feature classes directly under the root are found; those inside feature datasets
        /// are gathered by ListFeatureDatasets.
        /// </summary>
        public static void ListFeatureClasses(Geodatabase geodatabase, IList<string> ftNames)
        {
            // Get a list of feature classes from the geodatabase root.
            // All such feature classes will be standalone, i.e. not part of a feature dataset.
            IEnumerable<string> geodatabaseFeatureClasses = geodatabase.GetChildDatasets("\\", "Feature Class");

            // Trim off the leading "\" so that a call to OpenTable() will succeed.
            foreach (string geodatabaseFeatureClass in geodatabaseFeatureClasses)
            {
                // Same trimming as in ListTables, so the name can be passed straight to OpenTable.
                string featureClassName = geodatabaseFeatureClass.TrimStart(new[] { '\\' });
                ftNames.Add(featureClassName);
            }
        }

        /// <summary>
        /// Adds the feature classes found inside each root feature dataset, not the names of the
        /// datasets themselves.
        /// </summary>
        public static void ListFeatureDatasets(Geodatabase geodatabase, IList<string> tableNames)
        {
            // Get a list of feature datasets from the geodatabase root.
            IEnumerable<string> geodatabaseFeatureDatasets = geodatabase.GetChildDatasets("\\", "Feature Dataset");

            // Each dataset path from the root listing is used as the parent for the second lookup.
            foreach (string geodatabaseFeatureDataset in geodatabaseFeatureDatasets)
            {
                // Within each feature dataset, get a list of its feature classes.
                IEnumerable<string> fdFeatureClasses = geodatabase.GetChildDatasets(geodatabaseFeatureDataset, "Feature Class");

                // Trim off the leading "\" so that a call to OpenTable() will succeed.
                foreach (string fdFeatureClass in fdFeatureClasses)
                {
                    // Only leading backslashes are removed; any separator inside the returned path
                    // is kept.
                    string featureClassName = fdFeatureClass.TrimStart(new[] { '\\' });
                    tableNames.Add(featureClassName);
                }
            }
        }
        /// <summary>
        /// Metodo para Obtener la IP local automaticamente
        /// </summary>
        /// <returns></returns>
        public static string ObtenerIpClient()
        {
            // Stays empty when the host has no IPv4 address or the lookup fails, because all
            // exceptions are swallowed.
            string ip = "";
            try
            {
                IPHostEntry host;
                host = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ipAd in host.AddressList)
                {
                    // Only IPv4 addresses are kept; IPv6 entries are skipped.
                    if (ipAd.AddressFamily == AddressFamily.InterNetwork)
                    {
                        // Addresses are joined with "|", so two addresses A and B build "A|B|"
                        // before the trailing pipe is cut.
                        ip += string.Format("{0}|", ipAd.ToString());
                    }
                }
                if (!string.IsNullOrEmpty(ip))
                {
                    if (ip.EndsWith("|"))
                    {
                        // Removes the single trailing "|", giving "A|B" for the example above.
                        ip = ip.Remove(ip.Length - 1, 1);
                    }
                }
            }
            catch { }
            return ip;
        }

        /// <summary>
        /// Metodo para verificar la conexion con el servicio de datos estadisticos
        /// </summary>
        /// <returns>"1" si la direccion configurada del servicio responde, si no "0"</returns>
        public static string VerificarConexionServicio()
        {
            try
            {
                // The WCF client is created only to read its configured endpoint address; no
                // service operation is called.
                using (ServiceData.Service1Client cliente = new ServiceData.Service1Client())
                using (TcpClient tcp = new TcpClient())
                {
                    Uri uri = cliente.Endpoint.Address.Uri;
                    // Waits at most 3000 ms for the TCP connect. A timeout gives "0"; a refused
                    // connection makes Wait throw, which is caught and also gives "0".
                    if (tcp.ConnectAsync(uri.Host, uri.Port).Wait(3000))
                    {
                        return "1";
                    }
                }
            }
            catch { }
            // Reached on timeout and on any exception, including a missing or invalid endpoint
            // configuration.
            return "0";
        }

        #endregion
    }
}
namespace GeodatabaseManagement
{
    /// <summary>
    /// Declared with no access modifier, so it is internal. Numbering starts at 1 and the next
    /// members take 2 and 3, so the value 0 has no name.
    /// </summary>
    enum TipoObjetos
    {
        Tablas = 1,
        FeatureClass,
        FeatureDataset
    }
}
