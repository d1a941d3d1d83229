/*
 * Builds, through Instance, one shared table of hardware fixes per board from an RMASettings.xml
 * document and answers lookups by board ID. The first access to Instance creates the object under
 * a lock, and the constructor at once runs LoadRMALibrary. LoadRMALibrary finds the XML either
 * inside a container file beside the entry assembly or as a plain file in a library folder, reads
 * it into a byte array and passes it to LoadProdLibrary_FromMemory. That parser fills hwfix_list
 * with one HWXFixData per board, each holding its HWFixItem entries, and GetHWList searches that
 * list. The load result is discarded, so a failed load leaves the list empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace XF_CoreShared
{
    // Singleton thread safe
    public sealed class RMASettingsManager
    {
        static readonly object padlock = new object();
        static RMASettingsManager instance = null;

        // RMASettings.xml
        List<HWXFixData> hwfix_list;

        public static RMASettingsManager Instance
        {
            get
            {
                // The null check and the creation both sit inside the lock, so two threads reading
                // Instance at the same moment cannot each build an object.
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new RMASettingsManager();
                    }

                    return instance;
                }
            }
        }

        public RMASettingsManager()
        {
            hwfix_list = new List<HWXFixData>();

            // The ReadXMLError result is dropped here; after any failure hwfix_list stays empty
            // and every GetHWList call returns null.
            LoadRMALibrary();
        }

        /// <summary>
        /// Scans the boards in file order and returns the fix list of the first one whose ID equals
        /// id; null means no board with that ID was loaded.
        /// </summary>
        public List<HWFixItem> GetHWList(byte id)
        {
            foreach (HWXFixData item in hwfix_list)
            {
                if (item.boarID == id)
                {
                    return (item.hwfix_list);
                }
            }

            // the correct id could not be found in "RMASettings.xml"
            return null;
        }

        private ReadXMLError LoadRMALibrary()
        {
            ReadXMLError ok = ReadXMLError.GENERIC;

            string my_exe_path = Assembly.GetEntryAssembly().Location;
            // The container file next to the entry assembly is checked first; the plain XML file
            // is only looked at when the container does not exist.
            string ComboPack = Path.Combine(Path.GetDirectoryName(my_exe_path), "RenmeRel.lib");
            if (File.Exists(ComboPack))
            {
                byte[] pdst = null;
                // A positive count together with a non-null buffer is treated as a successful
                // extraction; anything else is reported as EMPTYFILE.
                int nrd = ContainerFileUtility.ExtractData(ComboPack, "RMASettings.xml", ref pdst, true);
                if (nrd > 0 && pdst != null)
                {
                    ok = LoadProdLibrary_FromMemory(pdst, nrd, false);
                }
                else
                {
                    ok = ReadXMLError.EMPTYFILE;
                }
            }
            else if (File.Exists(Path.Combine(Path.GetDirectoryName(my_exe_path) + Manufacturer.Instance.GetFolderName_Library(), "RMASettings.xml")))
            {
                string xmlPath = Path.Combine(Path.GetDirectoryName(my_exe_path) + Manufacturer.Instance.GetFolderName_Library(), "RMASettings.xml");
                FileStream fs = new FileStream(xmlPath, FileMode.Open, FileAccess.Read);
                if (fs != null)
                {
                    long file_size = fs.Length;
                    if (file_size > 0)
                    {
                        byte[] data = new byte[file_size];

                        BinaryReader fs_reader = new BinaryReader(fs);
                        if (fs_reader != null)
                        {
                            // ReadBytes can return fewer bytes than asked for, so the length is
                            // compared with the file size, and a short read gives INVALIDFILESIZE
                            // instead of parsing a partial document.
                            data = fs_reader.ReadBytes((int)file_size);
                            if (data.Length == file_size)
                            {
                                // Both load paths pass false for bIsCrypto, so the checksum step
                                // in the parser is skipped for them.
                                ok = LoadProdLibrary_FromMemory(data, (int)file_size, false);
                            }
                            else
                            {
                                ok = ReadXMLError.INVALIDFILESIZE;
                            }

                            fs_reader.Close();
                        }
                        fs.Close();
                    }
                    else
                    {
                        ok = ReadXMLError.EMPTYFILE;
                    }
                }
                else
                {
                    ok = ReadXMLError.FILENOTFOUND;
                }
            }
            else
            {
                ok = ReadXMLError.FILENOTFOUND;
            }

            return ok;
        }

        private ReadXMLError LoadProdLibrary_FromMemory(byte[] xml_data, int xml_size, bool bIsCrypto)
        {
            // NULLPOINTER stays the result for empty input, a missing RMASettings root or a
            // missing HWFixRevisionList node; only a parse that gets past those checks returns
            // SUCCESS.
            ReadXMLError err = ReadXMLError.NULLPOINTER;
            if(xml_data != null && xml_size > 0)
            {
                if (bIsCrypto)
                {
                    // the checksum is stored right after the data
                    ulong expected_checksum = BitConverter.ToUInt64(xml_data, xml_size);
                    Utility.ForwardBytes(ref xml_data, 0, xml_size);
                    Utility.ForwardBytes(ref xml_data, xml_size, 8);
                    Utility.ForwardBits(ref xml_data, 0, xml_size);

                    // The checksum is the plain sum of the first xml_size bytes after the
                    // transforms; for example, bytes 1, 2 and 3 give 6, which must equal the
                    // stored 64-bit value or CHECKSUM is returned.
                    ulong checksum = 0;
                    for (int i = 0; i < xml_size; i++)
                    {
                        checksum += xml_data[i];
                    }

                    if (checksum != expected_checksum)
                    {
                        return ReadXMLError.CHECKSUM;
                    }
                }

                XmlDocument doc = new XmlDocument();
                // With no resolver, the XmlDocument does not fetch external DTDs or entities while
                // loading.
                doc.XmlResolver = null;
                Stream stream = new MemoryStream(xml_data);
                if(stream != null)
                {
                    doc.Load(stream);

                    // The absolute path only matches when the document element itself is named
                    // RMASettings.
                    XmlNode myroot = doc.DocumentElement.SelectSingleNode("/RMASettings");
                    if (myroot != null)
                    {
                        XmlNode hwfixrev_list_xml_node = myroot.SelectSingleNode("HWFixRevisionList");
                        if (hwfixrev_list_xml_node == null)
                        {
                            return err;
                        }

                        // Clearing here means a successful reload replaces the previous boards
                        // instead of adding duplicates.
                        hwfix_list.Clear();
                        // loop all boards
                        foreach (XmlNode hwfixrev_xml_node in hwfixrev_list_xml_node.ChildNodes)
                        {
                            // XmlNode.Attributes is null for non-element nodes, so comments and
                            // text between boards are skipped.
                            if (hwfixrev_xml_node.Attributes != null)
                            {
                                int boardid = XMLUtility.GetXMLInt(hwfixrev_xml_node, "BoardID", -1);
                                // A missing BoardID (fallback -1) or a value of zero or less ends
                                // the whole board loop, so later boards are not loaded, while
                                // boards already added stay and the result is still SUCCESS.
                                if (boardid <= 0)
                                {
                                    break;
                                }

                                HWXFixData hwfix_item = new HWXFixData(boardid);

                                // loop all HW fixes
                                foreach (XmlNode hwxfix_xml_node in hwfixrev_xml_node.ChildNodes)
                                {
                                    // This tests the fix node, so only element children of a
                                    // board become fix items; comments and text are skipped.
                                    if (hwxfix_xml_node.Attributes != null)
                                    {
                                        HWFixItem hwfix = new HWFixItem();

                                        string tmp = string.Empty;
                                        XMLUtility.GetXMLStr(hwxfix_xml_node, "String", ref tmp);
                                        hwfix.name = tmp;
                                        // A fix without a bit attribute gets bit 0, and one
                                        // without Reserved is treated as not reserved.
                                        hwfix.bit = XMLUtility.GetXMLInt(hwxfix_xml_node, "bit", 0);
                                        hwfix.bReserved = XMLUtility.GetXMLBool(hwxfix_xml_node, "Reserved", false) == true;

                                        tmp = string.Empty;
                                        XMLUtility.GetXMLStr(hwxfix_xml_node, "UserString", ref tmp);
                                        hwfix.user_name = tmp;

                                        hwfix_item.hwfix_list.Add(hwfix);
                                    }
                                }

                                hwfix_list.Add(hwfix_item);
                            }
                        }
                        // we are done reading the XML
                        err = ReadXMLError.SUCCESS;
                    }
                }
            }
            return err;
        }
    }
}
