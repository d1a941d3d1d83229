/*
 * Tracks, per live memory, which channels are linked into groups, using a 2D array of int lists
 * indexed [live, group]. Insertion moves a channel into one group and removes it from the others
 * at that live, so channels added this way sit in at most one group per live. Lookups return the
 * first group that contains a channel. The binary format writes the live and group counts, then
 * each list's count and members. Loading also accepts an older single-live layout, copies it to
 * all lives, and clears any lives or groups the file did not supply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using static XF_CoreCommon.WCommon;

namespace RenmeRel.DataBlocks
{
	public class LinkBlockManager
	{
		List<int>[,] grouplink;
		int nGr, nLv;
		/// <summary>
		/// Defaults to true. This class stores the value but never reads it.
		/// </summary>
		public bool IsEnabled { get; set; }
		public LinkBlockManager(int nlv, int ngr)
		{
			nGr = ngr;
			nLv = nlv;
			IsEnabled = true;
			grouplink = new List<int>[nLv, nGr];
			for (int lv = 0; lv < nLv; ++lv)
			{
				for (int gr = 0; gr < nGr; ++gr)
				{
					grouplink[lv, gr] = new List<int>();
				}
			}
		}
		/// <summary>
		/// A dstlv of -1 fills every live. A srclv of -1 then pairs each live with the same live in
		/// src, while a fixed srclv copies that one source live into all of them. Each destination
		/// group is cleared before it is filled.
		/// </summary>
		public void Copy(int srclv, int dstlv, LinkBlockManager src)
		{
			int start = dstlv;
			int end = dstlv + 1;
			if (dstlv == -1)
			{
				start = 0;
				end = nLv;
			}
			for (int lv = start; lv < end; ++lv)
			{
				for (int gr = 0; gr < nGr; ++gr)
				{
					grouplink[lv, gr].Clear();
					foreach (int ch in src.grouplink[srclv == -1 ? lv : srclv, gr])
					{
						grouplink[lv, gr].Add(ch);
					}
				}
			}
		}
		/// <summary>
		/// When ch_list is not null, the group's members are appended to it before the group is
		/// emptied. Out-of-range indices leave both unchanged.
		/// </summary>
		public void ClearGroup(int iLv, int iGr, ref List<int> ch_list)
		{
			if (iGr < 0) return;
			if (iGr >= nGr) return;
			if (iLv < 0) return;
			if (iLv >= nLv) return;
			if (ch_list != null)
			{
				foreach (int ch in grouplink[iLv, iGr])
				{
					ch_list.Add(ch);
				}
			}
			grouplink[iLv, iGr].Clear();
		}
		public void InsertOnGroup(int ch, int iLv, int iGr)
		{
			if (iGr < 0) return;
			if (iGr >= nGr) return;
			if (iLv < 0) return;
			if (iLv >= nLv) return;

			// Walking every group keeps the channel only in the target group. For example, channel
			// 5 in group 0, inserted into group 2, is removed from 0 and added to 2. Inserting it
			// again adds no duplicate.
			for (int gr = 0; gr < nGr; ++gr)
			{
				if (gr == iGr)
				{
					if (grouplink[iLv, gr].Contains(ch) == false)
					{
						grouplink[iLv, gr].Add(ch);
					}
				}
				else if (grouplink[iLv, gr].Contains(ch))
				{
					grouplink[iLv, gr].Remove(ch);
				}
			}
		}
		public void RemoveFromGroup(int ch, int iLv)
		{
			if (iLv < 0) return;
			if (iLv >= nLv) return;

			for (int gr = 0; gr < nGr; ++gr)
			{
				if (grouplink[iLv, gr].Contains(ch))
				{
					grouplink[iLv, gr].Remove(ch);
				}
			}
		}
		/// <summary>
		/// Returns the first group containing ch and appends that group's members, ch included, to
		/// ch_list, or returns -1 if no group holds it. lv must be a valid live index.
		/// </summary>
		public int GetGroup(int lv, int ch, ref List<int> ch_list)
		{
			for (int gr = 0; gr < nGr; ++gr)
			{
				if (grouplink[lv, gr].Contains(ch))
				{
					if (ch_list != null)
					{
						foreach (int n in grouplink[lv, gr])
						{
							ch_list.Add(n);
						}
					}
					return gr;
				}
			}
			return -1;
		}
		/// <summary>
		/// Same search as GetGroup, but it collects no members and returns -1 for an out-of-range
		/// live.
		/// </summary>
		public int GetIdxGroupForCh(int iLv, int ch)
		{
			if (iLv < 0) return -1;
			if (iLv >= nLv) return -1;

			for (int gr = 0; gr < nGr; ++gr)
			{
				if (grouplink[iLv, gr].Contains(ch))
				{
					return gr;
				}
			}
			return -1;
		}
		public bool GroupHasBlock(int iLv, int iGr)
		{
			if (iGr < 0) return false;
			if (iGr >= nGr) return false;
			if (iLv < 0) return false;
			if (iLv >= nLv) return false;

			return (grouplink[iLv, iGr].Count > 0);
		}
		/// <summary>
		/// Layout is nLv, nGr, then for each live and group the member count followed by the
		/// members, all as 32-bit ints.
		/// </summary>
		public void SaveInFile_Binary(BinaryWriter bw)
		{
			bw.Write(nLv);
			bw.Write(nGr);
			for (int lv = 0; lv < nLv; ++lv)
			{
				for (int gr = 0; gr < nGr; ++gr)
				{
					bw.Write(grouplink[lv, gr].Count);
					foreach (int ch in grouplink[lv, gr])
					{
						bw.Write(ch);
					}
				}
			}
		}
		public bool LoadFromFile_Binary(int rev, XF_CoreCommon.ApplicationTab tab, BinaryReader br)
		{
			// Files older than the revision that added links for this tab carry no link data, so
			// nothing is read and the current groups are kept.
			if (rev < RevChange.LINKBLOCK) return true;
			if (tab == XF_CoreCommon.ApplicationTab.outmodule && rev < RevChange.OUTMODULE_BLOCK) return true;
			if (tab == XF_CoreCommon.ApplicationTab.percept && rev < RevChange.PERCEPTBLOCK) return true;

			// Before LINKBLOCK_onPRESET, the file stored one group count and lists for a single
			// live.
			if (rev < RevChange.LINKBLOCK_onPRESET)
			{
				int loadNumGr = br.ReadInt32();
				for (int gr = 0; gr < loadNumGr; ++gr)
				{
					int numCh = br.ReadInt32();
					List<int> chList = new List<int>();
					for (int i = 0; i < numCh; ++i)
					{
						int ch = br.ReadInt32();
						chList.Add(ch);
					}
					// Groups beyond nGr are still read to advance the stream, but they are
					// discarded.
					if (gr < nGr)
					{
						grouplink[0, gr].Clear();
						foreach (int ch in chList)
						{
							grouplink[0, gr].Add(ch);
						}
					}
				}
				// Groups the file did not supply are emptied. If 2 of 4 groups are loaded, groups
				// 2 and 3 are cleared.
				for (int gr = Math.Max(0, loadNumGr); gr < nGr; ++gr)
				{
					grouplink[0, gr].Clear();
				}

				// Duplicate for all lives
				for (int lv = 1; lv < nLv; ++lv)
				{
					for (int gr = 0; gr < nGr; ++gr)
					{
						grouplink[lv, gr].Clear();
						foreach (int ch in grouplink[0, gr])
						{
							grouplink[lv, gr].Add(ch);
						}
					}
				}
			}
			else
			{
				int loadNumLv = br.ReadInt32();
				int loadNumGr = br.ReadInt32();

				for (int lv = 0; lv < loadNumLv; ++lv)
				{
					for (int gr = 0; gr < loadNumGr; ++gr)
					{
						int numCh = br.ReadInt32();
						List<int> chList = new List<int>();
						for (int i = 0; i < numCh; ++i)
						{
							int ch = br.ReadInt32();
							chList.Add(ch);
						}
						if (lv < nLv && gr < nGr)
						{
							grouplink[lv, gr].Clear();
							foreach (int ch in chList)
							{
								grouplink[lv, gr].Add(ch);
							}
						}
					}
					// Lives past nLv were read and dropped. For kept lives, any groups past the
					// saved count are cleared.
					if (lv < nLv)
					{
						for (int gr = Math.Max(0, loadNumGr); gr < nGr; ++gr)
						{
							grouplink[lv, gr].Clear();
						}
					}
				}
				// Lives the file did not include are emptied entirely.
				for (int lv = Math.Max(0, loadNumLv); lv < nLv; ++lv)
				{
					for (int gr = 0; gr < nGr; ++gr)
					{
						grouplink[lv, gr].Clear();
					}
				}
			}
			return true;
		}
	}
}
