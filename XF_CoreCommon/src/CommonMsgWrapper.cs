/*
 * Looks up the platform message parser and factory once through Xamarin.Forms DependencyService
 * and keeps them in shared static fields.
 */
using XF_CoreCommon;

namespace XF_CoreCommon
{
   public class CommonMsgWrapper
    {
        public static IMsgParserWrap MsgParserWrap = Xamarin.Forms.DependencyService.Get<IMsgParserWrap>();
        public static IMsgFactoryWrap MsgFactoryWrap = Xamarin.Forms.DependencyService.Get<IMsgFactoryWrap>();
    }
}
