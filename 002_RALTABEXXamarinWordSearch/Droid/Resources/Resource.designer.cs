// The head's Android resource ids, as aapt numbers them for Resources/ (layout/toolbar.xml,
// values/styles.xml, mipmap-hdpi/icon.png).
namespace RALTABEX.Xamarin.WordSearch.Droid
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int toolbar = 0x7f040000;
        }

        public partial class Layout
        {
            public const int toolbar = 0x7f030000;
        }

        public partial class Mipmap
        {
            public const int icon = 0x7f020000;
        }

        public partial class Style
        {
            public const int MainTheme = 0x7f050000;
            public const int Theme_Splash = 0x7f050001;
        }
    }
}
