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
            MatchCollection anchors = Regex.Matches(file, @"(<a\b.*?>.*?</a>)",
                RegexOptions.Singleline);

            // 2.
            // Loop over each match.
            foreach (Match anchor in anchors)
            {
                // Group 1 spans the whole anchor, from "<a" to "</a>", so both href and text are
                // taken from it.
                string value = anchor.Groups[1].Value;
                LinkItem item = new LinkItem();

                // 3.
                // Get href attribute.
                Match href = Regex.Match(value, @"href=\""(.*?)\""",
                RegexOptions.Singleline);
                if (href.Success)
                {
                    // Only double-quoted href values match; single-quoted or unquoted ones are
                    // skipped.
                    item.Href = href.Groups[1].Value;
                }

                // 4.
                // Remove inner tags from text.
                string text = Regex.Replace(value, @"\s*<.*?>\s*", "",
                RegexOptions.Singleline);
                // The replace strips every tag, including the outer <a> and </a>, plus the
                // whitespace around them.
                item.Text = text;

                list.Add(item);
            }
            return list;
        }
    }
}
