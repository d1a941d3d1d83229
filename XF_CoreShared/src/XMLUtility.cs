using System;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

namespace XF_CoreShared
{
    /// <summary>
    /// This class provides utilities to read values in a set of type form an xml node
    /// </summary>
    public static class XMLUtility
    {
        /// <summary>
        /// From: T,F to bool
        /// </summary>
        /// <param name="node">xml node</param>
        /// <param name="attributeName">attribute name</param>
        /// <param name="defaultValue">default value</param>
        /// <returns>bool value read</returns>
        public static bool? GetXMLBool(this XmlNode node, string attributeName, bool? defaultValue)
        {
            // Starts as the default, so a missing node, a missing or empty attribute, or any
            // unrecognised text returns the default unchanged.
            bool? res = defaultValue;

            if (node == null)
                return res;

            // A missing attribute gives null here; the node having no attribute collection at all
            // is not guarded.
            string Tmp = node.Attributes[attributeName]?.InnerText;

            if ((Tmp != null) && (Tmp.Length > 0))
            {
                // Matching is exact and case-sensitive, so "t" or "true" fall back to the default.
                if (Tmp == "T") res = true;
                if (Tmp == "F") res = false;

                if (Tmp == "1") res = true;
                if (Tmp == "0") res = false;
                // Both "-1" and "2" map to null, the third state of the nullable flag, overriding
                // any non-null default.
                if (Tmp == "-1") res = null;
                if (Tmp == "2") res = null;

            }
            return res;
        }

        /// <summary>
        /// From: xml value to int
        /// </summary>
        /// <param name="node">xml node</param>
        /// <param name="attributeName">attribute name</param>
        /// <param name="defaultValue">default value</param>
        /// <returns>int value read</returns>
        public static int GetXMLInt(this XmlNode node, string attributeName, int defaultValue)
        {
            int res = defaultValue;

            if (node == null)
                return res;

            string Tmp = node.Attributes[attributeName]?.InnerText;

            // Convert.ToInt32 uses the current culture and throws on text that is not an integer,
            // such as "1.5".
            if ((Tmp != null) && (Tmp.Length > 0))
                res = Convert.ToInt32(Tmp);

            return res;
        }

        /// <summary>
        /// A missing attribute gives null.
        /// </summary>
        public static bool? GetXMLBool(this XmlNode node, string attributeName)
        {
            return GetXMLBool(node, attributeName, null);
        }

        /// <summary>
        /// A missing attribute gives 0.
        /// </summary>
        public static int GetXMLInt(this XmlNode node, string attributeName)
        {
            return GetXMLInt(node, attributeName, 0);
        }

        /// <summary>
        /// From: xml value to double
        /// </summary>
        /// <param name="node">xml node</param>
        /// <param name="attributeName">attribute name</param>
        /// <param name="defaultValue">default value</param>
        /// <returns>double value read</returns>
        public static double GetXMLDouble(XmlNode node, string attributeName, double defaultValue)
        {
            double res = defaultValue;

            if (node == null)
                return res;

            // A fixed format with "." as decimal separator keeps parsing independent of the device
            // culture; "1.5" reads as 1.5 even where "," is the decimal mark.
            NumberFormatInfo nf = new NumberFormatInfo();
            nf.NumberDecimalSeparator = ".";
            nf.NumberGroupSeparator =string.Empty;
            nf.NumberGroupSizes = new int[] { 3 };
            nf.NumberDecimalDigits = 1;
            string Tmp = node.Attributes[attributeName]?.InnerText;

            if ((Tmp != null) && (Tmp.Length > 0))
                res = Convert.ToDouble(Tmp, nf);

            return res;
        }

        /// <summary>
        /// From: xml value to string
        /// </summary>
        /// <param name="node">xml node</param>
        /// <param name="attributeName">attribute name</param>
        /// <param name="str">readed string</param>
        /// <returns>length of the string read</returns>
        public static int GetXMLStr(this XmlNode node, string attributeName, ref string str)
        {

            if (node == null)
                return 0;

            string Temp = string.Empty;
            Temp = node.Attributes[attributeName]?.InnerText;

            // A missing attribute clears the caller's string; a missing node leaves it untouched.
            if (Temp == null)
            {
                str = string.Empty;
                return 0;
            }

            str = Temp;
            return str.Length;
        }//GetXMLStr

        /// <summary>
        /// From: xml value to debug dev type
        /// </summary>
        /// <param name="node">xml node</param>
        /// <param name="attributeName">attribute name</param>
        /// <param name="defaultValue">default value</param>
        /// <returns>debug dev type value read</returns>
        public static DebugDevType GetXMLDebugDevType(XmlNode node, string attributeName, DebugDevType defaultValue)
        {
            DebugDevType res = defaultValue;

            if (node == null)
                return res;

            string Tmp = node.Attributes[attributeName]?.InnerText;

            // Names are matched exactly in upper case; anything else keeps the default.
            if ((Tmp != null) && (Tmp.Length > 0))
            {
                if (Tmp == "INT") res = DebugDevType.Int;
                if (Tmp == "HEX") res = DebugDevType.Hex;
                if (Tmp == "FLOAT") res = DebugDevType.Float;
                if (Tmp == "ASCII") res = DebugDevType.ASCII;
            }
            return res;
        }

