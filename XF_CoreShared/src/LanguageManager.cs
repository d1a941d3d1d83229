/*
 * Loads the user-interface strings for one language and serves them by numeric ID. Setup first
 * lists the available language files, either from the packed lang.dat container or from .xml files
 * in the language folder. It then takes the language ID stored in the general settings, falling
 * back to ID 1 when that language is not listed, and LoadXML fills three string lists from that
 * file's Labels, Messages and MsgHelp sections. The lists are then bubble-sorted by ID so GetMsg,
 * GetLabel and GetHelp can binary-search them, returning an empty string for a missing ID.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using System.Collections.Generic;

namespace XF_CoreShared
{
    public sealed class LanguageManager
    {
        private static readonly object padlock = new object();
        static LanguageManager instance = null;
        public static LanguageManager Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new LanguageManager();
                    }
                    return instance;
                }
            }
        }

        #region struct

        /// <summary>
        /// One string with its numeric ID; ID starts at -1 until a loader sets it.
        /// </summary>
        private class STRING_INFO
        {
            public string caption;
            public int ID;
            public STRING_INFO()
            {
                caption = String.Empty;
                ID = -1;
            }
            public void CopyFrom( STRING_INFO src)
            {
                caption = src.caption;
                ID = src.ID;
            }
        }
        /// <summary>
        /// Describes one available language file: its path or container entry name, display name,
        /// ID and version.
        /// </summary>
        public class XML_INFO
        {
            public string path;
            public string caption;
            public int ID;
            public VersType ver;
            public XML_INFO()
            {
                path = string.Empty;
                caption = string.Empty;
                ID = 0;
                ver = new VersType();
            }
        }

        #endregion
        List<STRING_INFO> AllMessage;
        List<STRING_INFO> AllLabel;
        List<STRING_INFO> AllMsgHelp;

        List<XML_INFO> XMLList;
        /// <summary>
        /// Number of entries found by the last enumeration, exposed as Count and bounding the loop
        /// in LoadXML.
        /// </summary>
        int nLang;

        public LanguageManager()
        {
            AllMessage = new List<STRING_INFO>();
            AllLabel = new List<STRING_INFO>();
            AllMsgHelp = new List<STRING_INFO>();
            XMLList = new List<XML_INFO>();
            nLang = 0;
        }
        /// <summary>
        /// Setup holds padlock for its whole run, the same lock Instance takes, so another thread
        /// asking for Instance waits until loading finishes; the calling thread can still reach
        /// Instance because Monitor locks are reentrant. Lookups before Setup find empty lists.
        /// </summary>
        public void Setup(string resource_path)
        {
            Monitor.Enter(padlock);
            int IDSel = -1;
            var rErr = ReadXMLError.GENERIC;
            bool bCrypto = false;
            EnumerateXMLLanguage(resource_path, ref bCrypto);
            nLang = XMLList.Count;

            if (nLang > 0)
            {
                IDSel = GeneralSWSettingsManager.Instance.Lang;
                bool bFound = false;
                bool bDefaultFound = false;

                for (int i = 0; i < nLang; i++)
                {
                    // Entries whose version revision is 65 or less are ignored when matching both
                    // the saved ID and the fallback ID 1.
                    if (XMLList[i].ver.Revision <= 65) continue;
                    if (XMLList[i].ID == IDSel)
                    {
                        bFound = true;
                        break;
                    }
 
                    // This runs only for entries before a match, but it is read only when no match
                    // was found, by which point every entry has been seen.
                    if (XMLList[i].ID == 1) bDefaultFound = true;

                }

                // If neither the saved ID nor 1 is eligible, IDSel keeps the saved value, and
                // LoadXML still searches for it without the revision filter.
                if(!bFound)  
                {
                    if(bDefaultFound)
                    {
                        // When the saved language is missing but ID 1 exists, the selection and
                        // the stored setting are reset to 1.
                        IDSel = 1;
                        GeneralSWSettingsManager.Instance.Lang = IDSel;
                    }
                   
                }
                    

                // A negative saved ID with no eligible fallback goes to LoadDefault.
                if (IDSel >= 0)
                {
                    rErr = LoadXML(resource_path, IDSel, bCrypto);
                }
                else
                {
                    rErr = LoadDefault();
                }

            }
            else
            {
                rErr = LoadDefault();
            }

            // Sorting all three lists after loading is what keeps Binary_Search correct; unsorted
            // lists could make lookups miss IDs that are present.
            VectorSort(AllMessage);
            VectorSort(AllLabel);
            VectorSort(AllMsgHelp);
            Monitor.Exit(padlock);
        }
        public int Count { get { return nLang; } }
        #region private API
        /// <summary>
        /// Ascending bubble sort on ID that swaps entry contents through CopyFrom and stops after a
        /// pass with no swaps. Example with IDs 3, 1, 2: the first pass gives 1, 3, 2, the second
        /// 1, 2, 3, and the third makes no swap. Equal IDs keep their file order because only
        /// strictly larger IDs move.
        /// </summary>
        private void VectorSort(List<STRING_INFO> vect)
        {
            bool bChanged = false;
            STRING_INFO sTmp = new STRING_INFO();
            int nItems = vect.Count;
            for (int j = 0; j < nItems; j++)
            {
                bChanged = false;
                for (int i = nItems - 1; i > j; i--)
                {
                    if (vect[i - 1].ID > vect[i].ID)
                    {
                        sTmp.CopyFrom(vect[i]);
                        vect[i].CopyFrom(vect[i - 1]);
                        vect[i - 1].CopyFrom(sTmp);
                        bChanged = true;
                    }
                }
                if (!bChanged) break;
            }
        }
        /// <summary>
        /// Returns the k-th enumerated language; k must lie between 0 and Count - 1 or List
        /// indexing throws.
        /// </summary>
        public XML_INFO GetLanguageInfo(int k )
        {
            return XMLList[k];
        }
        #endregion

        #region public API
        /// <summary>
        /// Returns the caption for ID, or an empty string when no entry has that ID.
        /// </summary>
        public string GetMsg(MsgID ID)
        {
            int indx = Binary_Search(AllMessage, (int)ID);
            if (indx >= 0) return AllMessage[indx].caption;
            return String.Empty;
        }
        public string GetMsg(int ID)
        {
            return GetMsg((MsgID)ID);
        }
        public string GetHelp(MsgHelpID ID)
        {
            int indx = Binary_Search(AllMsgHelp, (int)ID);
            if (indx >= 0) return AllMsgHelp[indx].caption;
            return String.Empty;
        }
        public string GetLabel(LabelID ID)
        {
            int indx = Binary_Search(AllLabel, (int)ID);
            if (indx >= 0) return AllLabel[indx].caption;
            return String.Empty;
        }
        #endregion

        /// <summary>
        /// Binary search over a list sorted ascending by ID, returning the index or -1; an empty
        /// list gives r = -1 and returns -1 at once. Example with IDs 2, 5, 9, searching 9: m = 1
        /// holds 5, so l becomes 2, and m = 2 matches. With duplicate IDs any one of them may be
        /// returned.
        /// </summary>
        int Binary_Search(List<STRING_INFO> vect, int ID)
        {
            int l = 0;
            int r = vect.Count - 1;
            int m = 0;

            while (l <= r)
            {
                m = (l + r) / 2;

                if (ID < vect[m].ID) r = m - 1;
                else if (ID > vect[m].ID) l = m + 1;
                else return m;
            }
            return -1;
        }

        /// <summary>
        /// Rebuilds XMLList from scratch. bCrypto is set to whether lang.dat exists in path and
        /// later tells LoadXML where to read the chosen file from. The returned code is the last
        /// value set while walking entries, and Setup discards it.
        /// </summary>
        ReadXMLError EnumerateXMLLanguage(string path, ref bool bCrypto)
        {
            var rErr = ReadXMLError.GENERIC;
            string filecontainer = Path.Combine(path, "lang.dat");
            bCrypto = File.Exists(filecontainer);
            XMLList.Clear();

            if (bCrypto)
            {
                byte[] data = null;
                int lenfileOut = ContainerFileUtility.ReadAllFile(filecontainer, ref data);
                if (data != null && lenfileOut > 0 )
                {

                    int lpPos = 4;

                    // The first four bytes, the entry count, are left as stored; both transforms
                    // run over the rest of the buffer only.
                    Utility.ForwardBytes(ref data, lpPos, (int) (lenfileOut-4));
                    Utility.ForwardBits(ref data, lpPos, (int)(lenfileOut - 4));

                    lpPos = 0;

                    int updated_numfile = BitConverter.ToInt32(data, lpPos); lpPos += 4;
                    for (int i = 0; i < updated_numfile; i++)
                    {
                        int lpPosOut = lpPos;
                        XML_INFO pInfo = new XML_INFO();
                        // The name is decoded from 260 bytes, but the field spans 522 bytes before
                        // the 8-byte length, and the XML text starts two bytes after that, 532
                        // bytes into the entry.
                        pInfo.path = Encoding.Unicode.GetString(data, lpPos, 260).Trim('\0');
                        lpPos += 260 * 2 + 2;
                        UInt64 len = BitConverter.ToUInt64(data, lpPos);
                        lpPos += 8;
                        lpPos += 2;

                        // Only the entry's len bytes are decoded, limited to the end of the buffer.
                        // Any trailing NULs are removed by Trim.
                        var datasub = new byte[(int)Math.Min(len, (UInt64)(data.Length - lpPos))];  
                        Array.Copy(data, lpPos,  datasub, 0,  datasub.Length);
                        XmlDocument doc = new XmlDocument();
                        // A null XmlResolver stops the parser from fetching external resources
                        // referenced by the text.
                        doc.XmlResolver = null;
                        StringReader sr = new StringReader(Encoding.Unicode.GetString(datasub).Trim('\0')); 
                         if (sr == null) rErr = ReadXMLError.EMPTYFILE;
                        else
                        {
                            bool bLoaded = true;
                            try
                            {
                                doc.Load(sr);
                            }
                            catch (Exception errOut)
                            {
                                LogManager pLog = LogManager.Instance;
                                if (pLog != null) pLog.OutDebugString(errOut.Message, false);
                                bLoaded = false;
                            }

                            if (bLoaded)
                            {
                                // The absolute path /Language requires the root element itself to
                                // be named Language; any other root adds no entry.
                                XmlNode root = doc.DocumentElement.SelectSingleNode("/Language");
                                if (root != null)
                                {
                                    pInfo.ID = XMLUtility.GetXMLInt(root, "ID", -1);
                                    XMLUtility.GetXMLStr(root, "Name", ref pInfo.caption);
                                    pInfo.ver = XMLUtility.GetXMLVersion(root, "Version");
                                    rErr = ReadXMLError.SUCCESS;
                                    XMLList.Add(pInfo);

                                }
                            }
                        }

                        // The next entry starts one padded chunk after this entry's start: a
                        // length of 1000 gives 1530, remainder 10, and a 1536-byte step. Entries
                        // whose XML failed to parse are still stepped over.
                        int chunk_sz = (520 + 10) + (int)len;
                        int rem = chunk_sz % 16;
                        chunk_sz += 16 - rem;
                        lpPos = lpPosOut + chunk_sz;
                    }
                }
            }
            else
            {
                // The language folder name is appended to path by plain concatenation, and only
                // files whose extension is exactly ".xml", compared case-sensitively, are
                // considered.
                string updated_path = path + Manufacturer.Instance.GetFolderName_Language();
                if (Directory.Exists(updated_path))
                {
                    foreach (var fname in Directory.GetFiles(updated_path))
                    {
                        if (Path.GetExtension(fname) != ".xml") continue;
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        try
                        {
                            doc.Load(fname);
                        }
                        catch (Exception err)
                        {
                            // A file that fails to parse is logged and skipped rather than ending
                            // the scan.
                            LogManager pLog = LogManager.Instance;
                            if (pLog != null) pLog.OutDebugString(err.Message, false);
                            continue;
                        }
                        XmlNode root = doc.DocumentElement.SelectSingleNode("/Language");
                        // A root not named Language sets EMPTYFILE, but enumeration continues with
                        // the next file.
                        if (root == null) rErr = ReadXMLError.EMPTYFILE;
                        else
                        {
                            XML_INFO pInfo = new XML_INFO();
                            pInfo.path = fname;
                            pInfo.ID = XMLUtility.GetXMLInt(root, "ID", -1);
                            XMLUtility.GetXMLStr(root, "Name", ref pInfo.caption);
                            pInfo.ver = XMLUtility.GetXMLVersion(root, "Version");
                            rErr = ReadXMLError.SUCCESS;
                            XMLList.Add(pInfo);
                        }
                    }
                }
            }

            return rErr;
        }
        /// <summary>
        /// Loads only the first XMLList entry whose ID matches and then stops, so duplicate IDs
        /// never load a second file. The three string lists are cleared only after the file parses
        /// and has a Language root, so a failed load leaves previously loaded strings in place.
        /// </summary>
        ReadXMLError LoadXML(string resources_path, int ID, bool bCrypto)
        {
            var rErr = ReadXMLError.GENERIC;
            for(int i = 0; i < nLang; i++)
            {
                if (XMLList[i].ID == ID)
                {
                    byte[] data = null;
                    long lenOut = 0;

                    // In the container the data is located by file name alone, so the directory
                    // part of the stored path plays no role.
                    if (bCrypto)
                    {
                        lenOut = ContainerFileUtility.ExtractData(Path.Combine(resources_path, "lang.dat"),
                          Path.GetFileName(XMLList[i].path), ref data, false);
                    }
                    else
                    {
                        
                    FileStream inFile = new FileStream( XMLList[i].path, FileMode.Open, FileAccess.Read);
                        if (inFile != null  && inFile.Length > 0)
                        {
                            lenOut = inFile.Length ;
                            BinaryReader reader = new BinaryReader(inFile);
                            if (reader != null)
                            {
                                data = new byte[lenOut];
                                data = reader.ReadBytes((int)(lenOut));
                                reader.Close();
                            }
                            else rErr = ReadXMLError.EMPTYFILE;

                            inFile.Close();
                        }
                        else rErr = ReadXMLError.EMPTYFILE;
                    }
                    // An empty or unreadable file ends the search without touching the string
                    // lists.
                    if (lenOut <= 0 || data == null) break;
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    // The first two bytes are skipped and the rest is decoded as UTF-16, so the
                    // file text must be UTF-16 and its first two bytes must not belong to the XML.
                    StringReader sr = new StringReader(Encoding.Unicode.GetString(data, 2, data.Length - 2).Trim('\0'));
                    if (sr == null) { rErr = ReadXMLError.EMPTYFILE; break; }
                    try
                    {
                        doc.Load(sr);
                    }
                    catch (Exception err)
                    {
                        LogManager pLog = LogManager.Instance;
                        if (pLog != null) pLog.OutDebugString(err.Message, false);
                        break;
                    }
                    XmlNode root = doc.DocumentElement.SelectSingleNode("/Language");
                    if (root == null) break;
                    AllLabel.Clear();
                    AllMessage.Clear();
                    AllMsgHelp.Clear();


                    // Element names are matched case-sensitively; unknown sections and child
                    // elements are ignored, and each recognised child becomes one entry,
                    // duplicates included.
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == "Labels")
                        {
                            foreach (XmlNode itemNode in node.ChildNodes)
                            {
                                if (itemNode.Name == "Label")
                                {
                                    STRING_INFO new_item = new STRING_INFO();
                                    new_item.ID = XMLUtility.GetXMLInt(itemNode, "ID", -1);
                                    XMLUtility.GetXMLStr(itemNode, "text", ref new_item.caption);
                                    AllLabel.Add(new_item);
                                }
                            }
                        }
                        else if (node.Name == "Messages")
                        {
                            foreach (XmlNode itemNode in node.ChildNodes)
                            {
                                if (itemNode.Name == "Message")
                                {
                                    STRING_INFO new_item = new STRING_INFO();
                                    new_item.ID = XMLUtility.GetXMLInt(itemNode, "ID", -1);
                                    XMLUtility.GetXMLStr(itemNode, "text", ref new_item.caption);
                                    AllMessage.Add(new_item);
                                }
                            }
                        }
                        else if (node.Name == "MsgHelp" )
                        {
                            foreach (XmlNode itemNode in node.ChildNodes)
                            {
                                if (itemNode.Name == "Help")
                                {
                                    STRING_INFO new_item = new STRING_INFO();
                                    new_item.ID = XMLUtility.GetXMLInt(itemNode, "ID", -1);
                                    XMLUtility.GetXMLStr(itemNode, "text", ref new_item.caption);
                                    AllMsgHelp.Add(new_item);
                                }
                            }
                        }

                    }
                    break;

                }
            }
            return rErr;
        }
        /// <summary>
        /// Returns GENERIC without adding any strings, so lookups answer with empty strings.
        /// </summary>
        ReadXMLError LoadDefault()
        {
            var rErr = ReadXMLError.GENERIC;


            return rErr;
        }
    }
}
