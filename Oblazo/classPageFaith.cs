/*
 * A faith (deity) worldbuilding page built on the table page type, with every constructor tagging
 * it as FAITH. A new page starts with a three-column table holding one blank row. Building from
 * another note copies its columns, title, debug flag, saved state and data only when that note is
 * exactly a faith page.
 */
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Oblazo {
	[XmlRoot("classPageNote", Namespace="", IsNullable=false)]
	public class classPageFaith : classPageTable {
		public classPageFaith() : base() {
			BuildBaseTable();
			PageType = _Header.pagetype.FAITH;
		}
		public classPageFaith(classPageNote p) : base(p) {
			PageType = _Header.pagetype.FAITH;
			// The GetType equality needs an exact match, so an instance of a subclass of
			// classPageFaith is not copied field by field here.
			if (p!=null && p.GetType()==typeof(classPageFaith)) {
				this.mColumns = ((classPageFaith)p).mColumns;
				this.sTitle = ((classPageFaith)p).sTitle;
				this.mDebug = ((classPageFaith)p).mDebug;
				this.PageSaved = ((classPageFaith)p).PageSaved;
				this.mdataSource = ((classPageFaith)p).mdataSource;
			}
			// This runs with no data when p was null, was another page type, or carried no data
			// source, so the page falls back to the blank table.
			if (mdataSource==null) {
				BuildBaseTable();
			}
		}

		protected virtual void BuildBaseTable() {
            this.mdataSource = new DataSet(nextTableDescription);
			Columns = new string[] {Header.Deity, "_","__"};
			this.dataSource.Tables[0].Rows.Add(new string[] {Header.Blank,Header.Blank,Header.Blank});
        }

		public override bool IsQuestionAnswer() {
			return false;
		}

		public override string Group() {
			return Header.Worldbuilding;
		}

		public override string Description() {
			return Header.FaithDescription;
		}

		public override int Icon() {return 11;}
	}
}
