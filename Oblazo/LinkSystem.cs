/**
* This code exists to provide a two way linking system so that if a link to a target becomes "stale" it will
* be invalidated in the source documents that refer to it.
*
* */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

using System.IO;
using CoreUtilities;
using namespaceLogs;

namespace Oblazo
{
	/// <summary>
	/// The root element name for serializing the table is set to LinkTable with no namespace.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute("LinkTable", Namespace="", IsNullable=false)]
	public class LinkTable
    {
        /// <summary>
        /// Its an arraylist of LinkTableRecords
        /// </summary>
        ArrayList  Links;

        String sFileName;

        #region Constructors
            public LinkTable()
            {
                namespaceLogs.Logs.Line("LinkTable constructor called. This one should only be called on classImage pagetypes");

                // Initialize all variables;
                Links= new System.Collections.ArrayList( );
                LinkTableRecord[] x = new LinkTableRecord[ 10 ];

            }

			/// <summary>
			/// This loads all records from sFile when it exists. Record order in the file defines
			/// each record's index.
			/// </summary>
			public LinkTable(string sFile)
			{
                sFileName = sFile;

                // Initialize all variables

                Links = new System.Collections.ArrayList();

                // Load any existing ones here
                LinkTableRecord[] x; 
			
                if ( File.Exists(sFileName))
                {
                    x= (LinkTableRecord[])General.DeSerialize(sFileName ,typeof(LinkTableRecord[]));
                    // If deserializing gives null, the table simply starts empty.
                    if ( x != null )
                    {
                        Links.AddRange(x);
                    }
                }
                else
                {
                    // A missing file is created at once as an empty table, so later loads find a
                    // file.
                    this.Save();
                }


			}

        
        #endregion
        /// <summary>
        /// This is useful for manually setting the contents of the linktable from an array
        /// </summary>
        /// <param name="newArray"></param>
        public void SetArrayList(LinkTableRecord[] newArray)
        {
            if (newArray == null )
            {
                // Null is allowed here and leaves the table empty.
                namespaceLogs.Logs.Line("classImage needs to be able to pass null newArrays in");
            }
            // This resets the entire contents of the table object arraylist
            Links = new System.Collections.ArrayList();

            if (newArray != null)
            {
                Links.AddRange(newArray);
            }
        }	// Eof SetARray

        /// <summary>
        /// This function returns a copy of the entire contents of the object arraylist
        /// </summary>
        /// <returns></returns>
        public LinkTableRecord[] SetArray()
        {
            // This returns a new array, but its elements are the same record objects held in
            // Links. Changing a record through the array changes the table.
            LinkTableRecord[] x = new LinkTableRecord[this.Count()];
            Links.CopyTo(x);
            return x;
        } // Eof SetArray();

		public bool Save()
		{
            LinkTableRecord[] x = new LinkTableRecord[this.Count()];
            Links.CopyTo(x);

            // With an empty file name nothing is written, yet true is still returned.
            if (sFileName !="" )
            {
                General.Serialize(x, sFileName);
                namespaceLogs.Logs.LineF("LinksTable {0} saved" ,sFileName );
            }

            // The result is true on every path that returns normally.
            return true;
		}


        #region Public Record Accessors
        /// <summary>
        /// returns the new key, or "-1" if an error
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public string  AddLinkTableRecord(LinkTableRecord record)
		{
 
            if ( record == null )
            {
                throw new Exception("AddLinkTableRecord record passed in null!");
            }

            // A new key is always the current record count. Records are never removed, because
            // deletion only flags them, so a record's key stays equal to its position in Links.
            // For example, with keys 0, 1 and 2 stored, the next key is "3" and the record lands
            // at index 3.
            int i = NewIndex();

			string key = i.ToString();

			record.sKey = key;

			Links.Add(record);

            int x = int.Parse(key);
            namespaceLogs.Logs.LineF("Record with text = {0} added with new key {1}. Remember table is STILL not saved. You have to do that manually", record.sText, x.ToString());
            return x.ToString (); // note this is the new link key which we are sure is not taken.

		}

