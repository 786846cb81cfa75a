// Stand-in for Esri's File Geodatabase API: tables, their fields and rows, read through GDAL.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Esri.FileGDB
{
    /// <summary>
    /// Maps a GDAL vector layer onto Esri-style Table, Row and FieldInfo types: GDAL field types
    /// and subtypes become FieldType values, and Search sets the where clause as a GDAL attribute
    /// filter, then copies the requested fields of every feature into one Row each, keyed by field
    /// name without regard to case.
    /// </summary>
    public enum FieldType
    {
        SmallInteger, Integer, Single, Double, String, Date, OID, Geometry, Blob, Raster, GUID, GlobalID, XML
    }

    public enum GeometryType
    {
        Null, Point, Multipoint, Polyline, Polygon, MultiPatch
    }

    public enum RowInstance
    {
        Unique, Recycle
    }

    public class FieldInfo
    {
        private readonly List<KeyValuePair<string, FieldType>> campos;

        internal FieldInfo(List<KeyValuePair<string, FieldType>> campos)
        {
            this.campos = campos;
        }

        public int Count { get { return campos.Count; } }

        public string GetFieldName(int i) { return campos[i].Key; }

        public FieldType GetFieldType(int i) { return campos[i].Value; }
    }

    public class ShapeBuffer
    {
        internal ShapeBuffer(GeometryType tipo)
        {
            geometryType = tipo;
        }

        public GeometryType geometryType { get; private set; }
    }

    public class Table : IDisposable
    {
        private readonly IntPtr capa;

        internal Table(IntPtr capa)
        {
            this.capa = capa;
        }

        /// <summary>The object id first, then the geometry, then the attribute fields.</summary>
        public FieldInfo FieldInformation
        {
            get
            {
                List<KeyValuePair<string, FieldType>> campos = new List<KeyValuePair<string, FieldType>>();
                string oid = Gdal.Texto(Gdal.OGR_L_GetFIDColumn(capa));
                if (oid.Length > 0) campos.Add(new KeyValuePair<string, FieldType>(oid, FieldType.OID));
                string forma = Gdal.Texto(Gdal.OGR_L_GetGeometryColumn(capa));
                if (forma.Length > 0) campos.Add(new KeyValuePair<string, FieldType>(forma, FieldType.Geometry));
                IntPtr defn = Gdal.OGR_L_GetLayerDefn(capa);
                for (int i = 0; i < Gdal.OGR_FD_GetFieldCount(defn); i++)
                {
                    IntPtr campo = Gdal.OGR_FD_GetFieldDefn(defn, i);
                    campos.Add(new KeyValuePair<string, FieldType>(Gdal.Texto(Gdal.OGR_Fld_GetNameRef(campo)), Tipo(campo)));
                }
                return new FieldInfo(campos);
            }
        }

        private static FieldType Tipo(IntPtr campo)
        {
            int subtipo = Gdal.OGR_Fld_GetSubType(campo);
            switch (Gdal.OGR_Fld_GetType(campo))
            {
                case 0: return subtipo == 2 ? FieldType.SmallInteger : FieldType.Integer;
                case 2: return subtipo == 3 ? FieldType.Single : FieldType.Double;
                case 8: return FieldType.Blob;
                case 9:
                case 11: return FieldType.Date;
                case 12: return FieldType.Integer;
                default: return subtipo == 5 ? FieldType.GUID : FieldType.String;
            }
        }

        /// <summary>
        /// The rows that match whereClause ("" for all), with the fields named in subFields ("*"
        /// for all), read at once.
        /// </summary>
        public RowCollection Search(string subFields, string whereClause, RowInstance rowInstance)
        {
            // rowInstance is never read, so every row is its own object even under Recycle, unlike
            // Esri's API, where Recycle hands back one reused Row during enumeration.
            if (Gdal.OGR_L_SetAttributeFilter(capa, string.IsNullOrEmpty(whereClause) ? null : whereClause) != 0)
            {
                throw new FileGDBException("Consulta no valida: " + whereClause + ". " + Gdal.UltimoError());
            }
            string[] pedidos = subFields.Split(',').Select(s => s.Trim()).ToArray();
            IntPtr defn = Gdal.OGR_L_GetLayerDefn(capa);
            // Index, name and type of each field read.
            List<Tuple<int, string, FieldType>> leidos = new List<Tuple<int, string, FieldType>>();
            for (int i = 0; i < Gdal.OGR_FD_GetFieldCount(defn); i++)
            {
                IntPtr campo = Gdal.OGR_FD_GetFieldDefn(defn, i);
                string nombre = Gdal.Texto(Gdal.OGR_Fld_GetNameRef(campo));
                if (pedidos.Contains("*") || pedidos.Contains(nombre, StringComparer.OrdinalIgnoreCase))
                {
                    leidos.Add(Tuple.Create(i, nombre, Tipo(campo)));
                }
            }
            List<Row> filas = new List<Row>();
            Gdal.OGR_L_ResetReading(capa);
            IntPtr f;
            while ((f = Gdal.OGR_L_GetNextFeature(capa)) != IntPtr.Zero)
            {
                Dictionary<string, object> valores = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (Tuple<int, string, FieldType> campo in leidos)
                {
                    valores[campo.Item2] = Gdal.OGR_F_IsFieldSetAndNotNull(f, campo.Item1) == 0 ? null : Valor(f, campo.Item1, campo.Item3);
                }
                IntPtr geometria = Gdal.OGR_F_GetGeometryRef(f);
                filas.Add(new Row((int)Gdal.OGR_F_GetFID(f), valores, geometria == IntPtr.Zero ? GeometryType.Null : Geometria(Gdal.OGR_G_GetGeometryType(geometria))));
                Gdal.OGR_F_Destroy(f);
            }
            return new RowCollection(filas);
        }

        private static object Valor(IntPtr f, int i, FieldType tipo)
        {
            switch (tipo)
            {
                case FieldType.SmallInteger:
                case FieldType.Integer:
                    return Gdal.OGR_F_GetFieldAsInteger64(f, i);
                case FieldType.Single:
                case FieldType.Double:
                    return Gdal.OGR_F_GetFieldAsDouble(f, i);
                case FieldType.Date:
                    int anio, mes, dia, hora, minuto, zona;
                    float segundo;
                    Gdal.OGR_F_GetFieldAsDateTimeEx(f, i, out anio, out mes, out dia, out hora, out minuto, out segundo, out zona);
                    return new DateTime(anio, mes, dia, hora, minuto, (int)segundo);
                default:
                    return Gdal.Texto(Gdal.OGR_F_GetFieldAsString(f, i));
            }
        }

        private static GeometryType Geometria(int tipoOgr)
        {
            switch (Gdal.OGR_GT_Flatten(tipoOgr))
            {
                case 1: return GeometryType.Point;
                case 4: return GeometryType.Multipoint;
                case 2:
                case 5: return GeometryType.Polyline;
                case 3:
                case 6: return GeometryType.Polygon;
                default: return GeometryType.MultiPatch;
            }
        }

        /// <summary>The layer belongs to the open geodatabase, so there is nothing to free.</summary>
        public void Dispose()
        {
        }
    }

    public class RowCollection : IEnumerable<Row>, IDisposable
    {
        private readonly List<Row> filas;

        internal RowCollection(List<Row> filas)
        {
            this.filas = filas;
        }

        public IEnumerator<Row> GetEnumerator() { return filas.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public void Dispose()
        {
        }
    }

    public class Row
    {
        private readonly int oid;
        private readonly Dictionary<string, object> valores;
        private readonly GeometryType geometria;

        internal Row(int oid, Dictionary<string, object> valores, GeometryType geometria)
        {
            this.oid = oid;
            this.valores = valores;
            this.geometria = geometria;
        }

        /// <summary>The value of a field; a null value, or a field not read, throws.</summary>
        private object Valor(string nombre)
        {
            object valor;
            if (!valores.TryGetValue(nombre, out valor) || valor == null)
            {
                throw new FileGDBException("Valor nulo o campo no leido: " + nombre);
            }
            return valor;
        }

        public int GetOID() { return oid; }
        public string GetString(string name) { return (string)Valor(name); }
        public int GetInteger(string name) { return Convert.ToInt32(Valor(name)); }
        public double GetDouble(string name) { return Convert.ToDouble(Valor(name)); }
        public float GetFloat(string name) { return Convert.ToSingle(Valor(name)); }
        public DateTime GetDate(string name) { return (DateTime)Valor(name); }
        /// <summary>
        /// The ShapeBuffer here holds only the flattened geometry type and no shape bytes, whereas
        /// Esri's ShapeBuffer carries the geometry itself.
        /// </summary>
        public ShapeBuffer GetGeometry() { return new ShapeBuffer(geometria); }
    }
}
