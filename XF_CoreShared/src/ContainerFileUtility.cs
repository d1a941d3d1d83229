/*
 * Packs whole files into one container file and pulls a named entry back out. The layout is a
 * 4-byte entry count at offset 0, then for each entry a 522-byte name field, an 8-byte data size,
 * the file bytes and padding, so each entry spans a multiple of 16 bytes. WriteContainer sizes the
 * buffer in a first pass, fills each entry and runs Utility.ForwardBits then ForwardBytes over it,
 * and writes the count last. ExtractData loads the file through ReadAllFile, runs ForwardBytes
 * then ForwardBits over everything past the count, and walks the entries until a name matches.
 */
using System;
using System.IO;
using System.Text;

namespace XF_CoreShared
{
    /// <summary>
    /// Holds only static methods and no fields, so calls share no state.
    /// </summary>
    public class ContainerFileUtility
    {
        /// <summary>
        /// static method to read file into bytearr
        /// </summary>
        /// <param name="file_path">input file</param>
        /// <param name="file_data">output bytearr</param>
        /// <returns>file data size</returns>
        public static int ReadAllFile(string file_path, ref byte[] file_data)
        {
            // Stays 0 for a null path, so the caller gets 0 and file_data unchanged.
            int size = 0;

            if (file_path != null)
            {
                // The FileStream constructor throws if the file is missing or can't be opened,
                // rather than returning 0.
                FileStream fp = new FileStream(file_path, FileMode.Open, FileAccess.Read);

                if (fp != null)
                {
                    size = (int)fp.Length;

                    // An empty file returns 0 and leaves file_data as it was passed in.
                    if (size > 0)
                    {
                        file_data = new byte[size];

                        BinaryReader reader = new BinaryReader(fp);
                        if (reader != null)
                        {
                            // ReadBytes returns a new array, which replaces the one allocated just
                            // above.
                            file_data = reader.ReadBytes(size);
                            reader.Close();
                        }
                    }
                    fp.Close();
                }
            }
            return size;
        }

        /// <summary>
        /// method to extract a chunk of data from a container file
        /// </summary>
        /// <param name="data_path">container path</param>
        /// <param name="chunk_name">xml chunk path</param>
        /// <param name="xml_data">xml data container</param>
        /// <param name="replace_backslash">is backslash</param>
        /// <returns>size of the extracted data, -1 on error</returns>
        public static int ExtractData(string data_path, string chunk_name, ref byte[] xml_data, bool replace_backslash)
        {
            int size0 = 0;
            byte[] data0 = null;
            // data0 stays null if the path is null or the file is empty, which the next check
            // turns into a return of 0.
            int size = ReadAllFile(data_path, ref data0);

            // A file under 4 bytes has no entry count, so the method returns 0, the same result as
            // "no entry matched".
            if ((data0 != null) && (size >= 4) && (size <= data0.Length))
            {
                int offset = 4;
                // Both transforms run over every byte after the 4-byte count, in the reverse order
                // of WriteContainer's per-entry ForwardBits then ForwardBytes; the count itself is
                // read untransformed.
                Utility.ForwardBytes(ref data0, offset, size - offset);
                Utility.ForwardBits(ref data0, offset, size - offset);

                int lst_size1 = BitConverter.ToInt32(data0, 0);

                int cur_offset = 4;
                for (int i = 0; i < (int)lst_size1; i++)
                {
                    // The entry start is kept because the padded length is measured from it.
                    int old_curoffset = cur_offset;

                    // The 522-byte name and the 8-byte size must fit before the end of the file,
                    // otherwise the result is -1.
                    if ((cur_offset < 0) || (cur_offset > size - 530))
                    {
                        size0 = -1;
                        break;
                    }

                    // The name field is read as UTF-16, and its NUL padding is trimmed below.
                    string name_file = Encoding.Unicode.GetString(data0, cur_offset, 522);

                    // Turns backslashes into '/', so the Path calls below strip a directory part
                    // written with either separator.
                    if (replace_backslash)
                        name_file = name_file.Replace("\\", "/");

                    name_file = name_file.Trim('\0');

                    cur_offset = cur_offset + 522;

                    ulong size_file = BitConverter.ToUInt64(data0, cur_offset);
                    cur_offset = cur_offset + 8;

                    // The stated data size must fit in the rest of the file, otherwise the result
                    // is -1.
                    if (size_file > (ulong)(size - cur_offset))
                    {
                        size0 = -1;
                        break;
                    }

                    // Only the file name and extension are compared, so a stored "cfg/board.xml"
                    // gives "board" and ".xml" and matches chunk_name "board.xml".
                    string name = Path.GetFileNameWithoutExtension(name_file);
                    string ext = Path.GetExtension(name_file);

                    string relative_chunk_path = string.Empty;

                    // A stored name with no file-name part, such as ".xml", gives an empty path
                    // that never matches.
                    if (name.Length > 0)
                    {
                        if (ext.Length > 0)
                            relative_chunk_path = name + ext;
                        else
                            relative_chunk_path = name;
                    }

                    // String.Compare here is case-sensitive and culture-aware. A match copies the
                    // entry's data out, stops the walk and returns its size.
                    if ((relative_chunk_path.Length > 0) && (String.Compare(chunk_name, relative_chunk_path) == 0))
                    {
                        size0 = (int)size_file;
                        xml_data = new byte[size0];
                        Array.Copy(data0, cur_offset, xml_data, 0, size0);

                        break;
                    }

                    // Entries are padded to a multiple of 16 counted from their start. For
                    // example, 100 data bytes give 630, and 630 % 16 = 6, so the entry takes 640.
                    // A length already divisible by 16 still gains 16. WriteContainer uses the
                    // same rule.
                    int raw_cur_data = 530 + (int)size_file;
                    int res_div = raw_cur_data % 16;
                    raw_cur_data = raw_cur_data + (16 - res_div);
                    cur_offset = old_curoffset + raw_cur_data;
                    // Returns -1 if a single padded entry is longer than the whole file.
                    if ((int)raw_cur_data > size)
                    {
                        size0 = -1;
                        break;
                    }
                }
            }

            // 0 here means the walk used up lst_size1 entries without a match.
            return size0;
        }//ExtractData

