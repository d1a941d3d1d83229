/*
 * Holds a used flag and a localized name numbered from one, so index 0 gets "1".
 */
namespace XF_CoreShared
{
    public class LiveMemParams
    {
        public LiveMemParams(int i)
        {
            bUsed = false;
            name = LanguageManager.Instance.GetLabel(LabelID.MENU_LIVE) + " " + (i + 1).ToString();
        }
        public bool bUsed;
        public string name;
    }
}
