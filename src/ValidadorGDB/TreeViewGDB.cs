/*
 * Shows the contents of a file geodatabase as a two-level tree and opens the data of a
 * double-clicked node in a grid window. CargaInformacionGDB opens the geodatabase into the shared
 * geodatabase field. It sorts each root entry into table or feature dataset and lists each
 * dataset's feature classes with the geometry of their first row. ArmarTreeView turns that list
 * into nodes with icons. The path comes from the constructor or from a folder picker and is kept
 * in rutaGDB1, which a double-click passes with the open geodatabase to
 * Utilidades.MostarDatosGDB2. Closing the form closes the geodatabase.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ServiceModel.Configuration;
using Esri.FileGDB;
using System.Collections;

namespace ValidadorGDB
{
    public partial class TreeViewGDB : Form        
    {

      /// <summary>
      /// Kept open between loading and double-clicking so that queries reuse it; each load replaces
      /// it, and closing the form closes it.
      /// </summary>
      Geodatabase geodatabase;
        /// <summary>
        /// With a path the tree is built at once, so a failed open throws out of the constructor;
        /// with an empty path the folder picker panel is shown instead.
        /// </summary>
        public TreeViewGDB(string rutaGDB = "")

        {
            InitializeComponent();         
            if (!string.IsNullOrEmpty(rutaGDB))
            {
                rutaGDB1 = rutaGDB;
                ArmarTreeView(rutaGDB);
            }
            else
            {
                pnlSelFile.Visible = true;
            }
        }

        /// <summary>
        /// Returns one InformacionGDB for each root entry of the geodatabase, numbered from 0 in
        /// idRoot; the list is empty when the root has no children.
        /// </summary>
        ArrayList CargaInformacionGDB(string rutaGDB)
        {
            ArrayList arlInfoGDB = new ArrayList();
            // Opened outside the try, so a failed open throws to the caller and this viewer keeps
            // its previous geodatabase; otherwise the previous one is closed and the new one is
            // reused on double-click.
            Geodatabase anterior = geodatabase;
            geodatabase = Geodatabase.Open(rutaGDB);
            if (anterior != null) anterior.Close();
            try
            {

                if (geodatabase != null)
                {
                    // Root children come back as paths under the backslash root, which is why
                    // names lose their backslashes before they are matched against the table list.
                    string[] ChildDatasets = geodatabase.GetChildDatasets(@"\", "");
                    int j = 0;

                    List<string> Tables = new List<string>();
                    // Tables is filled by the shared helper and is used only to tell tables from
                    // feature datasets below.
                    Utilidades.ListTables(geodatabase, Tables);

                    foreach (string strDataset in ChildDatasets)
                    {
                        InformacionGDB datosGDB = new InformacionGDB();
                        datosGDB.NombreObjecto = strDataset;
                        datosGDB.idRoot = j++;
                        // A name such as \Parcelas is compared as Parcelas; a match marks the
                        // entry as a table, and every other entry is treated as a feature dataset
                        // whose children are listed.
                        List<string> verificarTabla = Tables.Where(t => t.Equals(strDataset.Replace(@"\", ""))).ToList();
                        if (verificarTabla.Count > 0)
                        {
                            datosGDB.TipoObjecto = "TB";
                        }
                        else
                        {
                            datosGDB.TipoObjecto = "FT";
                            string[] FCDatasets = geodatabase.GetChildDatasets(strDataset, "");
                            if (FCDatasets != null && FCDatasets.Length > 0)
                            {
                                // Hijos stays null for tables and for datasets without children,
                                // and ArmarTreeView checks for that before adding child nodes.
                                datosGDB.Hijos = new ArrayList();
                                foreach (string child in FCDatasets)
                                {
                                    // A child that fails to open or read is left out without any
                                    // message, and the loop goes on with the next child.
                                    try
                                    {
                                        string geometryType = string.Empty;
                                        Table table = geodatabase.OpenTable(child);
                                        // Asks for every field with no filter and one recycled row
                                        // object; only the first row is read, so a class with no
                                        // rows keeps an empty geometry type.
                                        RowCollection rows = table.Search("*", "", RowInstance.Recycle);
                                        if (table != null && rows != null)
                                        {
                                            foreach (Row row in rows)
                                            {
                                                geometryType = row.GetGeometry().geometryType.ToString();
                                                break;
                                            }
                                        }
                                        // Each child records its name and the geometry type text
                                        // that ArmarTreeView maps to an icon.
                                        datosGDB.Hijos.Add(new NodeChild() { idPadre = j, NombreObjecto = child, TipoGeometria = geometryType });
                                        table.Dispose();
                                        rows.Dispose();
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                        }
                        arlInfoGDB.Add(datosGDB); //join feature datasetname with feature classes  names


                    }
                }
            }
            finally
            {

            }

            return arlInfoGDB;
        }

     

      
        private void ArmarTreeView(string rutaGDB)
        {

            arlInformacion = CargaInformacionGDB(rutaGDB);

            // The images are read from the Resources folder next to the executable, and a missing
            // file throws to the caller.
            string rutaImagenFT = System.IO.Path.Combine(Application.StartupPath, "Resources", "DatasetEsri.png");
            string rutaImagenTB = System.IO.Path.Combine(Application.StartupPath, "Resources", "TableEsri.png");
            string rutaImagenP = System.IO.Path.Combine(Application.StartupPath, "Resources", "Point.png");
            string rutaImagenL = System.IO.Path.Combine(Application.StartupPath, "Resources", "Line.png");
            string rutaImagenPo = System.IO.Path.Combine(Application.StartupPath, "Resources", "Polygon.png");

            // Images are added in a fixed order, so positions 0 to 4 are dataset, table, point,
            // line and polygon; the switches below depend on these indexes, and changing the order
            // changes the icons.
            ImageList imgListLand = new ImageList();
            imgListLand.Images.Add(Image.FromFile(rutaImagenFT));
            imgListLand.Images.Add(Image.FromFile(rutaImagenTB));
            imgListLand.Images.Add(Image.FromFile(rutaImagenP));
            imgListLand.Images.Add(Image.FromFile(rutaImagenL));
            imgListLand.Images.Add(Image.FromFile(rutaImagenPo));
            tvGDB.ImageList = imgListLand;

            // The tree is cleared first, so picking another folder replaces its nodes.
            tvGDB.Nodes.Clear();
            // Only two levels are built: root entries, and under feature datasets their feature
            // classes.
            if (arlInformacion != null && arlInformacion.Count > 0)
            {

                foreach (InformacionGDB rGDB in arlInformacion)
                {

                    TreeNode treeNode = new TreeNode();
                    treeNode.Text = rGDB.NombreObjecto;
                    treeNode.Name = rGDB.NombreObjecto;
                    switch (rGDB.TipoObjecto)
                    {
                        case "TB":
                            treeNode.ImageIndex = 1;
                            treeNode.SelectedImageIndex = 1;
                            break;
                        case "FT":
                            treeNode.ImageIndex = 0;
                            treeNode.SelectedImageIndex = 0;
                            break;
                    }

                    if (rGDB.Hijos != null)
                    {
                        foreach (NodeChild fClass in rGDB.Hijos)
                        {
                            TreeNode tnChild = new TreeNode();
                            // Geometry text not listed here, including the empty text of a class
                            // without rows, leaves the node's image index unset.
                            switch (fClass.TipoGeometria)
                            {
                                case "Polygon":
                                    tnChild.ImageIndex = 4;
                                    tnChild.SelectedImageIndex = 4;
                                    break;
                                case "Line":
                                case "Polyline":
                                    tnChild.ImageIndex = 3;
                                    tnChild.SelectedImageIndex = 3;
                                    break;
                                case "Point":
                                    tnChild.ImageIndex = 2;
                                    tnChild.SelectedImageIndex = 2;
                                    break;
                            }

                            tnChild.Text = fClass.NombreObjecto;
                            tnChild.Name = fClass.NombreObjecto;
                            treeNode.Nodes.Add(tnChild);
                        }

                    }
                    tvGDB.Nodes.Add(treeNode);
                }
            }
        }
        /// <summary>
        /// The text of any node, dataset or class, is sent to the query. A non-empty result opens a
        /// new grid form as a child of the main MDI window, and a null or empty result shows a
        /// message.
        /// </summary>
        private void tvGDB_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {

            try
            {
                string nameFeartureClass = e.Node.Text;
                if (!string.IsNullOrEmpty(nameFeartureClass) && arlInformacion != null && arlInformacion.Count > 0)
                {
                    // This wait cursor is reset only when the condition above holds, or in the
                    // catch, which logs the exception and shows a message.
                    Cursor.Current = Cursors.WaitCursor;
                    // The check on arlInformacion means a load has filled the tree, so geodatabase
                    // is open here; it is passed together with the stored path.
                    DataTable dtbDatosGDB = Utilidades.MostarDatosGDB2(nameFeartureClass, rutaGDB1, geodatabase);
                    if (dtbDatosGDB != null && dtbDatosGDB.Rows.Count > 0)
                    {
                        Program.fGridViewGDB = new GridViewGDB(dtbDatosGDB, nameFeartureClass);
                        Program.fGridViewGDB.MdiParent = Program.fMain;
                        Program.fGridViewGDB.StartPosition = FormStartPosition.CenterScreen;
                        Program.fGridViewGDB.Show();
                    }
                    else
                    {
                        MessageBox.Show("Error: No hay datos de Consulta!!!.");
                    }

                    Cursor.Current = Cursors.Default;

                }
                
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ExceptionUtility.ExceptionUtility.LogException(ex, "tvGDB_NodeMouseDoubleClick");
                MessageBox.Show("Error: Al tratar de consultar datos de la GDB. \n Por favor verifique Log de la aplicacion.");
            }
        }

        private void TreeViewGDB_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposing while handling FormClosing releases the form, its controls and its
            // geodatabase as soon as the user closes it.
            if (geodatabase != null) geodatabase.Close();
            Dispose();
        }

        /// <summary>
        /// A file geodatabase is a folder, so a folder picker chooses it. The path is stored before
        /// the tree is rebuilt, and load errors are logged and reported in the catch.
        /// </summary>
        private void btnSelValidarGDB_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = fbdGDB.ShowDialog();
                if (result == DialogResult.OK)
                {
                    string folderName = fbdGDB.SelectedPath;
                    if (!string.IsNullOrEmpty(folderName))
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        rutaGDB1 = folderName;
                        ArmarTreeView(folderName);
                    }
                    else
                    {
                        MessageBox.Show("Error: Ruta no valida!!!.");
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ExceptionUtility.ExceptionUtility.LogException(ex, "btnSelValidarGDB_Click");
                MessageBox.Show("Error: Al tratar de Validar GDB. \n Por favor verifique Log de la aplicacion.");
            }
        }

 

    }
}
