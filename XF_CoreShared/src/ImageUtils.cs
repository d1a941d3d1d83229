/*
 * Loads images into an in-memory list and splits them into equal-width frames. ImageManager.Setup
 * fills the list either from a packed container file in the resources folder or, when that file is
 * absent, from every file in the image folder. Each source's bytes go to an ImageObj, which
 * decodes them with SkiaSharp, and only objects that decoded are kept. SearchImageObj finds an
 * entry by case-insensitive full path or file name. CroppedImage cuts its bitmap into side-by-side
 * strips through ImageUtils.CropBitmap, and GetImgState returns one strip by index.
 */
using System;
using System.IO;
using System.Text;
using SkiaSharp;

namespace XF_CoreShared
{
    /// <summary>
    /// Holds one decoded bitmap, the normalised path it came from and the frames cut from it; type
    /// stays Unknown unless decoding yielded a bitmap.
    /// </summary>
    public class ImageObj
    {
        public enum ImageObjType { Unknown = 0, Bitmap, Png, Jpeg, Stream, Emf }
       
        /// <summary>
        /// Last path segment of complete_path, used when matching by file name alone.
        /// </summary>
        public string file_name;
        /// <summary>
        /// Source path with backslashes turned into forward slashes and NUL characters trimmed from
        /// both ends.
        /// </summary>
        public string complete_path;
        public SKBitmap   image;
        /// <summary>
        /// Frames produced by CroppedImage(uint); empty until that method has run.
        /// </summary>
        public System.Collections.Generic.List<SKBitmap> cropped_image;
        public ImageObjType   type;

