namespace Oblazo {
    // Strongly-typed resource class, in the shape the ResXFileCodeGenerator writes; only the entries the code reads.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Header {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Oblazo.Header", typeof(Header).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static string Answer { get { return ResourceManager.GetString("Answer"); } }
        internal static string Blank { get { return ResourceManager.GetString("Blank"); } }
        internal static string CoinDescription { get { return ResourceManager.GetString("CoinDescription"); } }
        internal static string ColumnDoesNotExist { get { return ResourceManager.GetString("ColumnDoesNotExist"); } }
        internal static string CultureDescription { get { return ResourceManager.GetString("CultureDescription"); } }
        internal static string Deity { get { return ResourceManager.GetString("Deity"); } }
        internal static string Editor { get { return ResourceManager.GetString("Editor"); } }
        internal static string error { get { return ResourceManager.GetString("error"); } }
        internal static string FaithDescription { get { return ResourceManager.GetString("FaithDescription"); } }
        internal static string GUID { get { return ResourceManager.GetString("GUID"); } }
        internal static string ImageDescription { get { return ResourceManager.GetString("ImageDescription"); } }
        internal static string InvalidRow { get { return ResourceManager.GetString("InvalidRow"); } }
        internal static string LetterDescription { get { return ResourceManager.GetString("LetterDescription"); } }
        internal static string MarketDescription { get { return ResourceManager.GetString("MarketDescription"); } }
        internal static string Modifier { get { return ResourceManager.GetString("Modifier"); } }
        internal static string NationDescription { get { return ResourceManager.GetString("NationDescription"); } }
        internal static string NextTable { get { return ResourceManager.GetString("NextTable"); } }
        internal static string NoteDescription { get { return ResourceManager.GetString("NoteDescription"); } }
        internal static string Organization { get { return ResourceManager.GetString("Organization"); } }
        internal static string PeopleDescription { get { return ResourceManager.GetString("PeopleDescription"); } }
        internal static string PrintTemplate { get { return ResourceManager.GetString("PrintTemplate"); } }
        internal static string ProjectDescription { get { return ResourceManager.GetString("ProjectDescription"); } }
        internal static string Question { get { return ResourceManager.GetString("Question"); } }
        internal static string Result { get { return ResourceManager.GetString("Result"); } }
        internal static string Roll { get { return ResourceManager.GetString("Roll"); } }
        internal static string Space { get { return ResourceManager.GetString("Space"); } }
        internal static string SpeciesDescription { get { return ResourceManager.GetString("SpeciesDescription"); } }
        internal static string StatusWriting { get { return ResourceManager.GetString("StatusWriting"); } }
        internal static string TableDescription { get { return ResourceManager.GetString("TableDescription"); } }
        internal static string TableImportError { get { return ResourceManager.GetString("TableImportError"); } }
        internal static string Worldbuilding { get { return ResourceManager.GetString("Worldbuilding"); } }
        internal static string Writing { get { return ResourceManager.GetString("Writing"); } }
    }
}
