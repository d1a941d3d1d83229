/*
 * An output-module block that adds no parameters of its own and disables its link manager.
 */
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using XF_CoreShared;

namespace RenmeRel.DataBlocks
{
	public class OutputModuleParams : GenericBlockParams
	{
		public OutputModuleParams(RenmeRelApp obj, DeviceParams dev, XF_CoreCommon.ApplicationTab _my_tab, int _dir) : base(obj, dev, _my_tab, _dir)
		{
			linkman.IsEnabled = false;
		}
	}
}
