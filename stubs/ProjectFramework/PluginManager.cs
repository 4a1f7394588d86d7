// Stand-in for the ProjectFramework plug-in library (PluginManager, ProjectFrameworkApp), an
// outside library that cannot be had. An add-in here is a "*.addin.dll" in the add-in folder
// (relative to keeper.exe) with a public class implementing IAddin; each add-in gets an item
// under Tools > Plug-Ins that runs it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ProjectFramework
{
    public interface IAddin
    {
        string MenuText { get; }
        void Run(ProjectFrameworkApp app);
    }

    /// <summary>What an add-in sees of the program.</summary>
    public class ProjectFrameworkApp
    {
        public Oblazo.fMain ProjectFramework;
    }

    public class PluginManager
    {
        public Oblazo.fMain ProjectFramework;
        public ProjectFrameworkApp m_FrameworkApp;
        List<IAddin> addins = new List<IAddin>();

        public bool LoadAddAddinAssemblyInfo(string sFolder)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sFolder);
            foreach (string file in Directory.GetFiles(folder, "*.addin.dll"))
            {
                try
                {
                    foreach (Type type in Assembly.LoadFrom(file).GetExportedTypes())
                        if (typeof(IAddin).IsAssignableFrom(type) && !type.IsAbstract)
                            addins.Add((IAddin)Activator.CreateInstance(type));
                }
                catch (Exception ex)
                {
                    namespaceLogs.Logs.Line("Add-in " + file + " not loaded: " + ex.Message);
                }
            }
            return addins.Count > 0;
        }

        public void LoadAddinMenus()
        {
            foreach (IAddin addin in addins)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(addin.MenuText);
                item.Tag = addin;
                item.Click += ProjectFramework.menuItemPlugin_Click;
                ProjectFramework.plugIns.DropDownItems.Add(item);
            }
        }

        public void InvokeMenu(ref object sender)
        {
            ((IAddin)((ToolStripItem)sender).Tag).Run(m_FrameworkApp);
        }
    }
}