        /// <summary>
        /// get the file size
        /// </summary>
        /// <param name="filename">input file path</param>
        /// <returns>size of file</returns>
        static int getfilesize(string filename)
        {
            // The length is narrowed to int. WriteContainer calls this both for its sizing pass
            // and for each entry it writes.
            FileInfo fileInfo0 = new FileInfo(filename);
            return (int)fileInfo0.Length;
        }

        /// <summary>
        /// method to write container
        /// </summary>
        /// <param name="counter">number of files to write in container</param>
        /// <param name="_file_list">array of file names</param>
        /// <param name="out_file">output container file name</param>
        /// <returns>always 0</returns>
        public static int WriteContainer(int counter, string _file_list, string out_file)
        {
            // The first pass adds up 4 bytes for the count plus the padded size of each file that
            // exists.
            UInt64 containter_size = 4;

            // Names are separated by '$'. Only the first counter of them are used, and files that
            // don't exist are skipped in both passes.
            string[] file_list = _file_list.Split('$');

            for (int j = 0; j < counter; j++)
            {
                if (File.Exists(file_list[j]))
                {
                    // Uses the same padding rule as ExtractData: 530 header bytes plus the data,
                    // rounded up by 1 to 16 bytes.
                    int raw_cur_data = 530 + getfilesize(file_list[j]);
                    int res_div = raw_cur_data % 16;
                    raw_cur_data = raw_cur_data + (16 - res_div);
                    containter_size = containter_size + (UInt64)raw_cur_data;
                }
            }

            if (containter_size > 0)
            {
                // The array starts zero-filled, so the unused part of the name field and the
                // padding hold 0 before the transforms.
                byte[] container_byte = new byte[containter_size];

                // The entry count at offset 0 is written once all entries are in.
                int index = 4;
                int nfiles = 0;

                for (int j = 0; j < counter; j++)
                {
                    if (File.Exists(file_list[j]))
                    {
                        // nfiles counts only the entries actually written, so it can be lower than
                        // counter.
                        nfiles++;
                        int old_index = index;

                        UInt64 _file_size = (UInt64)getfilesize(file_list[j]);

                        int raw_cur_data = 530 + getfilesize(file_list[j]);
                        int res_div = raw_cur_data % 16;
                        raw_cur_data = raw_cur_data + (16 - res_div);

                        // The name fills 2 bytes per character at the start of the 522-byte field,
                        // and each char from String2TCHAR is stored as one byte.
                        char[] name_file_bytes = new char[2 * file_list[j].Length];

                        Utility.String2TCHAR(file_list[j], file_list[j].Length, ref name_file_bytes);
                        for (int l = 0; l < 2 * file_list[j].Length; l++)
                            container_byte[index + l] = (byte)name_file_bytes[l];

                        index = index + 522;//BUFFER_SIZE

                        // The data size is stored as 8 bytes in the machine's byte order, which
                        // ExtractData reads back with ToUInt64.
                        Array.Copy(BitConverter.GetBytes(_file_size), 0, container_byte, index, 8);
                        index = index + 8;

                        FileStream fp = new FileStream(file_list[j], FileMode.Open, FileAccess.Read);
                        if (fp != null)
                        {
                            BinaryReader reader = new BinaryReader(fp);

                            // The file bytes go straight into the buffer right after the size
                            // field.
                            reader.Read(container_byte, index, (int)_file_size);

                            reader.Close();
                            fp.Close();
                        }

                        // The next entry starts one padded length after this entry's start.
                        index = old_index + raw_cur_data;

                        // Transforms the whole padded entry in place, header included, before the
                        // next entry is filled.
                        Utility.ForwardBits(ref container_byte, old_index, raw_cur_data);
                        Utility.ForwardBytes(ref container_byte, old_index, raw_cur_data);
                    }
                }

                // The count goes in last and is not transformed, because only files that existed
                // were counted.
                Array.Copy(BitConverter.GetBytes(nfiles), 0, container_byte, 0, 4);
                // FileMode.Create overwrites an existing output file.
                FileStream fp1 = new FileStream(out_file, FileMode.Create, FileAccess.Write);
                if (fp1 != null)
                {
                    BinaryWriter writer = new BinaryWriter(fp1);

                    writer.Write(container_byte, 0, (int)containter_size);
                    writer.Close();
                    fp1.Close();
                }
            }

            return 0;
        }
    }//class
}//namespace
