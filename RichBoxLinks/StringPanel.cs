/*
 * A Windows Forms panel for editing a list of strings: a strip across the top holds a text box
 * with Add and Remove buttons, and a list box fills the rest. The child controls are only built in
 * OnCreateControl, so the StringList and ForKeywords setters just store their values until then,
 * and creation applies them. Each add or remove rebuilds the stored array from the list box, so
 * StringList returns the edited contents in the list's sorted order. Double-clicking an item
 * raises DataChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RichBoxLinks
{
	[ToolboxBitmap(typeof(RichBoxLinks.stringPanel))]
	[ToolboxItem(true)]
	public class stringPanel : System.Windows.Forms.Panel
	{	
		/// <summary>
		/// Replaced by a new array after each add or remove rather than changed in place.
		/// </summary>
		private string[] stringList;
		private bool forKeywords = false;
		
		[Bindable(true)]
		[Category("StringPanel")]
		[Description("The list of strings sent in and returned with modifications")]
		public string[] StringList
		{
			get{
				return stringList;
			}
			set
			{
				stringList = value;
				// list is null before OnCreateControl runs, and creation loads the stored array
				// itself.
				if (list != null)
				{
					list.Items.Clear();
					list.Items.AddRange(stringList);
					// Once Sorted is true the ListBox keeps items alphabetical, and later Add
					// calls insert in sorted position.
					list.Sorted = true;
				}
			}
		}
		
		[Category("StringPanel")]
		[Description("If true then double click 'exit' is enabled and the strings in the list can be multi-selected")]
		[Bindable(true)]
		public bool ForKeywords 
		{
			get{
				return forKeywords;
			}
			set{
				forKeywords = value;
				if (list != null)
				{
					// Single selection when false; when true, each click toggles one item so
					// several can be selected.
					if (!forKeywords)
						list. SelectionMode = SelectionMode.One;
					else
					{
						list. SelectionMode = SelectionMode.MultiSimple;
					}
				}
			}
		}
		
		private System.Windows.Forms.TextBox addText;
		[Category("StringPanel")]
		[Description("If true then double click 'exit' is enabled and the strings in the list can be multi-selected")]
		[Bindable(true)]
		public System.Windows.Forms.TextBox AddText
		{
			get{
				return addText;
			}
			set{
				addText = value;
			}
		}

		private System.Windows.Forms.ListBox list;
		[Category("StringPanel")]
		[Description("If true then double click 'exit' is enabled and the strings in the list can be multi-selected")]
		[Bindable(true)]
		public System.Windows.Forms.ListBox List
		{
			get{
				return list;
			}
			set{
				list = value;
			}
		}
		
        private System.Windows.Forms.Button addTextButton;
        [Category("StringPanel")]
		[Description("If true then double click 'exit' is enabled and the strings in the list can be multi-selected")]
		[Bindable(true)]
        public System.Windows.Forms.Button AddTextButton
		{
			get{
				return addTextButton;
			}
			set{
				addTextButton = value;
			}
		}
		
        private System.Windows.Forms.Button removeFromListButton;
		[Category("StringPanel")]
		[Description("If true then double click 'exit' is enabled and the strings in the list can be multi-selected")]
		[Bindable(true)]
        public System.Windows.Forms.Button RemoveFromListButton
		{
			get{
				return removeFromListButton;
			}
			set{
				removeFromListButton = value;
			}
		}
		
		private System.Windows.Forms.Panel innerPanel;
		[Category("StringPanel")]
		[Description("If true then double click 'exit' is enabled and the strings in the list can be multi-selected")]
		[Bindable(true)]
        public System.Windows.Forms.Panel InnerPanel
		{
			get{
				return innerPanel;
			}
			set{
				innerPanel = value;
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			
            // Any controls assigned through the public properties before this point are replaced
            // by these new ones.
            innerPanel = new System.Windows.Forms.Panel();
            innerPanel. Name = "innerPanel" ; 
			innerPanel.Parent = this;
			innerPanel.Visible = true;
			innerPanel.BorderStyle = BorderStyle.Fixed3D;
			innerPanel.Dock = DockStyle.Top;

            addText = new System.Windows.Forms.TextBox();
            addText. Name = "addText" ;
			addText.Parent = innerPanel;
			addText.Visible = true;
			
            addTextButton = new System.Windows.Forms.Button();
            addTextButton.Name = "addTextButton" ;
			addTextButton.Parent = innerPanel;
			addTextButton.Click += new System.EventHandler(addTextButton_Click);
			addTextButton.Visible = true;
			addTextButton.Text = "Add Item";
			
            removeFromListButton = new System.Windows.Forms.Button();
            removeFromListButton.Name = "removeFromList" ;
			removeFromListButton.Parent = innerPanel;
			removeFromListButton.Click += new System.EventHandler(removeFromListButton_Click);
			removeFromListButton.Visible = true;
			removeFromListButton.Text = "Remove Selected Item";

            list = new System.Windows.Forms.ListBox();
            list.Name = "list";
			list.Parent = this;
			list.Visible = true;
			list.Dock = DockStyle.Fill;
			list.DoubleClick += new EventHandler(list_DoubleClick);
			if (stringList != null)
			{
				list.Items.AddRange(stringList);
				list.Sorted = true;
			}
            
            addTextButton.Dock = DockStyle.Left;
            addText.Dock = DockStyle.Left;
            // Docking works from the back of the z-order, so the inner panel takes the top strip
            // before the list fills what is left, and the text box sits at the far left with the
            // Add button to its right.
            addText.SendToBack();
            innerPanel.SendToBack();
            removeFromListButton.Dock = DockStyle.Right;

            // Fixed sizes in pixels: text box 125 wide, each button 150 wide, strip 25 tall.
            addText.Width = 125;
            addTextButton.Width = 150;
            removeFromListButton.Width = 150;
            innerPanel.Height = 25;			
			// Applies a ForKeywords value that was set before the list existed.
			if (!forKeywords)
				list. SelectionMode = SelectionMode.One;
			else
			{
				list. SelectionMode = SelectionMode.MultiSimple;
			}
		}

		private void list_DoubleClick(object sender, EventArgs e)
		{
			if (DataChanged != null) 
			{
				// Both sender and arguments are null here, so handlers must not use either.
				DataChanged(null, null) ;
			}

		}

		private void removeFromListButton_Click(object sender, EventArgs e)
		{
			// One item per click is removed, the one SelectedItem returns, even when several are
			// selected.
			if (list.SelectedItem != null)
			{
				list.Items.Remove(list.SelectedItem);
				stringList = new string[list.Items.Count];
				list.Items.CopyTo(stringList, 0);
			}
		}

		private void addTextButton_Click(object sender, EventArgs e)
		{
			string s = addText.Text;
			// Empty text is ignored, and a string already present is skipped, so adding "abc"
			// twice leaves one entry; the box is cleared in every case.
			if (s != null && s != "")
			{
				if (list.Items.IndexOf(s) == -1)
				{
					list.Items.Add(s);
					stringList = new string[list.Items.Count];
					list.Items.CopyTo(stringList, 0);
					// The index is looked up again because sorting may have placed the new item
					// anywhere.
					list.SelectedIndex = list.Items.IndexOf(s);
				}
			}
			addText.Text = ""; 
		}
		
		// The event
		public virtual event CustomEventHandler DataChanged ;

		// Notify the listeners
		protected void OnDataChange( CustomEventArgs e )
		{
			// Unlike the double-click path, this passes the panel itself and the given arguments.
			if	( DataChanged != null ) {
				DataChanged( this, e ) ;
			}
		}

		/// <summary>
		/// Carries a message string that is fixed when constructed and read through Message.
		/// </summary>
		public class CustomEventArgs : EventArgs
		{
			private string sMessage;

			public CustomEventArgs( string sMessage )
			{
				this.sMessage = sMessage;
			}	
			public string Message
			{
				get{
					return sMessage;
				}
			}
		}

		// The DataChanged event handler
		public delegate	void CustomEventHandler( object sender, CustomEventArgs e ) ;
    }
}
