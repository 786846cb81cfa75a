/*
 * Checks a geodatabase given by path against a model geodatabase chosen from the study type on the
 * form. The report has four sections whose error counts add up to the final total: model root
 * objects missing from the checked database, domains missing or new, checked feature classes and
 * tables absent from the model, and a walk over each checked root object comparing field names,
 * types, emptiness and, for one study type, mandatory fields. Both sides are first turned into
 * EstructuraGDB lists, the model inline and the checked database through GetInformacionEstGDB. The
 * walk then looks objects up in the model list by name.
 */
using ExceptionUtility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Esri.FileGDB;
using GeodatabaseManagement;
using ValidadorGDB;
using ValidadorGDB.Model;

namespace GeodatabaseManagement
{
	/// <summary>
	/// Compares a user's file geodatabase with a model geodatabase and writes the report to the
	/// main form. The work runs through static members and static fields, so calls share the form
	/// and geodatabase references, and each run replaces them and closes them at its end.
	/// </summary>
	public class GeodatabaseManagement
	{
        static ArrayList arlLstDataSet = new ArrayList();
        /// <summary>
        /// Assigned from Program.f at the start of each ValidarGeoDB call. Its result text box,
        /// study type combo box and progress bar are read and written during the run.
        /// </summary>
        static Form1 f;

        /// <summary>
        /// The checked database, opened from the path passed to ValidarGeoDB and closed in its
        /// inner finally block. It is not set back to null afterwards, so between runs it refers to
        /// the closed object.
        /// </summary>
        private static Geodatabase geodatabase;
        /// <summary>
        /// The model database under App_Data/Model_GDBs. It is opened before the outer try, so the
        /// outer finally runs only once it is open, and it is closed there after the checked
        /// database.
        /// </summary>
        private static Geodatabase gdbFuente;

        private const string nombreGDBEstandar = "EIA";
        /// <summary>
        /// Set by Dispose(bool) on its first call, so any later Dispose call returns at once.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// The instance holds only the disposed flag. Validation runs through the static
        /// ValidarGeoDB without needing an instance.
        /// </summary>
        public GeodatabaseManagement()
        {
            
        }

