/*
 * Base class for per-block parameter storage. It holds the owning app, the device, the tab and the
 * direction, and it keeps per-live, per-module bypass and hidden flags in two 2D bool arrays
 * indexed [live, module]. The module count comes from the device's input count, or from its output
 * count when direction is 1. A link manager is sized to the device's live-memory count with four
 * groups. Derived blocks override the virtual parameter, file and hardware-preset hooks, most of
 * which do nothing in this base version, and they use the protected XML helpers to write block
 * headers and values.
 */
using System.Xml;
using System.IO;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;

namespace RenmeRel.DataBlocks
{
	public class GenericBlockParams
	{
		public RenmeRelApp renmerel;
		public DeviceParams device;
		public ApplicationTab my_tab;
		public int direction;
		int num_mod;
		int num_live;
		bool[,] bypass;
		bool[,] hidden;
		public LinkBlockManager linkman;

		public GenericBlockParams(RenmeRelApp obj, DeviceParams dev, ApplicationTab _my_tab, int _dir)
		{
			renmerel = obj;
			device = dev;
			my_tab = _my_tab;
			direction = _dir;
			num_live = dev.NumLiveMem;
			// The link manager's live count is fixed here, so a later change to NumLive does not
			// resize it.
			linkman = new LinkBlockManager(dev.NumLiveMem, 4);
			num_mod = device.NumModIn;
			// A direction of 1 selects the output-module count, and any other value keeps the
			// input-module count.
			if (direction == 1)
			{
				num_mod = device.NumModOut;
			}
			bypass = new bool[num_live, num_mod];
			hidden = new bool[num_live, num_mod];
		}
		public int NumMod
		{
			get { return num_mod; }
			// Setting NumMod reallocates both flag arrays, so every bypass and hidden flag goes
			// back to false.
			set
			{
				num_mod = value;
				bypass = new bool[num_live, num_mod];
				hidden = new bool[num_live, num_mod];
			}
		}
		public int NumLive
		{
			get { return num_live; }
			// Like NumMod, setting NumLive reallocates both arrays and clears every flag.
			set
			{
				num_live = value;
				bypass = new bool[num_live, num_mod];
				hidden = new bool[num_live, num_mod];
			}
		}

