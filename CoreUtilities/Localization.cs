/*
 * Localizes WinForms objects by using each object's Tag as a key into the embedded ".English"
 * string resources, then writes "done" into the Tag so later calls leave the object alone. Forms,
 * toolbar buttons and menu items each get their own handling; any other object has its Text set
 * through General's field helpers.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Globalization;

namespace CoreUtilities
{
  public class Localization
  {
    public static string APP_NAME = "Oblazo";
	  /// <summary>
	  /// Static initializers run in textual order, so APP_NAME is already set here; changing it
	  /// later does not rebuild this manager.
	  /// </summary>
	  private static ResourceManager m_rm = new ResourceManager(APP_NAME + ".English", Assembly.GetExecutingAssembly());
    private CultureInfo m_EnglishCulture = new CultureInfo("en-US");


    public static string GetString(string sID) 
    {
      return m_rm.GetString(sID);
    }

    public static void SetControlString(object sender, ImageList imageList)
    {
      CheckControl(sender, imageList);
    }

    private static void CheckControl(object oSub, ImageList imageList)
		{
			string strTag = "";
      strTag = CoreUtilities.General.GetFieldValue("Tag", oSub);
      // A missing, empty or already "done" tag makes the call a no-op.
      if ((strTag == null) || (strTag == "") || (strTag == "done"))
        return;
      try 
      {
        // This only matches a form whose direct base is Form; any other form falls through to the
        // generic branch.
        if (oSub.GetType().BaseType == typeof(System.Windows.Forms.Form))
        {
          ((Form)oSub).Text = GetString(strTag);
          CoreUtilities.General.SetFieldValue("Tag", oSub, "done");
        }
        else if (oSub.GetType() == typeof(ToolStripButton))
        {
          if (strTag == "NT")
            strTag = "0";
          
          // A non-numeric tag leaves the button image unchanged, but the tooltip is still looked
          // up.
          try 
          {
            int h = Int32.Parse(strTag);
            ((ToolStripButton)oSub).Image = imageList.Images[h];
          }
          catch(System.Exception)
          {
          }

          // For tag "3" the key is "TIP_3".
          string sToolTip = GetString("TIP_" + strTag);
          if ((sToolTip != null) && (sToolTip != ""))
          {
            ((ToolStripButton)oSub).ToolTipText = "";
            ((ToolStripButton)oSub).ToolTipText = sToolTip;
          }
          ((ToolStripButton)oSub).Tag = "done";
        }
        else if (oSub.GetType() == typeof(ToolStripMenuItem))
        {
          if (strTag == "NT")
            strTag = ((ToolStripMenuItem)oSub).Text + strTag;
          else
          {

            try 
            {
              strTag = GetString(strTag);
            }
            catch(System.Exception)
            {
            }
          }
          ((ToolStripMenuItem)oSub).Text = strTag;
          ((ToolStripMenuItem)oSub).Tag = "done";
        }
        else
        {
          string strNewText = GetString(strTag);
          CoreUtilities.General.SetFieldValue("Text", oSub, strNewText);
          CoreUtilities.General.SetFieldValue("Tag", oSub, "done");
        }
			}
			catch
			{
			}
		}
  }
}
