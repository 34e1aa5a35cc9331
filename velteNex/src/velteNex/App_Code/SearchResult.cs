/*
 * Holds one result as three public strings; the empty constructor leaves all three null.
 */
namespace velteNex.App_Code
{
    public class SearchResult
    {
        public string m_item_id;
        public string m_url;
        public string m_phrase;

        public SearchResult()
        {
        }

        public SearchResult(string item_id, string url, string phrase)
        {
            this.m_item_id = item_id;
            this.m_url = url;
            this.m_phrase = phrase;
        }
    }
}