		public virtual object GetParams(int lv, int ch) { return null; }
		public virtual void LoadParams(int lv, int ch, int wParam, object p, bool bSendDSP) { }
		public virtual void CopyParams(int dstlv, int dstch, object lParam, object p, bool bSendDSP) { }
		public virtual void SetDefaultParams(int lv, bool bSendDSP) { }
		public virtual void SetDefaultParams(int lv, int ch, bool bSendDSP) { }
		public virtual void SaveLiveMemDataInFile(BinaryWriter fp, int lv, int ch) { }
		public virtual bool LoadLiveMemDataFromFile(int rev, BinaryReader fp, int lv, int ch, int NUMCH) { return true; }
		public virtual void SaveLiveMemDataInFile_Binary(BinaryWriter fp, int lv, int ch) { }
		public virtual bool LoadLiveMemDataFromFile_Binary(int rev, BinaryReader fp, int lv, int ch, int NumChMax) { return true; }
		/// <summary>
		/// The base version appends an empty Block element to pMain and returns false.
		/// </summary>
		public virtual bool SaveLiveMemDataInXML(XmlDocument xml, XmlNode pMain, int lv, int ch)
		{
			XmlNode pBlockNode = xml.CreateElement("Block");
			pMain.AppendChild(pBlockNode);
			return false;
		}
		public virtual void OnSampleRateChange(int NewVal) { }
		public virtual void OnFrameSizeChange(int NewVal) { }
		/// <summary>
		/// A live or module index at or past the end reads as false instead of indexing the array.
		/// </summary>
		public virtual bool GetBypass(int lv, int ch)
		{
			if (lv >= num_live) return false;
			if (ch >= num_mod) return false;
			return bypass[lv, ch];
		}
		public virtual void SetBypass(int lv, int ch, bool _bypass)
		{
			if (lv >= num_live) return;
			if (ch >= num_mod) return;
			bypass[lv, ch] = _bypass;
		}
		public virtual bool GetHidden(int lv, int ch)
		{
			if (lv >= num_live) return false;
			if (ch >= num_mod) return false;
			return hidden[lv, ch];
		}
		/// <summary>
		/// A value of -1 for lv or ch covers all lives or all modules. For example, SetHidden(-1,
		/// 2, true) with 3 lives sets hidden[0,2], hidden[1,2] and hidden[2,2]. Other indices at or
		/// past the end are ignored.
		/// </summary>
		public virtual void SetHidden(int lv, int ch, bool _hidden)
		{
			if (lv >= num_live) return;
			if (ch >= num_mod) return;
			int lvStart = lv;
			int lvEnd = lvStart + 1;
			int chStart = ch;
			int chEnd = chStart + 1;
			if (lv == -1)
			{
				lvStart = 0;
				lvEnd = num_live;
			}
			if (ch == -1)
			{
				chStart = 0;
				chEnd = num_mod;
			}
			for (int i = lvStart; i < lvEnd; ++i)
			{
				for (int j = chStart; j < chEnd; ++j)
				{
					hidden[i, j] = _hidden;
				}
			}
		}
		/// <summary>
		/// Live and Channel are written one-based, so lv 0 and ch 3 appear as Live="1" and
		/// Channel="4". Bypass is written as ON or OFF, taken from GetBypass.
		/// </summary>
		protected void WriteXMLHeader(XmlDocument xml, XmlNode pBlockNode, string blockname, int lv, int ch)
		{
			XmlAttribute pAttr = xml.CreateAttribute("tabID");
			pAttr.Value = my_tab.ToString();

			pAttr = xml.CreateAttribute("Name");
			pAttr.Value = blockname;
			pBlockNode.Attributes.Append(pAttr);

			pAttr = xml.CreateAttribute("Live");
			pAttr.Value = (lv + 1).ToString();
			pBlockNode.Attributes.Append(pAttr);

			pAttr = xml.CreateAttribute("Channel");
			pAttr.Value = (ch + 1).ToString();
			pBlockNode.Attributes.Append(pAttr);

			pAttr = xml.CreateAttribute("Bypass");
			pAttr.Value = GetBypass(lv, ch) ? "ON" : "OFF";
			pBlockNode.Attributes.Append(pAttr);
		}
		/// <summary>
		/// val is formatted with the given numeric format string in the current culture. The UM
		/// attribute is added only when um is neither null nor empty.
		/// </summary>
		protected void WriteXMLParams(XmlDocument xml, XmlNode pNode, string name, string format, double val, string um = null)
		{
			XmlNode pNodeParam = xml.CreateElement(name);
			XmlAttribute pAttr = xml.CreateAttribute("Value");
			pAttr.Value = val.ToString(format);
			pNodeParam.Attributes.Append(pAttr);
			if (um != null && um != string.Empty)
			{
				pAttr = xml.CreateAttribute("UM");
				pAttr.Value = um;
				pNodeParam.Attributes.Append(pAttr);
			}
			pNode.AppendChild(pNodeParam);
		}
		/// <summary>
		/// Booleans are written as ON or OFF in a Value attribute, the same form as the Bypass
		/// header.
		/// </summary>
		protected void WriteXMLBool(XmlDocument xml, XmlNode pNode, string name, bool val)
		{
			XmlNode pNodeParam = xml.CreateElement(name);
			XmlAttribute pAttr = xml.CreateAttribute("Value");
			pAttr.Value = val ? "ON" : "OFF";
			pNodeParam.Attributes.Append(pAttr);
			pNode.AppendChild(pNodeParam);
		}
		// HW Preset
		public virtual void InitHWPreset(byte[] prmask)
		{
		}
		public virtual object GetHWPreset(int ch, int hwpr) { return null; }
		public virtual object GetHWPreset(int ch, int[] curr_sel) { return null; }
		public virtual object GetAllHWPreset(int ch) { return null; }
		public virtual int GetNumHWPreset(int ch) { return 0; }
		/// <summary>
		/// The base version reports eight slots, all unused.
		/// </summary>
		public virtual bool[] GetHWPresetUsedList(int ch) { return new bool[8]; }
		public virtual void LoadHWPreset(int lv, int ch, int[] curr_sel) { }
		public virtual void LoadHWPreset(int ch, int hwpr, int wParam, object p) { }
		public virtual void CopyHWPreset(int dstch, object p) { }
		public virtual void SetDefaultHWPreset() { }
		public virtual void SetDefaultHWPreset(int ch, int hwpr) { }
		public virtual void SaveHWPresetDataInFile(BinaryWriter fp, int ch) { }
		public virtual bool LoadHWPresetDataFromFile(int rev, BinaryReader fp, int ch) { return true; }
		public virtual void SaveHWPresetDataInFile_Binary(BinaryWriter fp, int ch) { }
		public virtual bool LoadHWPresetDataFromFile_Binary(int rev, BinaryReader fp, int ch) { return true; }
	}
}
