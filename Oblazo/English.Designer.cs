namespace Oblazo {
    // Strongly-typed resource class, in the shape the ResXFileCodeGenerator writes; only the entries the code reads.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class English {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Oblazo.English", typeof(English).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap accept { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("accept"); } }
        internal static string AddPage { get { return ResourceManager.GetString("AddPage"); } }
        internal static string All2 { get { return ResourceManager.GetString("All2"); } }
        internal static System.Drawing.Bitmap application_form_add { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("application_form_add"); } }
        internal static System.Drawing.Bitmap application_form_edit { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("application_form_edit"); } }
        internal static string AreYouSure { get { return ResourceManager.GetString("AreYouSure"); } }
        internal static string AreYouSure2 { get { return ResourceManager.GetString("AreYouSure2"); } }
        internal static string AreYouSureBackup { get { return ResourceManager.GetString("AreYouSureBackup"); } }
        internal static string AreYouSureVisual { get { return ResourceManager.GetString("AreYouSureVisual"); } }
        internal static string BackUp { get { return ResourceManager.GetString("BackUp"); } }
        internal static string BadFilter { get { return ResourceManager.GetString("BadFilter"); } }
        internal static string BlankString { get { return ResourceManager.GetString("BlankString"); } }
        internal static System.Drawing.Bitmap book_link { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("book_link"); } }
        internal static string Both { get { return ResourceManager.GetString("Both"); } }
        internal static string BuildingIndex { get { return ResourceManager.GetString("BuildingIndex"); } }
        internal static string ByPageName { get { return ResourceManager.GetString("ByPageName"); } }
        internal static string BySource { get { return ResourceManager.GetString("BySource"); } }
        internal static string ByText { get { return ResourceManager.GetString("ByText"); } }
        internal static string CannotMakeLink { get { return ResourceManager.GetString("CannotMakeLink"); } }
        internal static string Caution { get { return ResourceManager.GetString("Caution"); } }
        internal static System.Drawing.Bitmap chart_curve { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("chart_curve"); } }
        internal static System.Drawing.Bitmap color_swatch { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("color_swatch"); } }
        internal static string CtrlLink { get { return ResourceManager.GetString("CtrlLink"); } }
        internal static string DaysSinceLastEdit { get { return ResourceManager.GetString("DaysSinceLastEdit"); } }
        internal static string Destinations { get { return ResourceManager.GetString("Destinations"); } }
        internal static string Dupe { get { return ResourceManager.GetString("Dupe"); } }
        internal static string EditPage { get { return ResourceManager.GetString("EditPage"); } }
        internal static string Electronic { get { return ResourceManager.GetString("Electronic"); } }
        internal static System.Drawing.Bitmap email { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("email"); } }
        internal static System.Drawing.Bitmap email_edit { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("email_edit"); } }
        internal static string error { get { return ResourceManager.GetString("error"); } }
        internal static string ErrorShowLink { get { return ResourceManager.GetString("ErrorShowLink"); } }
        internal static string ErrorTryLink { get { return ResourceManager.GetString("ErrorTryLink"); } }
        internal static System.Drawing.Bitmap female { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("female"); } }
        internal static System.Drawing.Bitmap house_go { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("house_go"); } }
        internal static string ImportWarning { get { return ResourceManager.GetString("ImportWarning"); } }
        internal static string Index { get { return ResourceManager.GetString("Index"); } }
        internal static System.Drawing.Bitmap key_add { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("key_add"); } }
        internal static string Less { get { return ResourceManager.GetString("Less"); } }
        internal static System.Drawing.Bitmap link2 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("link2"); } }
        internal static string LINK_INVALID { get { return ResourceManager.GetString("LINK_INVALID"); } }
        internal static string LINK_INVALID2 { get { return ResourceManager.GetString("LINK_INVALID2"); } }
        internal static string LogLinkEndError { get { return ResourceManager.GetString("LogLinkEndError"); } }
        internal static System.Drawing.Bitmap male { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("male"); } }
        internal static string MaxKeywords { get { return ResourceManager.GetString("MaxKeywords"); } }
        internal static string More { get { return ResourceManager.GetString("More"); } }
        internal static string NewPage { get { return ResourceManager.GetString("NewPage"); } }
        internal static string NoPage { get { return ResourceManager.GetString("NoPage"); } }
        internal static string NotRegistered { get { return ResourceManager.GetString("NotRegistered"); } }
        internal static string NotVisual { get { return ResourceManager.GetString("NotVisual"); } }
        internal static string NoWord { get { return ResourceManager.GetString("NoWord"); } }
        internal static string Pages { get { return ResourceManager.GetString("Pages"); } }
        internal static System.Drawing.Bitmap pictures { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pictures"); } }
        internal static string Print { get { return ResourceManager.GetString("Print"); } }
        internal static string RandomStuff { get { return ResourceManager.GetString("RandomStuff"); } }
        internal static string RegFail { get { return ResourceManager.GetString("RegFail"); } }
        internal static string RegOK { get { return ResourceManager.GetString("RegOK"); } }
        internal static string Saved { get { return ResourceManager.GetString("Saved"); } }
        internal static string Saving { get { return ResourceManager.GetString("Saving"); } }
        internal static string SearchOptions { get { return ResourceManager.GetString("SearchOptions"); } }
        internal static string SearchOptionsHide { get { return ResourceManager.GetString("SearchOptionsHide"); } }
        internal static string SeriousIndexError { get { return ResourceManager.GetString("SeriousIndexError"); } }
        internal static string ShiftLink { get { return ResourceManager.GetString("ShiftLink"); } }
        internal static string ShowDetails1 { get { return ResourceManager.GetString("ShowDetails1"); } }
        internal static string ShowDetails2 { get { return ResourceManager.GetString("ShowDetails2"); } }
        internal static string Space { get { return ResourceManager.GetString("Space"); } }
        internal static System.Drawing.Bitmap star { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("star"); } }
        internal static System.Drawing.Bitmap stargrey { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stargrey"); } }
        internal static string StoryStatus { get { return ResourceManager.GetString("StoryStatus"); } }
        internal static string Submissions { get { return ResourceManager.GetString("Submissions"); } }
        internal static System.Drawing.Bitmap text_dropcaps { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_dropcaps"); } }
        internal static string Title { get { return ResourceManager.GetString("Title"); } }
        internal static string UnableToCreateDir { get { return ResourceManager.GetString("UnableToCreateDir"); } }
        internal static string Untitled { get { return ResourceManager.GetString("Untitled"); } }
        internal static System.Drawing.Bitmap user_red { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("user_red"); } }
        internal static System.Drawing.Bitmap vcard { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("vcard"); } }
        internal static System.Drawing.Bitmap weather_clouds { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("weather_clouds"); } }
        internal static System.Drawing.Bitmap weather_rain { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("weather_rain"); } }
        internal static System.Drawing.Bitmap weather_snow { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("weather_snow"); } }
        internal static System.Drawing.Bitmap weather_sun { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("weather_sun"); } }
        internal static string Web { get { return ResourceManager.GetString("Web"); } }
        internal static System.Drawing.Bitmap zoom { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zoom"); } }
    }
}
