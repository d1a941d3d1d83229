/*
 * Exposes int identifiers and a string lookup for IMANID on macOS. It reads them from
 * Mac_CoreCommon.MANID, not from an XF_CoreCommon type as the other adapters in this folder do.
 * The assembly attribute registers the class with DependencyService. Each property forwards one
 * static int, and GetManufacturerPswd hands its argument to the Mac_CoreCommon method and returns
 * that method's result unchanged.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.MANID))]

namespace XF_CoreCommon.MacOS{
	public class MANID : IMANID
	{
		public int SOLNEREX				{get{return Mac_CoreCommon.MANID.SOLNEREX;}}
		public int NORBERIA		{get{return Mac_CoreCommon.MANID.NORBERIA;}}
		public int DRAROVIO		{get{return Mac_CoreCommon.MANID.DRAROVIO;}}
		public int ANTELOPE			{get{return Mac_CoreCommon.MANID.ANTELOPE;}}
		public int LANRATEC			{get{return Mac_CoreCommon.MANID.LANRATEC;}}
		public int RENMEZO				{get{return Mac_CoreCommon.MANID.RENMEZO;}}
		public int EVRANOR			{get{return Mac_CoreCommon.MANID.EVRANOR;}}
		public int TORRENIA		{get{return Mac_CoreCommon.MANID.TORRENIA;}}
		/// <summary>
		/// Here the property name and the source member differ: BTAUDIO returns
		/// Mac_CoreCommon.MANID.PRILATIA, so renaming either side must keep this pairing.
		/// </summary>
		public int BTAUDIO			{get{return Mac_CoreCommon.MANID.PRILATIA;}}
		public int GARSALIN		{get{return Mac_CoreCommon.MANID.GARSALIN;}}
		public int MAG				{get{return Mac_CoreCommon.MANID.MAG;}}
		/// <summary>
		/// FBT likewise reads NORLEFEN, not a member named FBT.
		/// </summary>
		public int FBT				{get{return Mac_CoreCommon.MANID.NORLEFEN;}}
		public int TALROTOR			{get{return Mac_CoreCommon.MANID.TALROTOR;}}
		public int AUTOINIT			{get{return Mac_CoreCommon.MANID.AUTOINIT;}}
		public int RALVONOR			{get{return Mac_CoreCommon.MANID.RALVONOR;}}
		public int LSS				{get{return Mac_CoreCommon.MANID.LSS;}}
		public int DEMO				{get{return Mac_CoreCommon.MANID.DEMO;}}
		/// <summary>
		/// IsADMIN, IsAUTOINIT and IsRALROLIO sit among the identifiers and are forwarded
		/// unchanged. The shown code gives them no other meaning.
		/// </summary>
		public int IsADMIN			{get{return Mac_CoreCommon.MANID.IsADMIN;}}
		public int UNDEFINED		{get{return Mac_CoreCommon.MANID.UNDEFINED;}}
		public int DRASAVIK			{get{return Mac_CoreCommon.MANID.DRASAVIK;}}
		public int TELRETOR		{get{return Mac_CoreCommon.MANID.TELRETOR;}}
		public int ZALRIRIO	{get{return Mac_CoreCommon.MANID.ZALRIRIO;}}
		public int MELLALOR			{get{return Mac_CoreCommon.MANID.MELLALOR;}}
		public int IsAUTOINIT		{get{return Mac_CoreCommon.MANID.IsAUTOINIT;}}
		public int IsRALROLIO	{get{return Mac_CoreCommon.MANID.IsRALROLIO;}}
		/// <summary>
		/// RALROLIO and IsRALROLIO are read from two separate source members.
		/// </summary>
		public int RALROLIO	{get{return Mac_CoreCommon.MANID.RALROLIO;}}

		/// <summary>
		/// _id is not checked or mapped here, so the result for an unlisted id depends entirely on
		/// Mac_CoreCommon.MANID.GetManufacturerPswd.
		/// </summary>
		public string GetManufacturerPswd(int _id) {
		

			return Mac_CoreCommon.MANID.GetManufacturerPswd(_id);
		}
	}
}
