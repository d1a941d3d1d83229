/*
 * Implements file picking and saving on macOS with AppKit open and save panels. Each operation has
 * a synchronous version that shows the panel on the calling thread, and an Async version that
 * posts the same work to the main thread and blocks on the shared ResetEvent until the panel
 * closes. All of them return a code: 0 when a file was chosen, 1 when the panel was cancelled, 255
 * when an exception was caught, and -1 for any other panel response. Picking hands the chosen file
 * to FileData for reading, SaveFile writes the bytes directly, and SelectSaveFile only returns a
 * FileData that creates the file when a write stream is requested.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using AppKit;
using CoreGraphics;
using XF_FWUpdaterSOLNEREX.Interfaces;

using Environment = System.Environment;

[assembly: Xamarin.Forms.Dependency(typeof(XF_FWUpdaterSOLNEREX.MacOS.Interfaces.FileManager))]
namespace XF_FWUpdaterSOLNEREX.MacOS.Interfaces
{
    public class FileManager : IFileManager
    {
        /// <summary>
        /// Shared by all Async methods: the main-thread callback sets it when the panel closes, and
        /// the waiting caller resets it for the next call.
        /// </summary>
        public ManualResetEvent

        ResetEvent = new ManualResetEvent(false);

        /// <summary>
        /// Despite its Task signature it contains no await, so it runs synchronously and blocks its
        /// caller until the main-thread callback sets ResetEvent. The callback writes ret and
        /// file_data, and they are read only after the wait.
        /// </summary>
        public async Task<(int res, FileData file_data)> PickFileAsync(string title, string[] allowed_types = null)
        {
            int ret = -1;
            FileData file_data = null;
            try
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(
                () =>
                {
                    try
                    {
                    var opnpnl = new NSOpenPanel();
                    opnpnl.Title = title;
                    opnpnl.CanChooseFiles = true;
                    opnpnl.AllowsMultipleSelection = false;
                    opnpnl.CanChooseDirectories = false;
                    if (allowed_types != null)
                    {
                        var temptypes = new System.Collections.Generic.List<string>();
                        foreach (var type in allowed_types)
                        {
                            // Panels take extensions without dots, so ".bin" becomes "bin".
                            temptypes.Add(type.Replace(".", ""));
                        }
                        opnpnl.AllowedFileTypes = temptypes.ToArray();
                    }
                    // RunModal returns 1 for OK and 0 for Cancel; any other value leaves ret at
                    // -1.
                    var res = (int)opnpnl.RunModal();
                    if (res == 1)
                    {
                        // Multiple selection is off, so the first URL is the chosen file.
                        var url = opnpnl.Urls[0];
                        if (url != null)
                        {
                            var path = url.Path;
                            var filename = Path.GetFileName(path);
                            file_data = new FileData(path, filename, null);
                            // Passes a factory that opens the chosen path for reading, not an
                            // already open stream.
                            file_data.ReadContent(() => File.OpenRead(path));
                            ret = 0;
                        }
                    }
                    else if (res == 0)
                    {
                        ret = 1;
                    }
                    }
                    catch (System.Exception e)
                    {
                        System.Console.WriteLine(e.Message);
                        ret = 255;
                    }
                    finally
                    {
                        // Set in finally so the waiting caller is released even when the panel
                        // code throws.
                        ResetEvent.Set();
                    }
                });
                ResetEvent.WaitOne();
                // Reset right after the wait so the next Async call blocks again instead of
                // passing straight through.
                ResetEvent.Reset();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                ret = 255;
            }
            return (ret, file_data);
        }

        /// <summary>
        /// Same flow as PickFileAsync, but the panel runs on the calling thread with no event wait.
        /// </summary>
        public (int res, FileData file_data) PickFile(string title, string[] allowed_types = null)
        {
            int ret = -1;
            FileData file_data = null;
            try
            {
                var opnpnl = new NSOpenPanel();
                opnpnl.Title = title;
                opnpnl.CanChooseFiles = true;
                opnpnl.AllowsMultipleSelection = false;
                opnpnl.CanChooseDirectories = false;
                if (allowed_types != null)
                {
                    var temptypes = new System.Collections.Generic.List<string>();
                    foreach (var type in allowed_types)
                    {
                        temptypes.Add(type.Replace(".", ""));
                    }
                    opnpnl.AllowedFileTypes = temptypes.ToArray();
                }
                var res = (int)opnpnl.RunModal();
                if (res == 1)
                {
                    var url = opnpnl.Urls[0];
                    if (url != null)
                    {
                        var path = url.Path;
                        var filename = Path.GetFileName(path);
                        file_data = new FileData(path, filename, null);
                        file_data.ReadContent(() => File.OpenRead(path));
                        ret = 0;
                    }
                }
                else if (res == 0)
                {
                    ret = 1;
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                ret = 255;
            }
            return (ret, file_data);
        }

        /// <summary>
        /// Shows a save panel that starts in the Personal folder with the suggested name, then
        /// writes file_content to the chosen path on the main thread. The caller blocks on
        /// ResetEvent the same way as in PickFileAsync.
        /// </summary>
        public async Task<int> SaveFileAsync(byte[] file_content, string suggested_filename = null, string[] allowed_types = null)
        {
            int ret = -1;
            try
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(
                () =>
                {
                    try
                    {
                    var picDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    var opnpnl = new NSSavePanel();
                    opnpnl.Title = "Save File";
                    opnpnl.CanCreateDirectories = true;
                    if (allowed_types != null)
                    {
                        var temptypes = new System.Collections.Generic.List<string>();
                        foreach (var type in allowed_types)
                        {
                            temptypes.Add(type.Replace(".", ""));
                        }
                        opnpnl.AllowedFileTypes = temptypes.ToArray();
                    }
                    var res = (int)opnpnl.RunModal(picDir, suggested_filename);
                    if (res == 1)
                    {
                        // WriteAllBytes replaces any existing file at the chosen path.
                        File.WriteAllBytes(opnpnl.Url.Path, file_content);
                        ret = 0;
                    }
                    else if (res == 0)
                    {
                        ret = 1;
                    }
                    }
                    catch (System.Exception e)
                    {
                        System.Console.WriteLine(e.Message);
                        ret = 255;
                    }
                    finally
                    {
                        ResetEvent.Set();
                    }
                });
                ResetEvent.WaitOne();
                ResetEvent.Reset();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                ret = 255;
            }
            return ret;
        }

        /// <summary>
        /// Synchronous counterpart of SaveFileAsync, running the panel on the calling thread.
        /// </summary>
        public int SaveFile(byte[] file_content, string suggested_filename = null, string[] allowed_types = null)
        {
            int ret = -1;
            try
            {
                var picDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var opnpnl = new NSSavePanel();
                opnpnl.Title = "Save File";
                opnpnl.CanCreateDirectories = true;
                if (allowed_types != null)
                {
                    var temptypes = new System.Collections.Generic.List<string>();
                    foreach (var type in allowed_types)
                    {
                        temptypes.Add(type.Replace(".", ""));
                    }
                    opnpnl.AllowedFileTypes = temptypes.ToArray();
                }
                var res = (int)opnpnl.RunModal(picDir, suggested_filename);
                if (res == 1)
                {
                    File.WriteAllBytes(opnpnl.Url.Path, file_content);
                    ret = 0;
                }
                else if (res == 0)
                {
                    ret = 1;
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                ret = 255;
            }
            return ret;
        }

        /// <summary>
        /// Only asks for a target path and writes nothing here; the returned FileData carries a
        /// write-stream factory for the caller to use later.
        /// </summary>
        public async Task<(int res, FileData file_data)> SelectSaveFileAsync(string suggested_filename = null, string[] allowed_types = null)
        {
            int ret = -1;
            FileData file_data = null;
            try
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(
                () =>
                {
                    var picDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    var opnpnl = new NSSavePanel();
                    opnpnl.Title = "Save File";
                    opnpnl.CanCreateDirectories = true;
                    if (allowed_types != null)
                    {
                        var temptypes = new System.Collections.Generic.List<string>();
                        foreach (var type in allowed_types)
                        {
                            temptypes.Add(type.Replace(".", ""));
                        }
                        opnpnl.AllowedFileTypes = temptypes.ToArray();
                    }
                    var res = (int)opnpnl.RunModal(picDir, suggested_filename);
                    if (res == 1)
                    {
                        var path = opnpnl.Url.Path;
                        var filename = opnpnl.Filename;
                        file_data = new FileData(path, filename, null);
                        // Create truncates an existing file, so no old tail is left after a
                        // shorter write.
                        file_data.WriteStreamGetter += () => File.Create(path);
                        ret = 0;
                    }
                    else if (res == 0)
                    {
                        ret = 1;
                    }
                    // Releases the caller blocked in WaitOne below once the panel result has been
                    // stored in ret and file_data.
                    ResetEvent.Set();
                });
                ResetEvent.WaitOne();
                ResetEvent.Reset();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                ret = 255;
            }
            return (ret, file_data);
        }

        /// <summary>
        /// Synchronous counterpart of SelectSaveFileAsync, running the panel on the calling thread.
        /// </summary>
        public (int res, FileData file_data) SelectSaveFile(string suggested_filename = null, string[] allowed_types = null)
        {
            int ret = -1;
            FileData file_data = null;
            try
            {
                var picDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var opnpnl = new NSSavePanel();
                opnpnl.Title = "Save File";
                opnpnl.CanCreateDirectories = true;
                if (allowed_types != null)
                {
                    var temptypes = new System.Collections.Generic.List<string>();
                    foreach (var type in allowed_types)
                    {
                        temptypes.Add(type.Replace(".", ""));
                    }
                    opnpnl.AllowedFileTypes = temptypes.ToArray();
                }
                var res = (int)opnpnl.RunModal(picDir, suggested_filename);
                if (res == 1)
                {
                    var path = opnpnl.Url.Path;
                    var filename = opnpnl.Filename;
                    file_data = new FileData(path, filename, null);
                    // Nothing is created on disk until the getter runs.
                    file_data.WriteStreamGetter += () => File.Create(path);
                    ret = 0;
                }
                else if (res == 0)
                {
                    ret = 1;
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                ret = 255;
            }
            return (ret, file_data);
        }
    }
}