        /// <summary>
        /// Metodo que Valida la Estructura GDB.
        /// </summary>
        /// <param name="rutaGDB"></param>
        public static void ValidarGeoDB(string rutaGDB)
        {
            // Exceptions that the inner blocks do not catch reach the two catches at the end,
            // which log them and show one message. The report is copied to the form only near the
            // end, so after such an exception the result box stays as it was cleared below.
            try
            {
                // numErrores counts one section at a time and is reset between sections.
                // totalErrores receives each section's count once. Example: 2 missing objects, 1
                // missing domain, 0 new objects and 3 structure errors give a total of 6.
                int numErrores = 0;
                int totalErrores = 0;
                // Read again on every call, so the run writes to whatever form Program.f refers to
                // at that moment.
                f = Program.f;
                string [] dsTables = null;
                string[] dsTablesFuente = null;
                string[] domainsGDB = null;
                string[] domainsGDBFuente = null;
                // Every section appends here. The text box receives the whole report in one
                // assignment after all sections have run.
                StringBuilder strbResultado = new StringBuilder();
                //REINICIAR TEXTO
                f.txtResultado.Text = string.Empty;

                // An empty study type stops the run before any database is opened. The result box
                // has already been cleared by then.
                if (string.IsNullOrEmpty(f.cmbTipoEstudio.Text))
                {
                    //MENSAJE
                    MessageBox.Show("Debe seleccionar un tipo de estudio!!!");
                    return;
                }
                
                // tipoResolucion is rewritten below to the model database name, while
                // tipoResolucionValidar keeps the displayed text for the report header.
                string tipoResolucion = f.cmbTipoEstudio.Text;
                string tipoResolucionValidar = f.cmbTipoEstudio.Text;
                // Maps the displayed study type to the name of its model database. Example:
                // "Resolución_188_2013" becomes "Res188_2013". Any other text becomes empty and
                // stops the run at the check below.
                switch (tipoResolucion)
                {
                    case "Resolución_1415_2012":
                        tipoResolucion = "Res1415_2012";
                        break;
                    case "Resolución_188_2013":
                        tipoResolucion = "Res188_2013";
                        break;
                    case "Resolución_2182_2016":
                        tipoResolucion = "Res2182_2016";
                        break;
                    default:
                        tipoResolucion = string.Empty;
                        break;
                }

                if (string.IsNullOrEmpty(tipoResolucion))
                {
                    MessageBox.Show("No existe ruta valida en GDB Fuente para la validacion del tipo de estudio seleccionado!!!");
                    return;
                }

                //RUTA FUENTE GDB
                string gdbFuenteTemp = string.Format("App_Data/Model_GDBs/{0}.gdb", tipoResolucion);
                // The relative path is resolved against the process's current directory. For
                // "Res188_2013" the model must therefore be at App_Data/Model_GDBs/Res188_2013.gdb
                // under that directory.
                string gdbFuenteSource = System.IO.Path.GetFullPath(gdbFuenteTemp);

                // The model path is tested with Directory.Exists, so it must be a folder. If it is
                // not found, a message is shown and the method returns without opening the checked
                // path.
                if (System.IO.Directory.Exists(gdbFuenteSource))
                {
                    //ABRIR GDB FUENTE APARTIR DE RUTA
                    gdbFuente = Geodatabase.Open(gdbFuenteSource);
                    // The nested try/finally blocks close each database only after it has opened.
                    // If opening the checked path throws, only the model is closed, and the
                    // exception reaches the catches at the end.
                    try
                    {
                        //OBTENER RUTA GDB
                        geodatabase = Geodatabase.Open(rutaGDB);

                        // This try has no catch. Its finally closes the checked database whether
                        // the checks finish or throw, and that happens before the outer finally
                        // closes the model.
                        try
                        {
                            //TABLA
                            Table tableLayer = null;

                            //VALIDAR GDB
                            if (geodatabase != null)
                            {
                                // The empty catch below swallows any exception from the existence
                                // and domain checks. The lines already appended stay in the
                                // report, and the run continues with the structure checks.
                                try
                                {
                                    //Listar DataSet
                                    dsTables = geodatabase.GetChildDatasets("\\", "");
                                    dsTablesFuente = gdbFuente.GetChildDatasets("\\", "");

                                    //DOMINIOS GDB NUEVA
                                    domainsGDB = geodatabase.Domains;

                                    //DOMINIOS GDB FUENTE
                                    domainsGDBFuente = gdbFuente.Domains;
                                
                                    //VALIDAR TABLAS Y FEATURECLASS
                                    if (dsTablesFuente != null && dsTablesFuente.Length > 0)
                                    {
                                        //RECOLECTAR DATOS
                                        strbResultado.Append("_________________________________________________________________________");
                                        strbResultado.Append(Environment.NewLine);
                                        strbResultado.Append(Environment.NewLine);
                                        strbResultado.AppendFormat("VERIFICANDO ESTRUCTURA SEGUN MODELO DE DATOS - {0} -", tipoResolucionValidar);
                                        strbResultado.Append(Environment.NewLine);
                                        strbResultado.Append("_________________________________________________________________________");
                                        strbResultado.Append(Environment.NewLine);
                                        strbResultado.Append(Environment.NewLine);
                                        strbResultado.Append("- Verificando si DataSet y Tablas Existan.");
                                        strbResultado.Append(Environment.NewLine);
                                        // Each model root name is matched exactly and
                                        // case-sensitively against the checked list, and each
                                        // absent name adds one error. Example: model {A, B} and
                                        // checked {A} give one error for B. Checked objects that
                                        // the model lacks are not reported here; the new-object
                                        // section handles them.
                                        foreach (string t in dsTablesFuente)
                                        {
                                            IEnumerable<string> itemExisteDataset = dsTables.Where(s => s == t);
                                            if (itemExisteDataset != null && itemExisteDataset.Count() == 0)
                                            {
                                                //ERROR (NO EXISTE DATASET O TABLA)
                                                numErrores++;
                                                strbResultado.AppendFormat("Error No Existe el objecto --> {0}", t);
                                                strbResultado.Append(Environment.NewLine);
                                            }
                                        }
                                        //RECOLECTAR DATOS
                                        if (numErrores > 0)
                                        {
                                            //ACUMULAR ERRORES
                                            totalErrores += numErrores;
                                            //RECOLECTAR DATOS
                                            strbResultado.AppendFormat("Errores Encontrados --> {0}", numErrores);
                                            strbResultado.Append(Environment.NewLine);
                                        }
                                        else
                                        {
                                            //RESULTADO SIN ERRORES
                                            strbResultado.Append("- SIN ERRORES -");
                                            strbResultado.Append(Environment.NewLine);
                                        }

                                        //REINICIAR VARIABLE
                                        numErrores = 0;

                                        //ESTRUCTURA DOMINIOS
                                        strbResultado.Append(Environment.NewLine);
                                        strbResultado.Append("-----------------------------------------------------------------------------------------------");
                                        strbResultado.Append(Environment.NewLine);
                                        strbResultado.Append("VERIFICANDO ESTRUCTURA DE DOMINIOS");
                                        strbResultado.Append(Environment.NewLine);
                                        strbResultado.Append("-----------------------------------------------------------------------------------------------");
                                        strbResultado.Append(Environment.NewLine);
                                        // Runs also when the checked database has no domain, so
                                        // every model domain is then reported missing.
                                        if (domainsGDB != null && domainsGDBFuente != null)
                                        {
                                            //Recorrer
                                            foreach (string dom in domainsGDBFuente)
                                            {
                                                //VALIDAR DOMINIO
                                                IEnumerable<string> listDom = domainsGDB.Where(s => s == dom);
                                                // Each model domain missing from the checked list
                                                // adds one error. Example: model {A, B} and checked
                                                // {B, C} give one error for A.
                                                if (listDom != null && listDom.Count() == 0)
                                                {
                                                    //ACUMULAR ERRORES
                                                    numErrores++;
                                                    strbResultado.AppendFormat("Error Dominio no Existe --> {0}", dom);
                                                    strbResultado.Append(Environment.NewLine);
                                                }
                                            }

                                            //VALIDAR DOMINIOS NUEVOS
                                            List<string> domNuevos = domainsGDB.Except(domainsGDBFuente).ToList();
                                            // Except gives the checked domains that the model
                                            // lacks, without duplicates. They are listed as new
                                            // but add no error; with the example above, C is
                                            // listed.
                                            if (domNuevos != null && domNuevos.Count() > 0)
                                            {
                                                foreach (string dominioNuevo in domNuevos)
                                                {
                                                    //RECOLECTAR DATOS
                                                    strbResultado.AppendFormat("Dominio Nuevo --> {0}", dominioNuevo);
                                                    strbResultado.Append(Environment.NewLine);
                                                }
                                            }
                                        }

                                        //RECOLECTAR DATOS
                                        if (numErrores > 0)
                                        {
                                            //ACUMULAR ERRORES
                                            totalErrores += numErrores;
                                            //RECOLECTAR DATOS
                                            strbResultado.AppendFormat("Errores Encontrados --> {0}", numErrores);
                                            // Domain errors are added to the total here. New
                                            // domains were never counted, so they do not affect
                                            // this line or the no-errors line.
                                            strbResultado.Append(Environment.NewLine);
                                        }
                                        else
                                        {
                                            //RESULTADO SIN ERRORES
                                            strbResultado.Append("- SIN ERRORES -");
                                            strbResultado.Append(Environment.NewLine);
                                        }

                                    }
                                }
                                catch { }
                            }

                                //CARGAR INFORMACION ESTRUCTURA GDB FUENTE
                                EstructuraGDB estg = new EstructuraGDB();
                                // Collects the model structure. It holds one entry per root table
                                // with its fields, and one entry per root object that has
                                // children, with those children in FtGDBCompl. The new-object
                                // section and the structure walk both use it as the reference.
                                ArrayList arlEstrucutraGDB = new ArrayList();
                                List<EstructuraGDB> lstEstTablas = new List<EstructuraGDB>();

                                //VALIDAR ESTRUCTURA
                                if (dsTablesFuente != null && dsTablesFuente.Count() > 0)
                                {

                                    Table tbl = null;
                                    // idPadre numbers feature datasets from 1, and idPadreFt
                                    // numbers their classes from 1 across all datasets; idHijo
                                    // stays 0. Example: dataset D1 with two classes and D2 with
                                    // one class give D1=1 with classes 1 and 2, and D2=2 with
                                    // class 3. Each class's IdHijo is its dataset's number.
                                    int idPadre = 1;
                                    int idHijo = 0;
                                    int idPadreFt = 1;
                                    List<string> ftNamesFuente = new List<string>();
                                    // Fills ftNamesFuente with the model's root tables, with
                                    // leading backslashes removed, so the loop can tell tables
                                    // from datasets.
                                    ListTables(gdbFuente, ftNamesFuente);

                                    //RECORRER - LISTAR LOS FEATURE CLASS
                                    foreach (string lstClassf in dsTablesFuente)
                                    {
                                        // A root name counts as a table when it equals one of
                                        // those table names after every backslash in it is
                                        // removed. All other names are tried as datasets in the
                                        // else branch.
                                        List<string> existeTabla = ftNamesFuente.Where(t => t.Equals(lstClassf.Replace("\\", ""))).ToList();
                                        if (existeTabla.Count > 0)
                                        {
                                            estg = new EstructuraGDB();
                                            estg.NombreObj = lstClassf;
                                            estg.TipoObj = TipoObjetos.Tablas;
                                            estg.IdPadre = 0;
                                            estg.IdHijo = 0;
                                            // A table that fails to open still gets an entry, but
                                            // this code does not assign its field list.
                                            try
                                            {
                                                tbl = gdbFuente.OpenTable(lstClassf);
                                            }
                                            catch { tbl = null; }

                                            if (tbl != null)
                                            {
                                                estg.CamposGDB = new List<FiledsGDB>();
                                                //Campos
                                                FieldInfo fldInfo = tbl.FieldInformation;
                                                int nfldCount = fldInfo.Count;
                                                if (fldInfo != null)
                                                {
                                                    for (int i = 0; i < nfldCount; i++)
                                                    {
                                                        // A field whose name or type read throws is skipped,
                                                        // so the list can be shorter than the field count.
                                                        // The checked side and the feature-class loops
                                                        // behave the same way.
                                                        try
                                                        {
                                                            string NombreCampo = fldInfo.GetFieldName(i);
                                                            FieldType tipoCampo = fldInfo.GetFieldType(i);

                                                            // Names keep their case, and types are stored as
                                                            // FieldType member names. This is the same form in
                                                            // which the structure walk reads the checked fields,
                                                            // so the two can be compared with ==.
                                                            estg.CamposGDB.Add(new FiledsGDB { NombreCampo = NombreCampo, TipoCampo = tipoCampo.ToString() });
                                                        }
                                                        catch { }
                                                    }
                                                }
                                            }

                                            arlEstrucutraGDB.Add(estg);

                                        }
                                        else
                                        {
                                            // The object is not a table, so its children are
                                            // listed. It is recorded as a feature dataset only if
                                            // it has any. A root object with no children and no
                                            // table match gets no structure entry.
                                            string[] dsFt = gdbFuente.GetChildDatasets(lstClassf, "");
                                            if (dsFt != null && dsFt.Length > 0)
                                            {
                                                EstructuraGDB estgFt = new EstructuraGDB();
                                                estgFt.NombreObj = lstClassf;
                                                estgFt.TipoObj = TipoObjetos.FeatureDataset;
                                                estgFt.IdPadre = idPadre++;
                                                estgFt.IdHijo = idHijo;
                                                lstEstTablas = new List<EstructuraGDB>();

                                                //RECORRER - LISTAR LOS FEATURE CLASS
                                                foreach (string lstft in dsFt)
                                                {
                                                    EstructuraGDB estTablasCompl = new EstructuraGDB();
                                                    estTablasCompl.NombreObj = lstft;
                                                    estTablasCompl.TipoObj = TipoObjetos.FeatureClass;
                                                    estTablasCompl.IdPadre = idPadreFt++;
                                                    // Links each class to its dataset through the
                                                    // dataset's IdPadre.
                                                    estTablasCompl.IdHijo = estgFt.IdPadre;
                                                    try
                                                    {
                                                        tbl = gdbFuente.OpenTable(lstft);
                                                    }
                                                    catch { tbl = null; }

                                                    if (tbl != null)
                                                    {
                                                        estTablasCompl.CamposGDB = new List<FiledsGDB>();
                                                        //Campos
                                                        FieldInfo fldInfo = tbl.FieldInformation;
                                                        int nfldCount = fldInfo.Count;
                                                        if (fldInfo != null)
                                                        {
                                                            for (int i = 0; i < nfldCount; i++)
                                                            {
                                                                try
                                                                {
                                                                    string NombreCampo = fldInfo.GetFieldName(i);
                                                                    FieldType tipoCampo = fldInfo.GetFieldType(i);

                                                                    estTablasCompl.CamposGDB.Add(new FiledsGDB { NombreCampo = NombreCampo, TipoCampo = tipoCampo.ToString() });
                                                                }
                                                                catch { }
                                                            }
                                                        }
                                                    }

                                                    //AGREGAR A LISTA TABLAS
                                                    lstEstTablas.Add(estTablasCompl);
                                                }

                                                //AGREGAR A ESTRUCTURA
                                                estgFt.FtGDBCompl = lstEstTablas;

                                                // The dataset entry is added only after all of its
                                                // classes are in lstEstTablas. That list is replaced
                                                // for each dataset, so no two datasets share a list.
                                                arlEstrucutraGDB.Add(estgFt);
                                            }
                                        }
                                    }


                                }

                                //PROGRESSBAR
                                f.pbGDB.Minimum = 1;
                                // One step per root object of the checked database. Value starts
                                // at 1 and PerformStep below runs once per object; ProgressBar
                                // never lets Value pass Maximum, which is at least 1.
                                f.pbGDB.Maximum = Math.Max(dsTables.Count(), 1);
                                f.pbGDB.Value = 1;
                                f.pbGDB.Step = 1;

                                // Reset before the new-object section. Its count is added to the
                                // total once the section ends, even if the section was skipped.
                                numErrores = 0;
                                //CARGAR INFORMACION ESTRUCTURA GDB REVISADA
                                ArrayList arlEstrucutraGDBRev = GetInformacionEstGDB(dsTables, geodatabase);
                                // The new-object section is written only when both structures have
                                // entries. Otherwise this part adds nothing to the report and
                                // contributes zero errors.
                                if (arlEstrucutraGDB != null && arlEstrucutraGDB.Count > 0 && arlEstrucutraGDBRev != null && arlEstrucutraGDBRev.Count > 0)
                                {
                                    // Counts checked objects missing from the model, feature
                                    // classes and tables together. If the count stays zero, the
                                    // no-errors line closes the section.
                                    int cantTablasNuevas = 0;
                                    strbResultado.Append(Environment.NewLine);
                                    strbResultado.Append("_______________________________________________________________________");
                                    strbResultado.Append(Environment.NewLine);
                                    strbResultado.Append("VALIDACION OBJETOS TABLAS Y FEATURECLASS NUEVOS");
                                    strbResultado.Append(Environment.NewLine);
                                    strbResultado.Append("_______________________________________________________________________");
                                    strbResultado.Append(Environment.NewLine);

                                    //RECORRER FEATURECLASS GDB REVISADA
                                    ArrayList arlFtComplementFts = new ArrayList();
                                    ArrayList arlFtComplementEst = new ArrayList();
                                    foreach (EstructuraGDB item in arlEstrucutraGDBRev)
                                    {
                                        if (item.FtGDBCompl != null && item.FtGDBCompl.Count > 0)
                                        {
                                            foreach (EstructuraGDB esth in item.FtGDBCompl)
                                            {
                                                arlFtComplementFts.Add(esth);
                                            }
                                        }
                                    }
                                    // Only Tablas entries are compared with each other, so a
                                    // checked table is never matched against model feature
                                    // classes.
                                    List<EstructuraGDB> lstEstGDBFt = arlEstrucutraGDBRev.Cast<EstructuraGDB>().Where(est => est.TipoObj == TipoObjetos.Tablas).ToList();
                                    List<EstructuraGDB> lstEstGDBFtBase = arlEstrucutraGDB.Cast<EstructuraGDB>().Where(estBase => estBase.TipoObj == TipoObjetos.Tablas).ToList();

                                    //RECORRER ESTRUCTURA FUENTE
                                    foreach (EstructuraGDB item in arlEstrucutraGDB)
                                    {
                                        if (item.FtGDBCompl != null && item.FtGDBCompl.Count > 0)
                                        {
                                            foreach (EstructuraGDB esth in item.FtGDBCompl)
                                            {
                                                arlFtComplementEst.Add(esth);
                                            }
                                        }
                                    }


                                    // Each checked class with no exact name match among the
                                    // model's classes adds one error and one to cantTablasNuevas.
                                    // Example: checked classes {X, Y} and model classes {X} report
                                    // Y as new.
                                    if (arlFtComplementFts != null && arlFtComplementEst != null)
                                    {
                                        foreach (EstructuraGDB lstDestino in arlFtComplementFts)
                                        {
                                            List<EstructuraGDB> itemObjNuevo = arlFtComplementEst.Cast<EstructuraGDB>().Where(des => des.NombreObj == lstDestino.NombreObj).ToList();
                                            //VALIDAR OBJETO NUEVO
                                            if (itemObjNuevo != null && itemObjNuevo.Count == 0)
                                            {
                                                string Nombre = lstDestino.NombreObj;

                                                //VALIDAR ERROR
                                                numErrores++;
                                                //RECOLECTAR DATOS
                                                strbResultado.AppendFormat("Error - Objeto FeaturesClass {0} es NUEVO!!!.", Nombre);
                                                strbResultado.Append(Environment.NewLine);

                                                cantTablasNuevas++;
                                            }

                                        }
                                    }

                                    if (lstEstGDBFt != null && lstEstGDBFtBase != null)
                                    {
                                        //TABLAS
                                        if (lstEstGDBFt.Count > 0 && lstEstGDBFtBase.Count > 0)
                                        {
                                            // Runs only when both sides have at least one table.
                                            // If the model has no table, no checked table is
                                            // reported as new.
                                            foreach (EstructuraGDB lstDestino in lstEstGDBFt)
                                            {
                                                List<EstructuraGDB> itemObjNuevo = lstEstGDBFtBase.Where(des => des.NombreObj == lstDestino.NombreObj).ToList();
                                                //VALIDAR OBJETO NUEVO
                                                if (itemObjNuevo != null && itemObjNuevo.Count == 0)
                                                {
                                                    string Nombre = lstDestino.NombreObj;

                                                    //VALIDAR ERROR
                                                    numErrores++;
                                                    //RECOLECTAR DATOS
                                                    strbResultado.AppendFormat("Error - Objeto Tabla {0} es NUEVO!!!.", Nombre);
                                                    strbResultado.Append(Environment.NewLine);

                                                    cantTablasNuevas++;
                                                }

                                            }
                                        }
                                    }


                                    if (cantTablasNuevas == 0)
                                    {
                                        //RESULTADO SIN ERRORES
                                        strbResultado.Append("- SIN ERRORES -");
                                        strbResultado.Append(Environment.NewLine);
                                    }
                                }

                                //ACUMULAR ERRORES
                                totalErrores += numErrores;
                                // Reset so that the structure walk counts on its own. The
                                // no-errors line after the walk looks only at this count.
                                numErrores = 0;

                                //RECOLECTAR DATOS
                                strbResultado.Append(Environment.NewLine);
                                strbResultado.Append("-----------------------------------------------------------------------");
                                strbResultado.Append(Environment.NewLine);
                                strbResultado.Append("VERIFICANDO ESTRUCTURA");
                                strbResultado.Append(Environment.NewLine);
                                strbResultado.Append("-----------------------------------------------------------------------");
                                strbResultado.Append(Environment.NewLine);
                                //REINICIAR VARIABLE
                                int cantFtsDs = 0;
                                // cantFtsDs counts root objects handled as datasets, cantFts
                                // counts the children the checked database lists under them, and
                                // cantTablas counts the objects handled as tables. All three
                                // appear in the closing summary.
                                int cantFts = 0;
                                int cantTablas = 0;

                                // Walks the checked database's root objects. The model decides
                                // whether an object is handled as a dataset or as a table: its
                                // children at the same path matter, not the checked database's
                                // children.
                                foreach (string lstData in dsTables)
                                {
                                    // Any exception for one object becomes a single "no Valido"
                                    // error, and the walk moves on. The progress bar still steps
                                    // for that object.
                                    try
                                    {
                                        string[] ftClasses = gdbFuente.GetChildDatasets(lstData, "");
                                        string[] ftClassesgdbRev = geodatabase.GetChildDatasets(lstData, "");

                                        // The model has children at this path, so the object is
                                        // checked as a feature dataset. Each model child class
                                        // must exist in the checked database with matching fields.
                                        if (ftClasses != null && ftClasses.Length > 0)
                                        {
                                            bool existeErroresFt = false;
                                            strbResultado.Append(Environment.NewLine);
                                            strbResultado.Append("*******************************************************");
                                            strbResultado.Append(Environment.NewLine);
                                            strbResultado.AppendFormat("--- FeatureClass: {0} ---", lstData);
                                            strbResultado.Append(Environment.NewLine);
                                            strbResultado.Append("*******************************************************");
                                            strbResultado.Append(Environment.NewLine);
                                            //VALIDAR
                                            List<EstructuraGDB> lstEstData = arlEstrucutraGDB.Cast<EstructuraGDB>().Where(es => es.NombreObj == lstData).ToList();
                                            if (lstEstData != null && lstEstData.Count == 0)
                                            {
                                                //VALIDAR ERROR
                                                numErrores++;
                                                //RECOLECTAR DATOS
                                                strbResultado.AppendFormat("Error - FeatureDataSet: {0} no existe!!!.", lstData);
                                                strbResultado.Append(Environment.NewLine);

                                                existeErroresFt = true;
                                            }
                                            // Iterates the model's classes only. A class that
                                            // exists only in the checked database is not visited
                                            // here; the new-object section already reported it.
                                            foreach (string item in ftClasses)
                                            {
                                                try
                                                {
                                                    tableLayer = geodatabase.OpenTable(item);
                                                }
                                                catch
                                                {
                                                    //ERROR
                                                    numErrores++;
                                                    //RECOLECTAR DATOS
                                                    strbResultado.AppendFormat("Error - FeatureClass: {0} no Existe!!!.", item);
                                                    strbResultado.Append(Environment.NewLine);

                                                    existeErroresFt = true;
                                                    // Skips the rest of this class, including the
                                                    // Dispose at the end of the loop body, because no
                                                    // table was opened for it.
                                                    continue;
                                                }

                                                //REVISAR CANTIDAD DE CAMPOS
                                                List<EstructuraGDB> lstEstFc = lstEstData[0].FtGDBCompl.Where(s => s.NombreObj == item).ToList();
                                                if (lstEstFc != null && lstEstFc.Count == 0)
                                                {
                                                    //ERROR
                                                    numErrores++;
                                                    //RECOLECTAR DATOS
                                                    strbResultado.AppendFormat("Error - FeatureClass: {0} no existe!!!.", item);
                                                    strbResultado.Append(Environment.NewLine);

                                                    existeErroresFt = true;
                                                }

                                                // The data, field and mandatory checks run only for
                                                // a class that opened and that the model knows.
                                                if (tableLayer != null && lstEstFc.Count > 0)
                                                {
                                                    //OBTENER DATOS SI EXISTEN
                                                    Esri.FileGDB.RowCollection fcRows = tableLayer.Search("*", "", RowInstance.Unique);
                                                    //EN CASO DE NO TENER DATOS
                                                    if (fcRows.Count() == 0)
                                                    {
                                                        //RECOLECTAR DATOS
                                                        strbResultado.AppendFormat("Info - Objeto: {0} no contiene datos!!!.", item);
                                                        strbResultado.Append(Environment.NewLine);

                                                        existeErroresFt = true;
                                                    }

                                                    //CAMPOS GDB REVISADA
                                                    FieldInfo flInf = tableLayer.FieldInformation;
                                                    int numFlds = flInf.Count;

                                                    if (flInf != null)
                                                    {
                                                        // The checked field list is built the same way as
                                                        // the model's, with names as read and types as
                                                        // FieldType names.
                                                        List<FiledsGDB> flds = new List<FiledsGDB>();

                                                        for (int i = 0; i < numFlds; i++)
                                                        {
                                                            try
                                                            {
                                                                string nombreCampo = flInf.GetFieldName(i);
                                                                FieldType tipo = flInf.GetFieldType(i);
                                                                flds.Add(new FiledsGDB { NombreCampo = nombreCampo, TipoCampo = tipo.ToString() });
                                                            }
                                                            catch { }
                                                        }

                                                        //REVISAR NUMERO DE CAMPOS
                                                        if (lstEstFc != null && lstEstFc.Count > 0)
                                                        {
                                                            // A count mismatch is one error by itself, and the
                                                            // per-field checks below can add more. Example:
                                                            // model {OBJECTID:OID, NOMBRE:String} and checked
                                                            // {OBJECTID:OID, NOMBRE:Integer, AREA:Double} give
                                                            // the count error, list AREA as new and add a type
                                                            // error for NOMBRE, so two errors in all.
                                                            List<FiledsGDB> lstFlds = lstEstFc[0].CamposGDB;
                                                            List<FiledsGDB> lstFldsRev = flds;
                                                            //VALIDACION 
                                                            if (lstFlds.Count != lstFldsRev.Count)
                                                            {
                                                                //ERROR
                                                                numErrores++;
                                                                //RECOLECTAR DATOS
                                                                strbResultado.AppendFormat("Error -> La cantidad de Campos son diferentes para el Feature {0}. Total Fuente {1} contra Total revisado {2}.", item, lstFlds.Count, lstFldsRev.Count);
                                                                strbResultado.Append(Environment.NewLine);

                                                                existeErroresFt = true;

                                                                // New fields are listed only when the checked class
                                                                // has more fields than the model, and they add no
                                                                // error. With equal counts, a renamed field shows up
                                                                // only as a missing model field.
                                                                if(lstFldsRev.Count > lstFlds.Count)
                                                                {
                                                                    //CAMPOS NUEVOS
                                                                    foreach (FiledsGDB item1 in lstFldsRev)
                                                                    {
                                                                        //VALIDAR CAMPO -> EXISTENTE
                                                                        List<FiledsGDB> lstCampos = lstFlds.Where(ff => item1.NombreCampo == ff.NombreCampo).ToList();
                                                                        //ERROR SI LA LISTA ES CERO
                                                                        if (lstCampos.Count == 0)
                                                                        {
                                                                            //NUEVO CAMPO
                                                                            //RECOLECTAR DATOS
                                                                            strbResultado.AppendFormat("Nuevo -> Para el Feature {0} Campo: {1} NUEVO!!!.", item, item1.NombreCampo);
                                                                            strbResultado.Append(Environment.NewLine);
                                                                        }

                                                                    }
                                                                }
                                                            }

                                                            // Each model field is matched by exact,
                                                            // case-sensitive name. A missing field adds one
                                                            // error. A field found with a different type name
                                                            // adds one error. For a missing field lstCampos is
                                                            // empty, so the type test is skipped.
                                                            foreach (FiledsGDB item1 in lstFlds)
                                                            {
                                                                //VALIDAR CAMPO -> EXISTENTE
                                                                List<FiledsGDB> lstCampos = lstFldsRev.Where(ff => item1.NombreCampo == ff.NombreCampo).ToList();
                                                                //ERROR SI LA LISTA ES CERO
                                                                if (lstCampos.Count == 0)
                                                                {
                                                                    //ERROR
                                                                    numErrores++;
                                                                    //RECOLECTAR DATOS
                                                                    strbResultado.AppendFormat("Error -> Para el Feature {0} no existe el Campo: {1} !!!.", item, item1.NombreCampo);
                                                                    strbResultado.Append(Environment.NewLine);

                                                                    existeErroresFt = true;
                                                                }

                                                                //VALIDAR TIPO DE DATO
                                                                List<FiledsGDB> lstFldTipo = lstCampos.Where(ff => item1.TipoCampo == ff.TipoCampo).ToList();
                                                                //ERROR SI LA LISTA ES CERO
                                                                if (lstCampos.Count > 0 && lstFldTipo.Count == 0)
                                                                {
                                                                    //ERROR
                                                                    numErrores++;
                                                                    //RECOLECTAR DATOS
                                                                    strbResultado.AppendFormat("Error -> Para el Feature {0}, el tipo de datos {1} no coincide para el Campo: {2} !!!.", item, item1.TipoCampo, item1.NombreCampo);
                                                                    strbResultado.Append(Environment.NewLine);

                                                                    existeErroresFt = true;
                                                                }

                                                              }

                                                        }

                                                        //VALIDAR CAMPOS OBLIGATORIOS EN FEATURE
                                                        if (f.cmbTipoEstudio.Text.Equals(Utilidades.RES_2182))
                                                        {
                                                            //CARGASMOS ARCHIVO DE CONFIGURACIONES
                                                            ArrayList arlCfgGeneral = Form1.arlConfigGeneral;
                                                            // Mandatory checks run only for the study type equal
                                                            // to Utilidades.RES_2182, only when the checked
                                                            // object yielded fields, and only when
                                                            // Form1.arlConfigGeneral has entries.
                                                            if (fcRows != null && flds.Count > 0 && arlCfgGeneral != null && arlCfgGeneral.Count > 0)
                                                            {
                                                                // An exception here ends the mandatory checks for
                                                                // this class. Errors already appended stay, and the
                                                                // remaining mandatory names are not checked.
                                                                try
                                                                {
                                                                    //RECORRER 
                                                                    List<ModelConfigGeneral> modelConfigGeneral = arlCfgGeneral.Cast<ModelConfigGeneral>().Where(config => config.Nombre.Equals(item)).ToList();
                                                                    if (modelConfigGeneral.Count > 0)
                                                                    {
                                                                        ModelConfigGeneral fieldConfig = modelConfigGeneral[0];
                                                                        if (fieldConfig != null)
                                                                        {
                                                                            // A value that is not empty is split on ';'.
                                                                            // Example: "A;B" gives A and B, and "A" gives A.
                                                                            string[] camposObligatorios = !string.IsNullOrEmpty(fieldConfig.Valor) ? fieldConfig.Valor.Split(';') : new string[] { };

                                                                            // Entries are not trimmed. " B" from "A; B" keeps
                                                                            // its space, and an empty entry from "A;;B" is
                                                                            // looked up as a field with an empty name.
                                                                            if (camposObligatorios != null && camposObligatorios.Count() > 0)
                                                                            {
                                                                                //Recorrer
                                                                                foreach (string campoObligatorio in camposObligatorios)
                                                                                {
                                                                                    //NOMBRE CAMPO
                                                                                    string nombreCampo = campoObligatorio.ToUpper();

                                                                                    //VALIDAR
                                                                                    List<FiledsGDB> campoObl = flds.Where(c => c.NombreCampo.ToLower() == nombreCampo.ToLower()).ToList();
                                                                                    // Names are compared in lower case, so the case used
                                                                                    // in the config does not matter. A field that is not
                                                                                    // found adds one error and is reported under its
                                                                                    // uppercased name.
                                                                                    if (campoObl.Count() == 0)
                                                                                    {
                                                                                        //ERROR
                                                                                        numErrores++;

                                                                                        //RECOLECTAR DATOS
                                                                                        strbResultado.AppendFormat("Error (OBL) -> Para el Feature {0}, el campo {1} es obligatorio y no existe!!!.", item, nombreCampo);
                                                                                        strbResultado.Append(Environment.NewLine);

                                                                                        existeErroresFt = true;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        FiledsGDB campo = campoObl[0];

                                                                                        string sqlQuery = string.Empty;

                                                                                        // The cases are FieldType member names as produced
                                                                                        // by ToString when the field list was built. A case
                                                                                        // label that does not match one of those names falls
                                                                                        // through to default and leaves the query empty, and
                                                                                        // a field with no query is not checked for empty values.
                                                                                        switch (campo.TipoCampo)
                                                                                        {
                                                                                            case "Geometry":
                                                                                                //TODOS LOS REGISTROS
                                                                                                break;
                                                                                            case "GlobalID":
                                                                                            case "GUID":
                                                                                            case "SmallInteger":
                                                                                            case "Integer":
                                                                                            case "Double":
                                                                                            case "Single":
                                                                                            case "OID":
                                                                                                // Example: a mandatory Integer field COD gives the
                                                                                                // filter "COD is null or COD < 0". The filter uses
                                                                                                // the uppercased config name.
                                                                                                sqlQuery = string.Format("{0} is null or {0} < 0", nombreCampo);
                                                                                                break;
                                                                                            case "Raster":
                                                                                                //FILTRAR
                                                                                                break;
                                                                                            case "String":
                                                                                            case "Blob":
                                                                                                sqlQuery = string.Format("{0} is null or {0}=''", nombreCampo);
                                                                                                break;
                                                                                            case "Date":
                                                                                                sqlQuery = string.Format("{0} is null", nombreCampo);
                                                                                                break;
                                                                                            case "XML":
                                                                                                //FILTRAR
                                                                                                break;
                                                                                            default:
                                                                                                break;
                                                                                        }

                                                                                        //AGREGAR
                                                                                        Esri.FileGDB.RowCollection fcRowsObl = tableLayer.Search("*", sqlQuery, RowInstance.Unique);

                                                                                        //VALIDAR
                                                                                        if (sqlQuery.Length > 0 && fcRowsObl.Count() > 0 && fcRows.Count() == fcRowsObl.Count())
                                                                                        {
                                                                                            //ERROR
                                                                                            numErrores++;
                                                                                            //RECOLECTAR DATOS
                                                                                            strbResultado.AppendFormat("Error (OBL) -> Para el Feature {0}, el campo {1} es obligatorio y todos los datos son Nulos!!!.", item, nombreCampo);
                                                                                            strbResultado.Append(Environment.NewLine);

                                                                                            existeErroresFt = true;
                                                                                        }

                                                                                    }


                                                                                }

                                                                            }


                                                                        }


                                                                    }

                                                                }
                                                                catch { }
                                                            }
                                                        }

                                                    }
                                                    
                                                }
                                                // Releases this class's table before the next class
                                                // reuses tableLayer.
                                                tableLayer.Dispose();




                                            }

                                            //CANT
                                            if (ftClassesgdbRev.Count() > 0)
                                            {
                                                //ACUM DATOS
                                                cantFts += ftClassesgdbRev.Count();

                                            }

                                            //AGREGAR RESULTADO VALIDACION SIN ERRORES
                                            if (!existeErroresFt)
                                            {
                                                //RESULTADO SIN ERRORES
                                                strbResultado.Append("- SIN ERRORES -");
                                                strbResultado.Append(Environment.NewLine);
                                                strbResultado.Append("-------------------------------------------------------");
                                                strbResultado.Append(Environment.NewLine);
                                            }

                                            // Counted once per object handled as a dataset,
                                            // whether or not errors were found.
                                            cantFtsDs++;
                                        }
                                        else
                                        {
                                            //VARIABLE
                                            bool existeErroresTabla = false;

                                            // The model lists no children at this path, so the
                                            // object is checked as a table.
                                            strbResultado.Append(Environment.NewLine);
                                            strbResultado.Append("*******************************************************");
                                            strbResultado.Append(Environment.NewLine);
                                            strbResultado.AppendFormat("--- Tabla: {0} ---", lstData);
                                            strbResultado.Append(Environment.NewLine);
                                            strbResultado.Append("*******************************************************");
                                            strbResultado.Append(Environment.NewLine);

                                            //OBTENER DATOS TABLA GDB REVISADA
                                            try
                                            {
                                                // Opening the checked table and every check below
                                                // share one try. An exception anywhere in it adds
                                                // one "no Valida" error in the catch.
                                                tableLayer = geodatabase.OpenTable(lstData);

                                                //VALIDAR
                                                List<EstructuraGDB> lstEstData = arlEstrucutraGDB.Cast<EstructuraGDB>().Where(es => es.NombreObj == lstData).ToList();
                                                
                                                //VALIDAR OBJETO EXISTE
                                                if (lstEstData != null && lstEstData.Count == 0)
                                                {
                                                    //VALIDAR ERROR
                                                    numErrores++;
                                                    //RECOLECTAR DATOS
                                                    strbResultado.AppendFormat("Error - Objeto Tabla: {0} no existe!!!.", lstData);
                                                    strbResultado.Append(Environment.NewLine);

                                                    existeErroresTabla = true;
                                                }

                                                if (tableLayer != null && lstEstData.Count > 0)
                                                {
                                                    //OBTENER DATOS SI EXISTEN
                                                    Esri.FileGDB.RowCollection fcRows = tableLayer.Search("*", "", RowInstance.Unique);

                                                    //EN CASO DE NO TENER DATOS
                                                    if (fcRows.Count() == 0)
                                                    {
                                                        //RECOLECTAR DATOS
                                                        strbResultado.AppendFormat("Info - Objeto Tabla: {0} no contiene datos!!!.", lstData);
                                                        strbResultado.Append(Environment.NewLine);

                                                        existeErroresTabla = true;
                                                    }

                                                    //CAMPOS GDB REVISADA
                                                    FieldInfo flInf = tableLayer.FieldInformation;
                                                    int numFlds = flInf.Count;

                                                    if (flInf != null)
                                                    {
                                                        List<FiledsGDB> flds = new List<FiledsGDB>();

                                                        for (int i = 0; i < numFlds; i++)
                                                        {
                                                            try
                                                            {
                                                                string nombreCampo = flInf.GetFieldName(i);
                                                                FieldType tipo = flInf.GetFieldType(i);
                                                                flds.Add(new FiledsGDB { NombreCampo = nombreCampo, TipoCampo = tipo.ToString() });
                                                            }
                                                            catch { }
                                                        }

                                                        //REVISAR NUMERO DE CAMPOS
                                                        if (lstEstData != null && lstEstData.Count > 0)
                                                        {
                                                            // This is the same comparison as for feature
                                                            // classes. Here a new field also marks the table as
                                                            // having errors, without adding to the count.
                                                            List<FiledsGDB> lstFlds = lstEstData[0].CamposGDB;
                                                            List<FiledsGDB> lstFldsRev = flds;
                                                            //VALIDACION 
                                                            if (lstFlds.Count != lstFldsRev.Count)
                                                            {
                                                                //ERROR
                                                                numErrores++;
                                                                //RECOLECTAR DATOS
                                                                strbResultado.AppendFormat("Error -> La cantidad de Campos son diferentes para la tabla {0}. Total Fuente {1} contra Total revisado {2}.", lstData, lstFlds.Count, lstFldsRev.Count);
                                                                strbResultado.Append(Environment.NewLine);

                                                                existeErroresTabla = true;

                                                                if (lstFldsRev.Count > lstFlds.Count)
                                                                {
                                                                    //CAMPOS NUEVOS
                                                                    foreach (FiledsGDB item1 in lstFldsRev)
                                                                    {
                                                                        //VALIDAR CAMPO -> EXISTENTE
                                                                        List<FiledsGDB> lstCampos = lstFlds.Where(ff => item1.NombreCampo == ff.NombreCampo).ToList();
                                                                        //ERROR SI LA LISTA ES CERO
                                                                        if (lstCampos.Count == 0)
                                                                        {
                                                                            //NUEVO CAMPO
                                                                            //RECOLECTAR DATOS
                                                                            strbResultado.AppendFormat("Nuevo -> Para el Feature {0} Campo: {1} NUEVO!!!.", lstData, item1.NombreCampo);
                                                                            strbResultado.Append(Environment.NewLine);

                                                                            existeErroresTabla = true;
                                                                        }

                                                                    }
                                                                }
                                                            }

                                                            foreach (FiledsGDB item1 in lstFlds)
                                                            {
                                                                //VALIDAR CAMPO -> EXISTENTE
                                                                List<FiledsGDB> lstCampos = lstFldsRev.Where(ff => item1.NombreCampo == ff.NombreCampo).ToList();
                                                                //ERROR SI LA LISTA ES CERO
                                                                if (lstCampos.Count == 0)
                                                                {
                                                                    //ERROR
                                                                    numErrores++;
                                                                    //RECOLECTAR DATOS
                                                                    strbResultado.AppendFormat("Error -> Para la tabla {0} no existe el Campo: {1} !!!.", lstData, item1.NombreCampo);
                                                                    strbResultado.Append(Environment.NewLine);

                                                                    existeErroresTabla = true;
                                                                }

                                                                //VALIDAR TIPO DE DATO
                                                                List<FiledsGDB> lstFldTipo = lstCampos.Where(ff => item1.TipoCampo == ff.TipoCampo).ToList();
                                                                //ERROR SI LA LISTA ES CERO
                                                                if (lstCampos.Count > 0 && lstFldTipo.Count == 0)
                                                                {
                                                                    //ERROR
                                                                    numErrores++;
                                                                    //RECOLECTAR DATOS
                                                                    strbResultado.AppendFormat("Error -> Para la tabla {0}, el tipo de datos {1} no coincide para el Campo: {2} !!!.", lstData, item1.TipoCampo, item1.NombreCampo);
                                                                    strbResultado.Append(Environment.NewLine);

                                                                    existeErroresTabla = true;
                                                                }

                                                            }

                                                        }

                                                        //VALIDAR CAMPOS OBLIGATORIOS EN TABLA
                                                        if (f.cmbTipoEstudio.Text.Equals(Utilidades.RES_2182))
                                                        {
                                                            //CARGASMOS ARCHIVO DE CONFIGURACIONES
                                                            ArrayList arlCfgGeneral = Form1.arlConfigGeneral;
                                                            // Uses the same mandatory rules as feature classes.
                                                            // The config entry is matched by the table's root
                                                            // name lstData, and the same type-to-filter mapping
                                                            // follows.
                                                            if (fcRows != null && flds.Count > 0 && arlCfgGeneral != null && arlCfgGeneral.Count > 0)
                                                            {
                                                                try
                                                                {
                                                                    //RECORRER 
                                                                    List<ModelConfigGeneral> modelConfigGeneral = arlCfgGeneral.Cast<ModelConfigGeneral>().Where(config => config.Nombre.Equals(lstData)).ToList();
                                                                    if (modelConfigGeneral.Count > 0)
                                                                    {
                                                                        ModelConfigGeneral fieldConfig = modelConfigGeneral[0];
                                                                        if (fieldConfig != null)
                                                                        {
                                                                            // "A;B" gives two names and "A" gives one.
                                                                            string[] camposObligatorios = !string.IsNullOrEmpty(fieldConfig.Valor) ? fieldConfig.Valor.Split(';') : new string[] { };

                                                                            if (camposObligatorios != null && camposObligatorios.Count() > 0)
                                                                            {
                                                                                //Recorrer
                                                                                foreach (string campoObligatorio in camposObligatorios)
                                                                                {
                                                                                    //NOMBRE CAMPO
                                                                                    string nombreCampo = campoObligatorio.ToUpper();

                                                                                    //VALIDAR
                                                                                    List<FiledsGDB> campoObl = flds.Where(c => c.NombreCampo.ToLower() == nombreCampo.ToLower()).ToList();
                                                                                    if (campoObl.Count() == 0)
                                                                                    {
                                                                                        //ERROR
                                                                                        numErrores++;

                                                                                        //RECOLECTAR DATOS
                                                                                        strbResultado.AppendFormat("Error (OBL) -> Para el Feature {0}, el campo {1} es obligatorio y no existe!!!.", lstData, nombreCampo);
                                                                                        strbResultado.Append(Environment.NewLine);

                                                                                        existeErroresTabla = true;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        FiledsGDB campo = campoObl[0];

                                                                                        string sqlQuery = string.Empty;

                                                                                        switch (campo.TipoCampo)
                                                                                        {
                                                                                            case "Geometry":
                                                                                                //TODOS LOS REGISTROS
                                                                                                break;
                                                                                            case "GlobalID":
                                                                                            case "GUID":
                                                                                            case "SmallInteger":
                                                                                            case "Integer":
                                                                                            case "Double":
                                                                                            case "Single":
                                                                                            case "OID":
                                                                                                sqlQuery = string.Format("{0} is null or {0} < 0", nombreCampo);
                                                                                                break;
                                                                                            case "Raster":
                                                                                                //FILTRAR
                                                                                                break;
                                                                                            case "String":
                                                                                            case "Blob":
                                                                                                sqlQuery = string.Format("{0} is null or {0}=''", nombreCampo);
                                                                                                break;
                                                                                            case "Date":
                                                                                                sqlQuery = string.Format("{0} is null", nombreCampo);
                                                                                                break;
                                                                                            case "XML":
                                                                                                //FILTRAR
                                                                                                break;
                                                                                            default:
                                                                                                break;
                                                                                        }

                                                                                        //AGREGAR
                                                                                        Esri.FileGDB.RowCollection fcRowsObl = tableLayer.Search("*", sqlQuery, RowInstance.Unique);

                                                                                        //VALIDAR
                                                                                        if (sqlQuery.Length > 0 && fcRowsObl.Count() > 0 && fcRows.Count() == fcRowsObl.Count())
                                                                                        {
                                                                                            //ERROR
                                                                                            numErrores++;
                                                                                            //RECOLECTAR DATOS
                                                                                            strbResultado.AppendFormat("Error (OBL) -> Para el Feature {0}, el campo {1} es obligatorio y todos los datos son Nulos!!!.", lstData, nombreCampo);
                                                                                            strbResultado.Append(Environment.NewLine);

                                                                                            existeErroresTabla = true;
                                                                                        }

                                                                                    }


                                                                                }

                                                                            }


                                                                        }


                                                                    }

                                                                }
                                                                catch { }
                                                            }
                                                        }

                                                    }

                                                }
                                                // Releases the table before the walk moves on to the
                                                // next root object.
                                                tableLayer.Dispose();
                                            }
                                            catch
                                            {
                                                //ERROR
                                                numErrores++;
                                                //RECOLECTAR DATOS
                                                strbResultado.AppendFormat("Error - Tabla: {0} no Valida!!!.", lstData);
                                                strbResultado.Append(Environment.NewLine);
                                            }

                                            //AGREGAR RESULTADO SIN ERRORES
                                            if (!existeErroresTabla)
                                            {
                                                //AGREGAR RESULTADO VALIDACION SIN ERRORES
                                                //RESULTADO SIN ERRORES
                                                strbResultado.Append("- SIN ERRORES -");
                                                strbResultado.Append(Environment.NewLine);
                                                strbResultado.Append("-------------------------------------------------------");
                                                strbResultado.Append(Environment.NewLine);
                                            }

                                            //CANT TABLAS
                                            cantTablas++;

                                        }

                                    }
                                    catch
                                    {
                                        //ERROR
                                        numErrores++;
                                        //RECOLECTAR DATOS
                                        strbResultado.AppendFormat("Error - Objeto: {0} no Valido!!!.", lstData);
                                        strbResultado.Append(Environment.NewLine);
                                    }

                                    //AVANZAR PROGRESSBAR
                                    f.pbGDB.PerformStep();
                                }

                                //ACUMULAR ERRORES
                                totalErrores += numErrores;

                                //VALIDAR ERRORES
                                if (numErrores == 0)
                                {
                                    //RESULTADO SIN ERRORES
                                    strbResultado.Append("------ SIN ERRORES ------");
                                    // Depends only on the structure walk's count, because
                                    // numErrores was reset before the walk. Earlier sections can
                                    // still have errors in the total.
                                    strbResultado.Append(Environment.NewLine);
                                }

                                //INFORMACION FINAL
                                strbResultado.Append(Environment.NewLine);
                                strbResultado.Append("******************************************");
                                strbResultado.Append(Environment.NewLine);
                                strbResultado.Append("******************************************");
                                strbResultado.Append(Environment.NewLine);
                                // Sum of four counts: missing objects, missing domains, new
                                // objects and the structure walk. Info lines, new fields and new
                                // domains are not included.
                                strbResultado.AppendFormat("Total Errores: {0}", totalErrores);
                                strbResultado.Append(Environment.NewLine);
                                // cantFts counts what the checked database lists under each object
                                // handled as a dataset, not the classes that were compared.
                                strbResultado.AppendFormat("Total FeaturesDataset Validados: {0}", cantFtsDs);
                                strbResultado.Append(Environment.NewLine);
                                strbResultado.AppendFormat("Total FeaturesClass Validados: {0}", cantFts);
                                strbResultado.Append(Environment.NewLine);
                                strbResultado.AppendFormat("Total Tablas Validadas: {0}", cantTablas);
                                strbResultado.Append(Environment.NewLine);
                                strbResultado.Append("******************************************");
                                strbResultado.Append(Environment.NewLine);
                                strbResultado.Append("******************************************");

                                //RESULTADO
                                if (!string.IsNullOrEmpty(strbResultado.ToString()))
                                {
                                    // Replaces the text box content with the full report in one
                                    // assignment.
                                    f.txtResultado.Text = strbResultado.ToString();
                                }

                                //MENSAJE TERMINADO
                                MessageBox.Show("Proceso terminado satisfactoriamente!!!");
                        }
                        finally
                        {
                            // Runs after the report is shown or after an exception escapes, and
                            // before the outer finally closes the model.
                            geodatabase.Close();
                        }
                    }
                    finally
                    {
                        gdbFuente.Close();
                    }
                }
                else
                {
                    //MENSAJE
                    MessageBox.Show("No existe ruta valida para la GDB fuente!!!");
                    return;
                }
               
            }
            catch (FileGDBException ex)
            {

                // Both catches do the same thing. The FileGDBException catch has to come first,
                // because C# rejects a catch for a derived type placed after a catch for its base
                // type.
                ExceptionUtility.ExceptionUtility.LogException(ex, "GeodatabaseManagement_ValidadorGDB_ValidarGeoDB");
                MessageBox.Show("Error: Al tratar de Validar la GDB, por favor revise el log.");
            }
            catch (Exception ex)
            {
                ExceptionUtility.ExceptionUtility.LogException(ex, "GeodatabaseManagement_ValidadorGDB_ValidarGeoDB");
                MessageBox.Show("Error: Al tratar de Validar la GDB, por favor revise el log.");
            }

        }