		public  LinkTableRecord GetLinkTableRecord( string sKey )
		{
            if (sKey == null)
            {
                throw new Exception("GetLinkTableRecord null key passed in");
            }

			int i;
            try
            {
                i = int.Parse(sKey);

                // The key is used directly as a list index, so this depends on key and position
                // staying equal. An out-of-range key gives null rather than an exception.
                if (i >= Count() || i < 0)
                {
                    return null;
                }
            

                // Check that its not flagged as DELETED
                if (((LinkTableRecord)Links[i]).linkType == LinkType.DELETED)
                {
                    namespaceLogs.Logs.LineF("GetLinkTableRecord sKey={0} was previously deleted, so we return null", sKey);
                    return null;
                }
                
            return (LinkTableRecord) Links[i];
            }
            catch (Exception e)
            {
                // A key that is not a number, like "abc", fails in int.Parse and is rethrown here
                // with the key in the message.
                throw new Exception(String.Format("GetLinkTableRecord key {0} passed in was not a number string. Exception details {1}", sKey, e.ToString()));
            }
		}
       
        /// <summary>
        /// -1 on failure
        /// </summary>
        /// <param name="sKey"></param>
        /// <param name="record"></param>
        /// <returns></returns>
		public int SetLinkTableRecord( string sKey, LinkTableRecord record )
		{
            if (sKey == null)
            {
                throw new Exception("SetLinkTableRecord sKey was null");
            }

            if (record == null)
            {
                throw new Exception("SetLinkTableRecord record was null");
            }
            
            // The caller's record gets its sKey overwritten here, even when no match is found and
            // -1 is returned.
            record.sKey = sKey;

            namespaceLogs.Logs.LineF("Count = {0}", Links.Count );

                        int i;
			for ( i = 0; i < Links.Count; i++ )
			{
                try { 
				// Unlike GetLinkTableRecord, this finds the record by comparing sKey in a linear
				// scan, not by index.
				if ( ((LinkTableRecord)Links[i]).sKey == sKey )
				{

                    // No point in updating an existing record that was previously marked as deleted. OK we could but...
                    if (((LinkTableRecord)(Links[i])).linkType == LinkType.DELETED)
                    {
                        namespaceLogs.Logs.LineF("SetLinkTableRecord for {0} sKey found it but this entry was deleted previously so we return -1", sKey);
                        // A record flagged DELETED cannot be replaced. Deletion is therefore
                        // permanent, and deleting the same key twice returns false.
                        return -1;
                    }
					Links[i] = record;
                    namespaceLogs.Logs.LineF("SetLinkTableRecord Found a match for {0} key at i={1}", sKey, i);
                    return int.Parse(sKey); 
				}
                }
                catch (Exception e)
                {
                    // An exception for one entry is logged and the scan moves on to the next
                    // entry.
                    namespaceLogs.Logs.Line("SetLinKTableRecord Exception = " + e.ToString());
                }
			}
            namespaceLogs.Logs.LineF("SetLinkTableRecord sKey = {0} was never found.", sKey);
            return -1; // i.e. not found. You should be calling add not set.

		}// Eof SetLinkTableRecord(string,LinkTableRecord)

		public bool  DeleteLinkTableRecord( string sKey )
		{
            if (sKey == null)
            {
                throw new Exception("DeleteLinkTableRecord sKey was null " + sKey);
            }


			// In our implemetation. We don't actually delete the record
			// For Reasons of referential integrity we just mark it as deleted
            LinkTableRecord x =  new LinkTableRecord();
            x.linkType = LinkType.DELETED;
            
            if (SetLinkTableRecord(sKey,x) != -1 )
            {
                namespaceLogs.Logs.LineF("DeleteLinkTableRecord sKey = {0} DELETED SUCCESFULLY", sKey);
            }
            else
            {
                namespaceLogs.Logs.LineF("DeletelinkTableREcord sKey = {0} was never found", sKey);
                return false; // SetLinkTableRecord did not find it.
            }
            // Save ourselves.
            this.Save();

            x = null;
			return true;
		}// Eof DeleteLinkTableRecord


