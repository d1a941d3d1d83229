using System.Threading.Tasks;

namespace XF_FWUpdaterSOLNEREX.Interfaces
{
    /// <summary>
    /// Implemented per platform. Each operation reports an int result code, and pick and select
    /// also return the file data. Every async method has a blocking twin.
    /// </summary>
    public interface IFileManager
    {
        // Picks a file and returns it
        Task<(int res, FileData file_data)> PickFileAsync(string title, string[] allowed_types = null);

        // Thread blocking version of the PickFileAsync method
        (int res, FileData file_data) PickFile(string title, string[] allowed_types = null);

        // Saves a file (byte array) to a disk
        Task<int> SaveFileAsync(byte[] file_content, string suggested_filename = null, string[] allowed_types = null);

        // Thread blocking version of the SaveFileAsync method
        int SaveFile(byte[] file_content, string suggested_filename = null, string[] allowed_types = null);

        // let the user to select the path and filename to which to save data
        Task<(int res, FileData file_data)> SelectSaveFileAsync(string suggested_filename = null, string[] allowed_types = null);

        // Thread blocking version of the SelectSaveFileAsync method
        (int res, FileData file_data) SelectSaveFile(string suggested_filename = null, string[] allowed_types = null);
    }
}