        /// <summary>
        /// Builds the structure list for gdb from the root names in lstData, following the model
        /// build in ValidarGeoDB. Tables get their fields, and objects with children become feature
        /// datasets holding their classes. Table names come from Utilidades.ListTables, and field
        /// names are uppercased. It never returns null; an exception stops the walk and returns the
        /// entries gathered so far.
        /// </summary>
        private static ArrayList GetInformacionEstGDB(string[] lstData, Geodatabase gdb)
        {
            ArrayList arl = new ArrayList();
            try
            {
                Table tableLayer = null;
                List<EstructuraGDB> lstEstTablas = new List<EstructuraGDB>();
                EstructuraGDB estg;

                //RECORRER - LISTAR LAS TABLAS
                int idPadre = 1;
                int idHijo = 0;
                int idPadreFt = 1;
                List<string> ftNames = new List<string>();
                // Fills ftNames through Utilidades.ListTables. Each root name is then tested
                // against it with its backslashes removed.
                Utilidades.ListTables(gdb, ftNames);

                foreach (string lstClassf in lstData)
                {
                    List<string> existeTabla = ftNames.Where(t => t.Equals(lstClassf.Replace("\\", ""))).ToList();
                    if (existeTabla.Count > 0)
                    {
                        estg = new EstructuraGDB();
                        estg.NombreObj = lstClassf;
                        estg.TipoObj = TipoObjetos.Tablas;
                        estg.IdPadre = 0;
                        estg.IdHijo = 0;
                        try
                        {
                            tableLayer = gdb.OpenTable(lstClassf);
                        }
                        catch { tableLayer = null; }

                        if (tableLayer != null)
                        {
                            estg.CamposGDB = new List<FiledsGDB>();
                            //Campos
                            FieldInfo fldInfo = tableLayer.FieldInformation;
                            int nfldCount = fldInfo.Count;
                            if (fldInfo != null)
                            {
                                for (int i = 0; i < nfldCount; i++)
                                {
                                    try
                                    {
                                        string NombreCampo = fldInfo.GetFieldName(i);
                                        FieldType tipoCampo = fldInfo.GetFieldType(i);

                                        // Field names are uppercased here, unlike in the model
                                        // build and in the field list read during the structure
                                        // walk.
                                        estg.CamposGDB.Add(new FiledsGDB { NombreCampo = NombreCampo.ToUpper(), TipoCampo = tipoCampo.ToString() });
                                    }
                                    catch { }
                                }
                            }
                        }

                        //AGREGAR
                        arl.Add(estg);

                    }
                    else
                    {
                        // An object with no children and no table match gets no entry.
                        string[] dsFt = gdb.GetChildDatasets(lstClassf, "");
                        if (dsFt != null && dsFt.Length > 0)
                        {
                            EstructuraGDB estgFt = new EstructuraGDB();
                            estgFt.NombreObj = lstClassf;
                            estgFt.TipoObj = TipoObjetos.FeatureDataset;
                            estgFt.IdPadre = idPadre++;
                            estgFt.IdHijo = idHijo;
                            lstEstTablas = new List<EstructuraGDB>();

                            //RECORRER - LISTAR LOS FEATURE CLASS
                            foreach (string lstft in dsFt)
                            {
                                EstructuraGDB estTablasCompl = new EstructuraGDB();
                                estTablasCompl.NombreObj = lstft;
                                estTablasCompl.TipoObj = TipoObjetos.FeatureClass;
                                estTablasCompl.IdPadre = idPadreFt++;
                                estTablasCompl.IdHijo = estgFt.IdPadre;
                                try
                                {
                                    tableLayer = gdb.OpenTable(lstft);
                                }
                                catch { tableLayer = null; }

                                if (tableLayer != null)
                                {
                                    estTablasCompl.CamposGDB = new List<FiledsGDB>();
                                    //Campos
                                    FieldInfo fldInfo = tableLayer.FieldInformation;
                                    int nfldCount = fldInfo.Count;
                                    if (fldInfo != null)
                                    {
                                        for (int i = 0; i < nfldCount; i++)
                                        {
                                            try
                                            {
                                                string NombreCampo = fldInfo.GetFieldName(i);
                                                FieldType tipoCampo = fldInfo.GetFieldType(i);

                                                estTablasCompl.CamposGDB.Add(new FiledsGDB { NombreCampo = NombreCampo.ToUpper(), TipoCampo = tipoCampo.ToString() });
                                            }
                                            catch { }
                                        }
                                    }
                                }

                                //AGREGAR A LISTA TABLAS
                                lstEstTablas.Add(estTablasCompl);

                            }

                            //AGREGAR A ESTRUCTURA
                            estgFt.FtGDBCompl = lstEstTablas;

                            //AGREGAR A LISTA ARRAY
                            arl.Add(estgFt);
                        }
                    }
                }
            }
            catch { }

            // Always the list created at the start, possibly empty or partial.
            return arl;
        }

