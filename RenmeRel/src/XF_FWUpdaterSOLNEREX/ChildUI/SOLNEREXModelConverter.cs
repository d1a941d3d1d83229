/*
 * Maps in both directions between the six SOLNEREXModel values and their labels from the running
 * app's language table, with one static method for each direction. Both methods read the labels at
 * call time, so the results follow whatever language is active.
 */
using System;
using XF_FWUpdaterSOLNEREX;
using Xamarin.Forms;
using XF_CoreShared;
using XF_CoreCommon;
using System.IO.Compression;

namespace XF_FWUpdaterSOLNEREX.ChildUI
{
    /// <summary>
    /// Converts in both directions between localized model labels and SOLNEREXModel values.
    /// </summary>
    class SOLNEREXModelConverter
    {


        public static SOLNEREXModel String2SOLNEREXModel(String name)
        {
            // The -1 cast is returned for a null name or a name that matches no label, so callers
            // should check for it before using the value.
            SOLNEREXModel res = unchecked((SOLNEREXModel)(-1));
            if (name == null) return res;

            // Assumes the running application is XF_FWUpdaterSOLNEREX.App; under any other Application
            // the as-cast yields null and the lookups throw.
            XF_FWUpdaterSOLNEREX.App mApp = Application.Current as XF_FWUpdaterSOLNEREX.App;

            // String.CompareTo uses current-culture rules. A zero result counts as a match, and
            // the first matching label in this chain wins.
            if (name.CompareTo(mApp.renmerel.lang.GetLabel(LabelID.XF_SOLNEREX_RULE_TYPE_SPH8131A)) == 0)
                res = SOLNEREXModel.SPH8131A;
            else if (name.CompareTo(mApp.renmerel.lang.GetLabel(LabelID.XF_SOLNEREX_RULE_TYPE_SPH8131B)) == 0)
                res = SOLNEREXModel.SPH8131B;

            else if (name.CompareTo(mApp.renmerel.lang.GetLabel(LabelID.XF_SOLNEREX_RULE_TYPE_SPH8132A)) == 0)
                res = SOLNEREXModel.SPH8132A;

            else if (name.CompareTo(mApp.renmerel.lang.GetLabel(LabelID.XF_SOLNEREX_RULE_TYPE_SPH8132B)) == 0)
                res = SOLNEREXModel.SPH8132B;
            else if (name.CompareTo(mApp.renmerel.lang.GetLabel(LabelID.XF_SOLNEREX_RULE_TYPE_SPH8133)) == 0)
                res = SOLNEREXModel.SPH8133;
            else if (name.CompareTo(mApp.renmerel.lang.GetLabel(LabelID.XF_SOLNEREX_RULE_TYPE_SPH5133)) == 0)
                res = SOLNEREXModel.SPH5133;

            return res;
        }


        public static String SOLNEREXModel2String(SOLNEREXModel model)
        {
            // Any value outside the six handled below yields this literal, including the -1 that
            // String2SOLNEREXModel returns.
            String res = "TEST";

            // mApp is dereferenced only inside a matching branch, so an unmatched value returns
            // the default even when the cast yields null.
            XF_FWUpdaterSOLNEREX.App mApp = Application.Current as XF_FWUpdaterSOLNEREX.App;

            if (model == SOLNEREXModel.SPH8131A)
                res = mApp.renmerel.lang.GetLabel(LabelID.XF_SOLNEREX_RULE_TYPE_SPH8131A);
            if (model == SOLNEREXModel.SPH8131B)
                res = mApp.renmerel.lang.GetLabel(LabelID.XF_SOLNEREX_RULE_TYPE_SPH8131B);
            if (model == SOLNEREXModel.SPH8132A)
                res = mApp.renmerel.lang.GetLabel(LabelID.XF_SOLNEREX_RULE_TYPE_SPH8132A);
            if (model == SOLNEREXModel.SPH8132B)
                res = mApp.renmerel.lang.GetLabel(LabelID.XF_SOLNEREX_RULE_TYPE_SPH8132B);
            if (model == SOLNEREXModel.SPH8133)
                res = mApp.renmerel.lang.GetLabel(LabelID.XF_SOLNEREX_RULE_TYPE_SPH8133);
            if (model == SOLNEREXModel.SPH5133)
                res = mApp.renmerel.lang.GetLabel(LabelID.XF_SOLNEREX_RULE_TYPE_SPH5133);
            return res;
        }

    }
}
