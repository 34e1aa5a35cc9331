namespace velteNex.App_Code
{
    /// <summary>
    /// Codes shared by the history files and the path checks of Util.DoesPathExist.
    /// </summary>
    public static class Enumerations
    {
        public enum FileTypes
        {
            Urls,
            Matches,
            Errors
        }

        public enum PathTypes
        {
            Directory = 0,
            File = 1
        }
    }
}
