namespace Oblazo
{
    /// <summary>
    /// A saved page query, QueryPath\name.xml: a row filter on the page index plus the quick
    /// filters the index window offers.
    /// </summary>
    public class Query
    {
        public bool Last7Days, Last30Days, Accepted, ShowBusy, ShowFree;
        public string SQL;
    }
}
