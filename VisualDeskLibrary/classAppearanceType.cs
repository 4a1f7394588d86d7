/*
 * Holds a note colour scheme as public fields that XmlSerializer reads and writes, with read-only
 * properties that turn the stored strings into Color and Font objects. XmlSerializer skips the
 * converting properties because they have no setter. Fields missing from a file keep the defaults
 * set here.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace VisualDeskLibrary
{
    /// <summary>
    /// A note colour scheme, read from settings\&lt;name&gt;.xma. Colours are stored as HTML names
    /// ("SkyBlue", "#202020") and fonts as "family,size,style"; the lower-case members give them as
    /// Color and Font.
    /// </summary>
    [XmlRoot("classAppearanceType", Namespace = "", IsNullable = false)]
    public class classAppearanceType
    {
        public int nHeaderHeight = 18;
        public BorderStyle HeaderBorderStyle = BorderStyle.FixedSingle;
        public BorderStyle mainPanelBorderStyle = BorderStyle.Fixed3D;
        public BorderStyle richTextBorderStyle = BorderStyle.None;
        public string Image;
        public DrawingTest.Appearance.structGradient timelineGradient;

        /// <summary>
        /// Each font string is a family, a size and a style, separated by commas. The size always
        /// uses a dot as the decimal point, whatever the machine's culture.
        /// </summary>
        public string CaptionFont = "Arial,8.25,Bold";
        public string TextFont = "Arial,9,Regular";
        public string DayFont = "Arial,8,Regular";
        public string MonthFont = "Arial,9,Bold";
        public string CaptionBackground = "SkyBlue";
        public string CaptionForeground = "Black";
        public string MainBackground = "AliceBlue";
        public string TextColor = "Black";
        public string TimelineZoomOutPanelBackground = "WhiteSmoke";
        public string MonthFontColor = "Navy";

        /// <summary>
        /// Every read builds a new Font or parses the colour again, so a change to a string field
        /// shows up on the next read.
        /// </summary>
        public Font captionFont { get { return ToFont(CaptionFont); } }
        public Font textFont { get { return ToFont(TextFont); } }
        public Font dayFont { get { return ToFont(DayFont); } }
        public Font monthFont { get { return ToFont(MonthFont); } }
        public Color captionBackground { get { return ColorTranslator.FromHtml(CaptionBackground); } }
        public Color captionForeground { get { return ColorTranslator.FromHtml(CaptionForeground); } }
        public Color mainBackground { get { return ColorTranslator.FromHtml(MainBackground); } }
        public Color textColor { get { return ColorTranslator.FromHtml(TextColor); } }
        public Color timelineZoomOutPanelBackground { get { return ColorTranslator.FromHtml(TimelineZoomOutPanelBackground); } }
        public Color monthFontColor { get { return ColorTranslator.FromHtml(MonthFontColor); } }

        static Font ToFont(string s)
        {
            // For example, "Arial,8.25,Bold" splits into "Arial", "8.25" and "Bold", which gives
            // Arial at 8.25 points in FontStyle.Bold. The style part must be a FontStyle member
            // name.
            string[] parts = s.Split(',');
            return new Font(parts[0], float.Parse(parts[1], CultureInfo.InvariantCulture),
                (FontStyle)Enum.Parse(typeof(FontStyle), parts[2]));
        }
    }
}
