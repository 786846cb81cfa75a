using System;

namespace Client
{
    /// <summary>
    /// Descripcion: flujo de subida de archivos con avance; solo queda el argumento de su evento,
    /// que recibe Form1.uploadStreamWithProgress_ProgressChanged.
    /// </summary>
    public class StreamWithProgress
    {
        public class ProgressChangedEventArgs : EventArgs
        {
            public long BytesRead { get; set; }
            public long Length { get; set; }
        }
    }
}