        /// <summary>
        /// From: xml value to version type
        /// </summary>
        /// <param name="node">xml node</param>
        /// <param name="attributeName">attribute name</param>
        /// <returns>version type value read</returns>
        public static VersType GetXMLVersion(XmlNode node, string attributeName)
        {
            // Unset parts stay at their default, so "2.1" gives Major 2 and Minor 1 with the rest
            // left as constructed.
            VersType res = new VersType();

            if (node == null) return res;

            string Tmp = node.Attributes[attributeName]?.InnerText;

            if ((Tmp != null) && (Tmp.Length > 0))
            {
                // Parts beyond the fourth are ignored, and a non-numeric or negative part throws.
                string[] stokens = Tmp.Split('.');
                if (stokens != null)
                {
                    if (stokens.Length > 0) res.Major = Convert.ToUInt32(stokens[0]);
                    if (stokens.Length > 1) res.Minor = Convert.ToUInt32(stokens[1]);
                    if (stokens.Length > 2) res.Build = Convert.ToUInt32(stokens[2]);
                    if (stokens.Length > 3) res.Revision = Convert.ToUInt32(stokens[3]);
                }
            }
            return res;
        } //GetXMLVersion

        /// <summary>
        /// From: xml value to integer array
        /// </summary>
        /// <param name="node">xml node</param>
        /// <param name="attributeName">attribute name</param>
        /// <param name="ppArray">array of integers</param>
        /// <returns>number of values read</returns>
        public static int GetXMLIntArray(this XmlNode node, string attributeName, ref int[] ppArray)
        {
            int nArray = 0;

            if (node == null)
                return nArray;

            NumberFormatInfo nf = new NumberFormatInfo();
            nf.NumberDecimalSeparator = ".";
            nf.NumberGroupSeparator = string.Empty;
            nf.NumberGroupSizes = new int[] { 3 };
            nf.NumberDecimalDigits = 1;
            string Tmp = node.Attributes[attributeName]?.InnerText;

            if ((Tmp != null) && (Tmp.Length > 0))
            {
                // Every comma yields a slot, so "1,,3" produces an empty middle token and the
                // parse throws.
                string[] stringarray = Tmp.Split(',');
                nArray = stringarray.Length;
                if ((stringarray != null) && (nArray > 0))
                {
                    // The array is replaced only when the attribute has text; otherwise the
                    // caller's array is left as it was.
                    ppArray = new int[nArray];

                    for (int i = 0; i < nArray; i++)
                    {
                        // Each value is parsed as a double and truncated toward zero, so "2.9"
                        // becomes 2 and "-2.9" becomes -2.
                        int Val = (int)Convert.ToDouble(stringarray[i], nf);
                        ppArray[i] = Val;
                    }
                }
            }
            return nArray;
        }

        /// <summary>
        /// From: xml value to double array
        /// </summary>
        /// <param name="node">xml node</param>
        /// <param name="attributeName">attribute name</param>
        /// <param name="ppArray">array of doubles</param>
        /// <returns>number of values read</returns>
        public static int GetXMLDoubleArray(this XmlNode node, string attributeName, ref double[] ppArray)
        {
            int nArray = 0;

            if (node == null)
                return nArray;

            NumberFormatInfo nf = new NumberFormatInfo();
            nf.NumberDecimalSeparator = ".";
            nf.NumberGroupSeparator = string.Empty;
            nf.NumberGroupSizes = new int[] { 3 };
            nf.NumberDecimalDigits = 2;
            string Tmp = node.Attributes[attributeName]?.InnerText;

            if ((Tmp != null) && (Tmp.Length > 0))
            {

                string[] stringarray = Tmp.Split(',');
                nArray = stringarray.Length;
                if ((stringarray != null) && (nArray > 0))
                {
                    ppArray = new double[nArray];

                    for (int i = 0; i < nArray; i++)
                    {
                        double Val = Convert.ToDouble(stringarray[i], nf);

                        ppArray[i] = Val;
                    }
                }
            }
            return nArray;
        }

        /// <summary>
        /// From: xml value to combo items
        /// </summary>
        /// <param name="doc">xml document</param>
        /// <param name="nodestr">node string</param>
        /// <param name="item_list">output combo item list</param>
        public static void ReadComboItemList(XmlDocument doc, string nodestr, List<ComboItem> item_list)
        {
            if (doc == null)
                return;

            // The list is cleared before the node lookup, so an unknown path leaves it empty
            // rather than stale.
            item_list.Clear();

            XmlNode node = doc.DocumentElement.SelectSingleNode(nodestr);
            if (node == null)
                return;

            foreach (XmlNode child_node in node.ChildNodes)
            {
                ComboItem item = new ComboItem();

                // Items without a String attribute keep the label ComboItem starts with; a missing
                // Tag gives 0.
                string Tmp = child_node.Attributes["String"]?.InnerText;

                if (Tmp != null)
                    item.label = Tmp;

                item.tag = XMLUtility.GetXMLInt(child_node, "Tag", 0);

                item_list.Add(item);
            }

        }//ReadComboItemList

        /// <summary>
        /// Method to read library element vector from xml document
        /// </summary>
        /// <param name="parent">xml document parent node</param>
        /// <param name="nodestr">library string</param>
        /// <param name="list">element vector</param>
        public static void ReadLibraryElementVect(XmlNode parent, string nodestr, LibraryElemInfo[] list)
        {
            if (parent == null)
                return;

            if (list == null)
                return;

            int count = 0;

            foreach (XmlNode child_node in parent.ChildNodes)
            {
                if (child_node.Name == nodestr)
                {
                    // Matching children past the list capacity are counted but dropped, and slots
                    // with no matching child keep their old contents.
                    if (count < list.Length)
                    {
                        list[count] = new LibraryElemInfo();
                        list[count].IDtype = XMLUtility.GetXMLInt(child_node, "Type", 0);
                        list[count].idx = XMLUtility.GetXMLInt(child_node, "Index", 0);
                        list[count].ch = XMLUtility.GetXMLInt(child_node, "Ch", 0);
                    }
                    count++;
                }
            }
        }//ReadLibraryElementVect
    }//class
}//namespace
