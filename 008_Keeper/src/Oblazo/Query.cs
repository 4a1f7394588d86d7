namespace Oblazo
{
    /// <summary>
    /// A saved index query (QueryPath\name.xml): one of the ready-made conditions, and/or a filter
    /// expression of its own in SQL.
    /// </summary>
    public class Query
    {
        public bool Last7Days { get; set; }
        public bool Last30Days { get; set; }
        public bool Accepted { get; set; }
        public bool ShowBusy { get; set; }
        public bool ShowFree { get; set; }
        public string SQL { get; set; }
    }
}
