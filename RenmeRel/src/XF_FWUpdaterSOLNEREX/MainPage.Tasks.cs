using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenmeRel;
using XF_CoreCommon;

namespace XF_FWUpdaterSOLNEREX
{
	/// <summary>
	/// One step of a firmware-update task list; Command holds the index of the step to go to.
	/// </summary>
	public class GotoTaskItem
	{
		public string Command = String.Empty;
	}

	public class GotoTaskList
	{
		public List<GotoTaskItem> Items = new List<GotoTaskItem>();
	}

	public partial class MainPage
	{
		/// <summary>
		/// Task list run by RenmeRelApp.FW_UpdateTask; this program defines no steps, so it is empty.
		/// </summary>
		public GotoTaskList gototasklist = new GotoTaskList();
		public int cntlayer;

		/// <summary>
		/// Runs step idx_item of the task list; a step that is not in the list ends the sequence.
		/// </summary>
		public Task<ErrorLog> CallTask(DeviceParams dev, int idx_item, bool bOffline, int cmd, int lv, int wParam, object lParam, object ch, IProgress<ProgressStruct> progress, bool isLibrary)
		{
			if (idx_item < 0 || idx_item >= gototasklist.Items.Count)
				return Task.FromResult(ErrorLog.GotoTask_Exit);
			return Task.FromResult(ErrorLog.GotoTask_OK);
		}
	}
}
