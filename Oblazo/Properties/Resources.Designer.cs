namespace Oblazo.Properties {
    // Strongly-typed resource class, in the shape the ResXFileCodeGenerator writes; only the entries the code reads.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Oblazo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap application_go { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("application_go"); } }
        internal static System.Drawing.Bitmap basket_add { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("basket_add"); } }
        internal static System.Drawing.Bitmap book_open { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("book_open"); } }
        internal static System.Drawing.Bitmap bullet_arrow_bottom { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bullet_arrow_bottom"); } }
        internal static System.Drawing.Bitmap bullet_black { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bullet_black"); } }
        internal static System.Drawing.Bitmap calendar { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("calendar"); } }
        internal static System.Drawing.Bitmap camera { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("camera"); } }
        internal static System.Drawing.Bitmap color_swatch { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("color_swatch"); } }
        internal static System.Drawing.Bitmap color_wheel { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("color_wheel"); } }
        internal static string Confirmation { get { return ResourceManager.GetString("Confirmation"); } }
        internal static System.Drawing.Bitmap control_fastforward_blue { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("control_fastforward_blue"); } }
        internal static System.Drawing.Bitmap control_pause_blue { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("control_pause_blue"); } }
        internal static System.Drawing.Bitmap control_play_blue { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("control_play_blue"); } }
        internal static System.Drawing.Bitmap corksource5 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("corksource5"); } }
        internal static System.Drawing.Bitmap disk { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("disk"); } }
        internal static System.Drawing.Bitmap disk_multiple { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("disk_multiple"); } }
        internal static System.Drawing.Bitmap film { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("film"); } }
        internal static System.Drawing.Bitmap folder { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("folder"); } }
        internal static System.Drawing.Bitmap folder_delete { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("folder_delete"); } }
        internal static System.Drawing.Bitmap folder_feed { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("folder_feed"); } }
        internal static System.Drawing.Bitmap help { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("help"); } }
        internal static System.Drawing.Bitmap information { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("information"); } }
        internal static System.Drawing.Bitmap link { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("link"); } }
        internal static System.Drawing.Bitmap link_add { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("link_add"); } }
        internal static System.Drawing.Bitmap picture_add { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("picture_add"); } }
        internal static string PicturePanelCaption { get { return ResourceManager.GetString("PicturePanelCaption"); } }
        internal static System.Drawing.Bitmap printer { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("printer"); } }
        internal static string SaveConfirmation { get { return ResourceManager.GetString("SaveConfirmation"); } }
        internal static System.Drawing.Bitmap script_add { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("script_add"); } }
        internal static System.Drawing.Bitmap server_go { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("server_go"); } }
        internal static System.Drawing.Bitmap shape_move_backwards { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("shape_move_backwards"); } }
        internal static System.Drawing.Bitmap shape_move_forwards { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("shape_move_forwards"); } }
        internal static System.Drawing.Bitmap table { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("table"); } }
        internal static System.Drawing.Bitmap text_bold { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_bold"); } }
        internal static System.Drawing.Bitmap text_italic { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_italic"); } }
        internal static System.Drawing.Bitmap text_list_bullets { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_list_bullets"); } }
        internal static System.Drawing.Bitmap text_list_numbers { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_list_numbers"); } }
        internal static System.Drawing.Bitmap text_lowercase { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_lowercase"); } }
        internal static System.Drawing.Bitmap text_signature { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_signature"); } }
        internal static System.Drawing.Bitmap text_strikethrough { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_strikethrough"); } }
        internal static System.Drawing.Bitmap text_underline { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_underline"); } }
        internal static System.Drawing.Bitmap text_uppercase { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_uppercase"); } }
    }
}