        /// <summary>
        /// List tables
        /// </summary>
        /// <param name="geodatabase"></param>
        /// <param name="tableNames"></param>
        private static void ListTables(Geodatabase geodatabase, IList<string> tableNames)
        {
            // Lists only root objects of type "Table". TrimStart drops every leading backslash, so
            // "\\T1" becomes "T1". Names are appended to the caller's list without clearing it.
            foreach(string tab in geodatabase.GetChildDatasets("\\", "Table"))
            {
                string tableName = tab.TrimStart('\\');
                tableNames.Add(tableName);
            }
        }

        /// <summary>
        /// List feature classes
        /// </summary>
        /// <param name="geodatabase"></param>
        /// <param name="ftNames"></param>
        private static void ListFeatureClasses(Geodatabase geodatabase, IList<string> ftNames)
        {
            // Works like ListTables, but for root objects of type "Feature Class", appending to
            // the caller's list.
            foreach (string fc in geodatabase.GetChildDatasets("\\", "Feature Class"))
            {
                string ftName = fc.TrimStart('\\');
                ftNames.Add(ftName);
            }
        }

        /// <summary>
        /// List feature classes
        /// </summary>
        /// <param name="geodatabase"></param>
        /// <param name="tableNames"></param>
        private static void ListFeatureDatasets(Geodatabase geodatabase, IList<string> tableNames)
        {
            // Lists the feature classes inside each root feature dataset. Only leading backslashes
            // are trimmed, so any separator inside a returned path stays.
            foreach (string fd in geodatabase.GetChildDatasets("\\", "Feature Dataset"))
            {
                foreach (string fc in geodatabase.GetChildDatasets(fd, "Feature Class"))
                {
                    string tableName = fc.TrimStart('\\');
                    tableNames.Add(tableName);
                }
            }
        }

        /// <summary>
        /// The finalizer has no body. Dispose() calls GC.SuppressFinalize, so after Dispose it is
        /// not run for this instance.
        /// </summary>
        ~GeodatabaseManagement()
        {
        }

        /// <summary>
        /// Dispose of the geodatabase connection.
        /// See:
        /// http://msdn.microsoft.com/en-us/library/b1yfkh5e(v=vs.80).aspx
        /// </summary>
        public void Dispose()
        {
            // Calls the virtual overload with true and then suppresses finalization. The static
            // geodatabase fields are not touched here; ValidarGeoDB closes them itself.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose of the managed and unmanaged resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Returns at once after the first call. Both branches are empty, so the only effect is
            // setting the flag.
            if (disposed) return;
            //Managed Code
            if (disposing)
            {
            }
            //Unmanaged Code
            disposed = true;
        }
	}
}
