/*
 * Event argument types for a file picker: one carries the Exception behind a cancellation, the
 * other the chosen file's name and path.
 */
using System;

namespace XF_FWUpdaterSOLNEREX.Interfaces
{
    public class FilePickerCancelledEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
    }

    public class FilePickerEventArgs : EventArgs
    {
        public FilePickerEventArgs ()
        : base()
        {

        }

        public FilePickerEventArgs (string fileName)
        : this()
        {
            FileName = fileName;
        }

        /// <summary>
        /// Chains through the name-only constructor, so both properties get set; the shorter
        /// constructors leave FilePath, or both, null.
        /// </summary>
        public FilePickerEventArgs (string fileName, string filePath)
        : this(fileName)
        {
            FilePath = filePath;

        }

        public string FileName { get; set; }
        public string FilePath { get; set; }
    }
}
