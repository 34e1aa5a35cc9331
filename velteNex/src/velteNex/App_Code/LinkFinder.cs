using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;


namespace velteNex.App_Code
{
    public static class LinkFinder
    {
        /// <summary>
        /// Returns one LinkItem per &lt;a&gt;...&lt;/a&gt; element, in document order; an anchor
        /// with no double-quoted href still yields an item with Href left unset.
        /// </summary>
        public static List<LinkItem> Find(string file)
        {
            List<LinkItem> list = new List<LinkItem>();

            // 1.
            // Find all matches in file. \b ends the tag name, so tags such as <abbr> or
            // <article> do not start a match.
            MatchCollection m1 = Regex.Matches(file, @"(<a\b.*?>.*?</a>)",
                RegexOptions.Singleline);

            // 2.
            // Loop over each match.
            foreach (Match m in m1)
            {
                // Group 1 spans the whole anchor, from "<a" to "</a>", so both href and text are
                // taken from it.
                string value = m.Groups[1].Value;
                LinkItem i = new LinkItem();

                // 3.
                // Get href attribute.
                Match m2 = Regex.Match(value, @"href=\""(.*?)\""",
                RegexOptions.Singleline);
                if (m2.Success)
                {
                    // Only double-quoted href values match; single-quoted or unquoted ones are
                    // skipped.
                    i.Href = m2.Groups[1].Value;
                }

                // 4.
                // Remove inner tags from text.
                string t = Regex.Replace(value, @"\s*<.*?>\s*", "",
                RegexOptions.Singleline);
                // The replace strips every tag, including the outer <a> and </a>, plus the
                // whitespace around them.
                i.Text = t;

                list.Add(i);
            }
            return list;
        }
    }
}
