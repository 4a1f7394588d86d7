namespace Oblazo
{
    /// <summary>One row of the bookmark table (Data.Bookmarks), filled before it is added.</summary>
    public class Bookmark
    {
        public int Type;
        public int Position;
        public string Guid;
        public int Key;
        public string Label;
        public string Category;
    }
}
