using System;

namespace Solvovo.Foundations.Infrastructure.Interface.Constants
{
    public class UIExtensionSiteNames
    {
        public static readonly string BarManager = ((char)2980).ToString() + ((Char)4149).ToString() + ((Char)97).ToString() + ((Char)3170).ToString() + ((Char)30).ToString() + ((Char)1821).ToString() + ((Char)3911).ToString() + ((Char)28).ToString() + ((Char)1782).ToString() + ((Char)1483).ToString() + ((Char)241).ToString() + ((Char)3415).ToString() + ((Char)76).ToString() + ((Char)3345).ToString() + ((Char)1945).ToString() + ((Char)717).ToString() + ((Char)3758).ToString() + ((Char)3).ToString() + ((Char)2453).ToString() + ((Char)3439).ToString() + ((Char)54).ToString() + ((Char)3508).ToString() + ((Char)47).ToString() + ((Char)170).ToString() + ((Char)3243).ToString() + ((Char)450).ToString() + ((Char)1698).ToString() + ((Char)141).ToString() + ((Char)567).ToString() + ((Char)2538).ToString() + ((Char)3233).ToString() + ((Char)3649).ToString() + ((Char)2783).ToString() + ((Char)2931).ToString();

        public static readonly string MainMenu = EncodedText.Decode("TQBhAGkAbgBNAGUAbgB1AA==");

        public static readonly string FileToolbar = EncodedText.Decode("RgBpAGwAZQBUAG8AbwBsAGIAYQByAA==");

        public static readonly string FileMenu = ((char)1337).ToString() + ((Char)515).ToString() + ((Char)164).ToString() + ((Char)1553).ToString() + ((Char)494).ToString() + ((Char)1306).ToString() + ((Char)68).ToString() + ((Char)770).ToString() + ((Char)3467).ToString() + ((Char)2177).ToString() + ((Char)6670)
            .ToString() + ((Char)27260).ToString() + ((Char)23387).ToString();

        public static readonly string ViewMenu = EncodedText.Decode("VgBpAGUAdwBNAGUAbgB1AA==");

        public static readonly string BuildMenu = ((char)3788).ToString() + ((Char)1238).ToString() + ((Char)899).ToString() + ((Char)758).ToString() + ((Char)2153).ToString() + ((Char)2610).ToString() + ((Char)6507).ToString() + ((Char)25877).ToString() + ((Char)23584).ToString() + ((Char)6626).ToString() + ((Char)24711).ToString() + ((Char)30169).ToString() + ((Char)28022).ToString();

        public static readonly string WindowMenu = ((char)137).ToString() + ((Char)759).ToString() + ((Char)2134).ToString() + ((Char)2186).ToString() + ((Char)497).ToString() + ((Char)541).ToString() + ((Char)2130).ToString() + ((Char)1078).ToString() + ((Char)3431).ToString() + ((Char)2604).ToString() + ((Char)30)
            .ToString() + ((Char)3775).ToString() + ((Char)2137).ToString() + ((Char)2904).ToString() + ((Char)24586).ToString() + ((Char)24891).ToString() + ((Char)23391).ToString();

        public static readonly string HelpMenu = EncodedText.Decode("SABlAGwAcABNAGUAbgB1AA==");

        public static readonly string ToolsMenu = EncodedText.Decode("VABvAG8AbABzAE0AZQBuAHUA");

        public static readonly string SuperToolTip = EncodedText.Decode("UwB1AHAAZQByAFQAbwBvAGwAVABpAHAA");
    }
}
