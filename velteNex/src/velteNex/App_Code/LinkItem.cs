namespace velteNex.App_Code
{
    /// <summary>
    /// One anchor found by LinkFinder: its href and its text.
    /// </summary>
    public struct LinkItem
    {
        public string Href;
        public string Text;
    }
}