        public ImageObj(string filename, byte[] stream, int len)
        {
            image = null;
            cropped_image = new System.Collections.Generic.List<SKBitmap>();
            type = ImageObjType.Unknown;

            // Converting separators first lets Path.GetFileName, which accepts '/' on every
            // platform, find the last segment, and gives ItsMe a consistent form to compare.
            string tmp = filename.Replace("\\", "/");
            complete_path = tmp.Trim('\0');
            file_name = Path.GetFileName(complete_path);

            // Any exception in this block is swallowed, leaving image null and type Unknown, so
            // callers test type instead of catching.
            try
            {
                using (var inStream = new MemoryStream(stream))
                    image = SKBitmap.Decode(inStream);

                // type is set only if Decode did not throw and returned a bitmap. A null result
                // leaves type Unknown.
                if (image != null) type = ImageObjType.Stream;

            }
            catch { ; }
        }
        /// <summary>
        /// Matches case-insensitively against complete_path when bCompletePath is true, otherwise
        /// against file_name; objects that never decoded match nothing. For example
        /// "Icons/Play.PNG" matches a complete_path of "icons/play.png" but not "/icons/play.png",
        /// because the lengths differ.
        /// </summary>
        public bool ItsMe(string fname, bool bCompletePath)
        {
            if (fname == null) return false;
            if (type == ImageObjType.Unknown) return false;
            if (complete_path == null) return false;
            if (file_name == null) return false;

            if(bCompletePath)
            {
                int lenInput = fname.Length;
                int lenFile = complete_path.Length;
                if (lenInput == lenFile)
                {
                    if (String.Compare(fname, complete_path, true) != 0) return false;
                    return true;
                }
            }
            else
            {
                int lenInput = fname.Length;
                int lenFile = file_name.Length;
                if(lenInput == lenFile)
                {
                    if (String.Compare(fname, file_name, true) != 0) return false;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Splits image into nstate full-height strips of equal width, laid out from the left. It
        /// returns false with the list cleared when the bitmap has no size or its width is not a
        /// multiple of nstate. Example: width 300 and nstate 3 give strips at x 0–100, 100–200 and
        /// 200–300; width 301 fails because 301 % 3 is 1.
        /// </summary>
        public bool CroppedImage(uint nstate)
        {
            // This test runs before Clear, so a repeat call with the same count keeps the existing
            // frames and returns false.
            if (nstate == cropped_image.Count) return false;
            cropped_image.Clear();
            if (image.Width <= 0 || image.Height <= 0) return false;
            if (image.Width % nstate != 0) return false;

            if (nstate == 1)
            {
                // A single state stores the source bitmap object itself rather than a cropped
                // copy.
                cropped_image.Add(image);
            }
            else
            {
                int wSub = (int)(image.Width / nstate);
                for (int i = 0; i < nstate; i++)
                {
                    var cBmp = ImageUtils.CropBitmap(image, new SKRect(i * wSub, 0f, (i + 1) * wSub, image.Height));
                    // A strip that CropBitmap rejects is skipped, so the list can end up shorter
                    // than nstate while the method still returns true.
                    if (cBmp != null) cropped_image.Add(cBmp);
                }

            }
            return true;
        }
        /// <summary>
        /// Same split as CroppedImage(uint) but written into a caller-supplied list, which is
        /// cleared first; cropped_image is left untouched and there is no early return for an
        /// unchanged count.
        /// </summary>
        public bool CroppedImage(uint nstate, ref System.Collections.Generic.List<SKBitmap> ext_list)
        {
            ext_list.Clear();
            if (image.Width <= 0 || image.Height <= 0) return false;
            if (image.Width % nstate != 0) return false;

            if (nstate == 1)
            {
                ext_list.Add(image);
            }
            else
            {
                int wSub = (int)(image.Width / nstate);
                for (int i = 0; i < nstate; i++)
                {
                    var cBmp = ImageUtils.CropBitmap(image, new SKRect(i * wSub, 0f, (i + 1) * wSub, image.Height));
                    if (cBmp != null) ext_list.Add(cBmp);
                }

            }
            return true;
        }
        /// <summary>
        /// Returns the frame at index state, or null when state is not below the frame count, as
        /// happens before any crop.
        /// </summary>
        public SKBitmap GetImgState(uint state)
        {
            if (state < cropped_image.Count) return cropped_image[(int)state];
            return null;
        }

    }
    /// <summary>
    /// Process-wide list of ImageObj entries, reached through Instance, which creates the object
    /// lazily under padlock.
    /// </summary>
    public class ImageManager
    {
        private static readonly object padlock = new object();
        static ImageManager instance = null;
        public static ImageManager Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new ImageManager();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// True when Setup found the container file and loaded images from it instead of the image
        /// folder.
        /// </summary>
        bool bUseContainerData;
        System.Collections.Generic.List<ImageObj> image_list;
        public ImageManager()
        {
            image_list = new System.Collections.Generic.List<ImageObj>();
        }
        /// <summary>
        /// Picks the image source: the container file in resources_path when it exists, otherwise
        /// the image folder. Repeat calls add to image_list without clearing it.
        /// </summary>
        public void Setup(string resources_path)
        {
            string path = resources_path;
            string filename = Path.Combine(path, "RenmeRel.dat");
            bUseContainerData = File.Exists(filename);
            if (bUseContainerData)
            {
                LoadContainerDataImage(filename);
            }
            else
            {
                // The folder path is built by plain concatenation, not Path.Combine, so any
                // separator must already be part of resources_path or the folder name.
                string image_dir_path = path + Manufacturer.Instance.GetFolderName_Image();
               ReadFolderImage(image_dir_path);
            }
        }
        /// <summary>
        /// Reads each regular file directly inside path, skipping subdirectories and not recursing;
        /// each file is read whole and kept only if it decodes. Returns how many were kept.
        /// </summary>
        private int ReadFolderImage(string path)
        {
            int count = 0;
             foreach (var fName in Directory.EnumerateFileSystemEntries(path))
            {
                if (File.Exists(fName))
                {
                    FileStream inFile = new FileStream(fName, FileMode.Open, FileAccess.Read);
                    if (inFile != null)
                    {
                        BinaryReader reader = new BinaryReader(inFile);
                        if (reader != null)
                        {
                            long fileLen = inFile.Length;
                            byte[] cBuff = new byte[fileLen];
                            cBuff = reader.ReadBytes((int)fileLen);
                            ImageObj cItem = new ImageObj(fName, cBuff, (int)fileLen );
                            // An ImageObj left Unknown means decoding threw or gave no bitmap.
                            // Such entries are dropped so lookups never see them.
                            if (cItem.type != ImageObj.ImageObjType.Unknown)
                            {
                                image_list.Add(cItem);
                                count++;
                            }
                        }
                        reader.Close();
                    }
                    inFile.Close();
                }
            }
            return count;
        }

        /// <summary>
        /// Walks a container whose first four bytes hold the entry count. Each entry has a 530-byte
        /// header, made of a 520-byte name field, two bytes and an 8-byte data size at offset 522,
        /// followed by the data, with the whole entry padded to a multiple of 16. Entries carry no
        /// offsets, so each read must end exactly where the next entry begins.
        /// </summary>
        private int LoadContainerDataImage(string image_lib_file)
        {
            int count = 0;
            FileStream inFile = new FileStream(image_lib_file, FileMode.Open, FileAccess.Read);
            if (inFile == null) return count;

            BinaryReader reader = new BinaryReader(inFile);
             int nItems = 0;
            nItems = reader.ReadInt32();
            if (nItems > 0)
            {
                // The header read is rounded up like a full chunk: 530 % 16 is 2, so 14 is added
                // and 544 bytes are read to reach the size field. Rounding adds between 1 and 16
                // bytes; a size already a multiple of 16 still gains 16.
                int sz = 520 + 10;
                int rem = sz % 16;
                sz += 16 - rem;

                byte[] cBuff = new byte[sz];
                for (int i = 0; i < nItems; i++)
                {
                    long lpPos = inFile.Position;

                    cBuff = reader.ReadBytes(sz);
                    // The header goes through the same transform as whole chunks so the size field
                    // can be read before the full chunk length is known.
                    EncodeChunk(ref cBuff, sz);
                    UInt64 data_sz = BitConverter.ToUInt64(cBuff, 520 + 2);
                    // Example: a data size of 1000 gives 530 + 1000 = 1530, remainder 10, so 6
                    // bytes of padding make a 1536-byte chunk.
                    int chunk_sz = (520 + 10) + (int)data_sz;
                    rem = chunk_sz % 16;
                    chunk_sz += 16 - rem;

                    // Rewinding to the entry start lets the whole chunk, header included, be
                    // reread and transformed from its first byte; that read also leaves the stream
                    // at the next entry.
                    inFile.Seek(lpPos, SeekOrigin.Begin);

                    if (chunk_sz > 0)
                    {
                        byte[] data = new byte[chunk_sz];

                        data = reader.ReadBytes(chunk_sz);
                        EncodeChunk(ref data, chunk_sz);

                        if (CreateImageFromMemory(data, chunk_sz)) count++; 
                    }

                }
            }

            reader.Close();
            inFile.Close();
            return count;
        }
        /// <summary>
        /// Rebuilds a path from the chunk's name field, keeping only the file name placed under the
        /// image folder name. Names already present, compared by complete path, are skipped.
        /// Otherwise the data bytes from offset 530 go into a new ImageObj that is added only if it
        /// decodes.
        /// </summary>
        private bool CreateImageFromMemory(byte[] chunk_data, int chunk_size)
        {
            string namefile = string.Empty;
            string extension = string.Empty;
            var cm = Manufacturer.Instance;

            string file_path = Encoding.Unicode.GetString(chunk_data, 0, 520).Trim('\0').Replace("\\", "/");
            namefile = Path.GetFileNameWithoutExtension(file_path);
            extension = Path.GetExtension(file_path);
            string finalpath = string.Empty;
            if (namefile.Length > 0)
            {
                // A stored name "a\b\logo.png" becomes "a/b/logo.png", so namefile is "logo" and
                // extension ".png", and the result is the image folder name joined with
                // "logo.png".
                if (extension.Length > 0) finalpath = Path.Combine(cm.GetFolderName_Image(), namefile + extension);
                else finalpath = Path.Combine(cm.GetFolderName_Image(), namefile);
            }

            if (finalpath.Length > 0)
            {
                if (SearchImageObj(finalpath,true) != null) return false;

                UInt64 data_sz = BitConverter.ToUInt64(chunk_data, 520 + 2);
                if(data_sz > 0)
                {
                    byte[] data = new byte[data_sz];
                    Array.Copy(chunk_data, 520 +  2 + 8, data, 0, (int)data_sz);

                    ImageObj cItem = new ImageObj(finalpath, data, (int)data_sz);
                    if (cItem.type != ImageObj.ImageObjType.Unknown)
                    {
                        image_list.Add(cItem);
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Linear scan returning the first entry whose ItsMe matches; by default only file names
        /// are compared, so equal names in different folders resolve to whichever was loaded first.
        /// </summary>
        public ImageObj SearchImageObj(string filename, bool bCompletePath = false)
        {
            foreach(var item in image_list)
            {
                if (item.ItsMe(filename,bCompletePath)) return item;
            }
            return null;
        }
        /// <summary>
        /// Applies ForwardBytes and then ForwardBits in place over the first sz bytes;
        /// LanguageManager applies the same two steps in the same order to lang.dat.
        /// </summary>
        private void EncodeChunk(ref byte[] data, int sz)
        {
            Utility.ForwardBytes(ref data, 0, sz);
            Utility.ForwardBits(ref data, 0, sz);
        }
        private void DecodeChunk(ref byte[] data, int sz)
        {
            Utility.ForwardBits(ref data, 0, sz);
            Utility.ForwardBytes(ref data, 0, sz);
        }

 
    }

    public class ImageUtils
    {
        /// <summary>
        /// Returns a new bitmap the size of cropRect, with fractional sizes truncated, holding that
        /// region of bitmap drawn at the origin; null for a missing bitmap or an empty or inverted
        /// rectangle.
        /// </summary>
        public static SKBitmap CropBitmap(SKBitmap bitmap, SKRect cropRect)
        {
           if (bitmap == null) return null;
            if (cropRect.Width <= 0 || cropRect.Height <= 0) return null;

            SKBitmap cropped = new SKBitmap((int)cropRect.Width, (int)cropRect.Height, false);
            SKRect rect_cropped = new SKRect(0f, 0f, cropRect.Width, cropRect.Height);
            var rect_to_cropped = cropRect;
            using (var surface = new SKCanvas(cropped))
            {
                // Clearing first keeps any area the source does not cover transparent.
                surface.Clear();
                SKPaint cp = new SKPaint();
                cp.IsAntialias = true;
                surface.DrawBitmap(bitmap, rect_to_cropped, rect_cropped, cp);
            }
            return cropped;
        }
    }
}