        public LinkTableRecord LookupAlternateTable(String sTableFileName, string sKey)
        {

            if (!File.Exists(sTableFileName))
            {
                throw new Exception("LookupAlternateTable sTableFileName did not exist");
            }

            if (sTableFileName == null)
            {
                throw new Exception("LookupAlternateTable sTableFileName was null");
            }

            if (sKey == null)
            {
                throw new Exception("LookupAlternateTable sKey was null");
            }

            namespaceLogs.Logs.LineF("-----------------------\r\n LookupAlternateTable sTableFileName = >{0}< sKey = >{1}<", sTableFileName, sKey);
            // First load other table
            LinkTable OtherLinks = new Oblazo.LinkTable(sTableFileName);

            LinkTableRecord x = null;

            // Now Look up sKey
            int i;
            for ( i=0; i<OtherLinks.Links.Count; i++ )
            {
                try
                {
                    // This match is by sKey and does not check for DELETED, so a deleted
                    // placeholder can be returned from here.
                    if (((LinkTableRecord)OtherLinks.Links[i]).sKey == sKey)
                    {
                        x = (LinkTableRecord)OtherLinks.Links[i];
                        namespaceLogs.Logs.LineF("LookupAlternateTable Found a match for {0} key at i={1}", sKey, i);
                        return x;
                    }
                }
                catch (Exception e)
                {
                    namespaceLogs.Logs.Line("SetLinKTableRecord Exception = " + e.ToString());
                }

            } // Eof for
            
            namespaceLogs.Logs.LineF("Did not find sKey >{0}<", sKey);
            // Null means the key was not present in the other table.
            return null; // null = not found;
        }

        #endregion

        #region Public Table Functions
		public int Count()
		{
			return Links.Count;
		}

		/// <summary>
		/// This equals Count because keys are positions in a list that only grows.
		/// </summary>
		public int NewIndex()
		{
			return Count();
        }


        #endregion

    } // Eof Class LinkTable
	
	/// <summary>
	/// Records are stored as XML elements named LinkTableRecord with no namespace.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute("LinkTableRecord", Namespace="", IsNullable=false)]
	public class LinkTableRecord
	{
        
		// The text label that is displayed as the link
		public string		sText;

		//   The actual file we are linking to either a .oblazo file or an .XLINK file 
        // if its an XLINK file then it must reside in appropriate folder, and its filenamealone will be in the sFileName param
        public string sFileName;
		
		// Could be page (i.e.another .worgan file), Webpage, or executable program (even another AddressBook)
		public LinkType 	linkType;
		
		// This is either going to be an existing Shortcut ID or -1, and remarks are then required
		public int			nBookmarkKey;


		// The unique ID of this record (also its location in the array of records)
		public string		sKey;


        // The Source document or page, which means that we will need to invalidate the link (mark it grey) if the source page is deleted.
        // if -1 its free-floating and only exists in the .XLINK file
        public string sSource;

        public string sExtra;
		private bool Status;  


        /// <summary>
        /// Every new record starts out marked as a valid link.
        /// </summary>
        public LinkTableRecord()
        {
            // Certain calls to this class cannot pass in a lot of values (we have to use the default record
            // for this when passing in an image via first view or classImage rightclick data image.
            bStatus = true;
        }


        #region Status
        /// <summary>
        /// This label is what a property grid shows for bStatus.
        /// </summary>
        [System.ComponentModel.DisplayName("Link Still Valid?")]
        public bool bStatus
        {
            get { return Status; }
            set { Status = value; }
        }
        #endregion

    }

    #region Enums

    public enum LinkType
    {
        PAGE, // Local file on this computer only (can be opened in same folder same filename).
        FILE, // Can be shared across network
        WEB, // Any URL (can use shell to browse)
        POPUP, // i.e. Pops up a Worganizer page 
        /// <summary>
        /// Records of this type are placeholders for deleted links. Get and Set treat them as
        /// absent.
        /// </summary>
        DELETED,  // Not a true user enum, created so we don't actually delete records - we just mark them as deleted. 	
        INTENTPAD, VDMemory, UNKNOWN,
        // Names other versions use for the kinds above (XmlSerializer writes the first name of a value),
        // as the notebook window follows them: a page opened in the window (INTENTPAD) or in the
        // popup viewer (PAGE), a file, a web address (a text linked to itself)
        WordLink = INTENTPAD, Page = INTENTPAD, MultiLink = PAGE, PagePopup = PAGE, GUID = PAGE,
        File = FILE, ANYFILE = FILE, NotebookPages = FILE, PageLink = FILE,
        Web = WEB, web = WEB, WEBLINK = WEB, URLLink = WEB, LinkToString = WEB
    }

    #endregion
}
