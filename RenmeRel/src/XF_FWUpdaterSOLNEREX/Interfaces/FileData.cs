/*
 * Holds one file's name, path and content as a disposable object. Reading copies a caller-supplied
 * stream into an in-memory byte array, and writing sends a byte array to a stream from a getter
 * the caller must assign first. Both report outcomes as integer codes instead of exceptions: 0 for
 * success, negative for missing input, and 255 for any exception during copying or writing.
 * Disposal runs the optional callback and makes the name, path, read and write members throw
 * ObjectDisposedException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace XF_FWUpdaterSOLNEREX.Interfaces
{
    public class FileData : IDisposable
    {
        private string _fileName;
        private string _filePath;
        private bool _isDisposed;
        /// <summary>
        /// Invoked at most once, with true from Dispose or false from the finalizer.
        /// </summary>
        private readonly Action<bool> _dispose;

        private Byte[] file_content;

        public FileData()
        {
        }

        public FileData(string filePath, string fileName, Action<bool> dispose = null)
        {
            _filePath = filePath;
            _fileName = fileName;
            _dispose = dispose;
            file_content = null;
        }

        public int ReadContent(Func<Stream> streamGetter)
        {
            if (_isDisposed) throw new ObjectDisposedException(null);

            if (streamGetter == null) return -1;
            // This method never closes the stream, so the caller keeps ownership of it.
            Stream fs = streamGetter();
            if (fs == null) return -2;

            using (MemoryStream ms = new MemoryStream())
            {
                try
                {
                    fs.CopyTo(ms);
                    // Replaces any earlier content; if CopyTo throws, the previous array stays.
                    file_content = ms.ToArray();
                    return 0;
                }
                catch (System.Exception)
                {
                    return 255;
                }            
            }     
        }

        public Func<Stream> WriteStreamGetter
        {
            get; set;
        }

        public int WriteContent(Byte[] content)
        {
            if (_isDisposed) throw new ObjectDisposedException(null);

            if (content == null) return -1;
            if (WriteStreamGetter == null) return -2;

            Stream fs = WriteStreamGetter();
            if (fs == null) return -3;

            try
            {
                fs.Write(content, 0, content.Length);
                // The stream is closed after each write, so every call needs a fresh stream from
                // the getter.
                fs.Close();
                return 0;
            }
            catch (System.Exception)
            {
                return 255;
            }           
        }

        /// <summary>
        /// Null until a read succeeds, and readable even after disposal.
        /// </summary>
        public Byte[] DataArray { get => file_content; }

        public string FileName
        {
            get
            {
                if (_isDisposed) throw new ObjectDisposedException(null);
                return _fileName;
            }
            set
            {
                if (_isDisposed) throw new ObjectDisposedException(null);
                _fileName = value;
            }
        }

        public string FilePath
        {
            get
            {
                if (_isDisposed) throw new ObjectDisposedException(null);
                return _filePath;
            }
            set
            {
                if (_isDisposed) throw new ObjectDisposedException(null);
                _filePath = value;
            }
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Keeps the callback from running twice when Dispose is followed by finalization.
            if (_isDisposed) return;
            _isDisposed = true;

            _dispose?.Invoke(disposing);
        }

        ~FileData()
        {
            Dispose(false);
        }
    }
}
