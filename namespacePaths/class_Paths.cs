using System;					// for accessing GetFolderPath
using System.Diagnostics;		// for accessing diagnostics

namespace namespacePaths
{
	public static class class_Paths
	{

		public static string MyDocuments ()
		// Get the predefined My Documents place
		{
			// Personal is the user's documents folder; the result can be empty if that folder is
			// unavailable.
			string strMyDocs = "";
				
			// use GetFolderPath to retrieve the location of the 
			//  predefined Personal folder.
			
			// the SpecialFolder is a way to tell the method which folder you 
			// require from the list of available folders within Windows. 
			   
			strMyDocs = Environment.GetFolderPath (
				Environment.SpecialFolder.Personal );
				
			return strMyDocs;
		}

		public static string GetApplicationName ()
		// Gets the actual name of the application, and strips off path and .exe
		{
			string strApplicationName;		// need to store the name here temporarily
			Process MyProcess = Process.GetCurrentProcess ();
						
			// ProcessName omits the .exe extension; it reflects the running process, which under a
			// host may differ from this library's name. Mono at times gives its runtime's path
			// (/usr/bin/mono-sgen), so the folder is stripped.
			strApplicationName = System.IO.Path.GetFileName(MyProcess.ProcessName);
			MyProcess = null;

			return strApplicationName;
		}
	}
}
