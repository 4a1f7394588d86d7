/*
 * Declares two separate single-member CompareField enums, one per namespace, so the same name
 * never clashes.
 */
#region "DrawingTest"
namespace DrawingTest
{
	public enum CompareField
	{
		Order
	};
} // END NAMESPACE
#endregion

#region "VisualDeskLibrary"
namespace VisualDeskLibrary
{
   public enum CompareField
   {
      Title
   };
}	// END namespace
#endregion
