using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using CoreUtilities;

namespace Oblazo
{
    /// <summary>
    /// The user's settings, kept in SettingsPath\userinfo.xml. Every reader loads them afresh, and
    /// a change is kept by SaveUserInfo. Fonts are kept as text (as FontConverter writes them).
    /// </summary>
    public class UserInfo
    {
        public enum UserMode { TESTING, NORMAL, ADVANCED }

        public UserMode userMode = UserMode.NORMAL;
        public string UserName = Environment.UserName;
        public string Goobers;
        public bool Logging = true;
        public string TableVersion = "";
        public string LastNotebook = "";
        public string LastSection = "";
        public string HomePage = "";
        public string BlogEmailAddress = "";
        public string DateFormat = "D";
        public string RandomTableToUse = "";
        public bool MainWindowMaximized;
        public bool ShowFeedbackForm;
        public bool ShowHelpPanel;
        public bool ShowTitleBar = true;
        public bool ShowFormatBar = true;
        public bool ShowNavBar = true;
        public bool PageNumOnFirstPage;
        public bool PagePrintPageNums;
        public RichTextBoxLinks.RichTextBoxEx.PageNumPrintPosition PageNumPrintPosition = RichTextBoxLinks.RichTextBoxEx.PageNumPrintPosition.BottomRight;
        /// <summary>The device this copy runs on; pages of another device open read-only.</summary>
        public _Header.devicetype DeviceLabel = _Header.devicetype.DEVICEA;
        public Size KeywordFormSize = new Size(300, 400);
        public string DefaultFontText = "Times New Roman, 12pt";
        public string Heading1Text = "Times New Roman, 20pt, style=Bold";
        public string Heading2Text = "Times New Roman, 16pt, style=Bold";
        public string Heading3Text = "Times New Roman, 14pt, style=Bold, Italic";
        public string Heading4Text = "Times New Roman, 12pt, style=Bold, Italic";
        /// <summary>
        /// "page type=template page name" pairs, read by GetPageTemplateName.
        /// </summary>
        public string[] PageTemplates = new string[0];

        [XmlIgnore] public Font DefaultFont { get { return ToFont(DefaultFontText); } }
        [XmlIgnore] public Font Heading1 { get { return ToFont(Heading1Text); } }
        [XmlIgnore] public Font Heading2 { get { return ToFont(Heading2Text); } }
        [XmlIgnore] public Font Heading3 { get { return ToFont(Heading3Text); } }
        [XmlIgnore] public Font Heading4 { get { return ToFont(Heading4Text); } }

        static Font ToFont(string text)
        {
            return (Font)new FontConverter().ConvertFromInvariantString(text);
        }

        /// <summary>
        /// The template page chosen for a page type (a _Header.pagetype); null when there is none.
        /// </summary>
        public string GetPageTemplateName(Enum pageType)
        {
            foreach (string pair in PageTemplates)
            {
                if (pair.StartsWith(pageType + "=")) return pair.Substring(pageType.ToString().Length + 1);
            }
            return null;
        }

        static string FileName { get { return Path.Combine(new Paths().SettingsPath, "userinfo.xml"); } }

        public static UserInfo LoadUserInfo()
        {
            return (UserInfo)General.DeSerialize(FileName, typeof(UserInfo)) ?? new UserInfo();
        }

        public static void SaveUserInfo(UserInfo u)
        {
            General.Serialize(u, FileName);
        }
    }
}
