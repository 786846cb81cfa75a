// Stand-in for Esri's File Geodatabase API (Esri.FileGDB), which no registry serves: only the
// members that ValidadorGDB calls, reading real .gdb folders through GDAL's OpenFileGDB driver.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Esri.FileGDB
{
    public class FileGDBException : Exception
    {
        public FileGDBException(string mensaje) : base(mensaje)
        {
        }
    }

    /// <summary>
    /// An open geodatabase. Paths are "\" for the root, "\Dataset" for a feature dataset,
    /// "\Dataset\Class" and "\Table" for the classes and tables; names compare without case.
    /// </summary>
    public class Geodatabase
    {
        private IntPtr ds;
        // Path of every dataset, table and class, with its type.
        private readonly Dictionary<string, string> tipos = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> rutas = new List<string>();

        static Geodatabase()
        {
            Gdal.GDALAllRegister();
        }

        private Geodatabase(IntPtr ds)
        {
            this.ds = ds;
            IntPtr raiz = Gdal.GDALDatasetGetRootGroup(ds);
            foreach (string dataset in Gdal.Lista(Gdal.GDALGroupGetGroupNames(raiz, IntPtr.Zero)))
            {
                Agregar(@"\" + dataset, "Feature Dataset");
                IntPtr grupo = Gdal.GDALGroupOpenGroup(raiz, dataset, IntPtr.Zero);
                AgregarCapas(grupo, @"\" + dataset + @"\");
                Gdal.GDALGroupRelease(grupo);
            }
            AgregarCapas(raiz, @"\");
            Gdal.GDALGroupRelease(raiz);
        }

        private void AgregarCapas(IntPtr grupo, string padre)
        {
            foreach (string capa in Gdal.Lista(Gdal.GDALGroupGetVectorLayerNames(grupo, IntPtr.Zero)))
            {
                bool esTabla = Gdal.OGR_L_GetGeomType(Gdal.GDALDatasetGetLayerByName(ds, capa)) == Gdal.wkbNone;
                Agregar(padre + capa, esTabla ? "Table" : "Feature Class");
            }
        }

        private void Agregar(string ruta, string tipo)
        {
            tipos[ruta] = tipo;
            rutas.Add(ruta);
        }

        public static Geodatabase Open(string path)
        {
            IntPtr ds = Gdal.GDALOpenEx(path, Gdal.OF_VECTOR, new[] { "OpenFileGDB", null }, IntPtr.Zero, IntPtr.Zero);
            if (ds == IntPtr.Zero)
            {
                throw new FileGDBException(string.Format("No es una geodatabase: {0}. {1}", path, Gdal.UltimoError()));
            }
            return new Geodatabase(ds);
        }

        /// <summary>
        /// The paths of the children of parentPath; datasetType "" gives every type, otherwise
        /// "Feature Dataset", "Feature Class" or "Table".
        /// </summary>
        public string[] GetChildDatasets(string parentPath, string datasetType)
        {
            string padre = parentPath.TrimEnd('\\');
            if (padre.Length > 0 && !tipos.ContainsKey(padre))
            {
                throw new FileGDBException("No existe el objeto: " + parentPath);
            }
            return rutas.Where(r => string.Equals(r.Substring(0, r.LastIndexOf('\\')), padre, StringComparison.OrdinalIgnoreCase)
                && (datasetType == "" || tipos[r] == datasetType)).ToArray();
        }

        public string[] Domains
        {
            get { return Gdal.Lista(Gdal.GDALDatasetGetFieldDomainNames(ds, IntPtr.Zero)).ToArray(); }
        }

        /// <summary>Closes the geodatabase; its tables can no longer be read.</summary>
        public void Close()
        {
            if (ds != IntPtr.Zero)
            {
                Gdal.GDALClose(ds);
                ds = IntPtr.Zero;
            }
        }

        /// <summary>Opens a table or feature class; the leading "\" may be left out.</summary>
        public Table OpenTable(string path)
        {
            string ruta = path.StartsWith(@"\") ? path : @"\" + path;
            string tipo;
            if (!tipos.TryGetValue(ruta, out tipo) || tipo == "Feature Dataset")
            {
                throw new FileGDBException("No existe la tabla: " + path);
            }
            return new Table(Gdal.GDALDatasetGetLayerByName(ds, ruta.Substring(ruta.LastIndexOf('\\') + 1)));
        }
    }
}
