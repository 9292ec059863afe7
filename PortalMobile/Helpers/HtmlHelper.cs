using System;
using System.Text.RegularExpressions;

namespace PortalMobile.Helpers
{
    public static class HtmlHelper
    {
        /// <summary>
        /// Strips all HTML tags and decodes entities for plain text display.
        /// Suitable for Labels and search filters.
        /// </summary>
        public static string StripAllHtml(string html)
        {
            // Never returns null; null or whitespace input gives an empty string.
            if (string.IsNullOrWhiteSpace(html)) return string.Empty;
            
            // Replace common block/break tags with newlines if they exist before stripping
            var clean = html.Replace("</p><p>", "\n")
                            .Replace("<br>", "\n")
                            .Replace("<br/>", "\n")
                            .Replace("<br />", "\n")
                            .Replace("</p>", "\n")
                            .Replace("<p>", "")
                            .Replace("&nbsp;", " ");
            
            // Strip remaining tags
            clean = Regex.Replace(clean, "<.*?>", string.Empty);
            
            // Decode entities
            return System.Net.WebUtility.HtmlDecode(clean.Trim());
        }

        /// <summary>
        /// Replaces line break tags with newlines and strips the remaining tags.
        /// </summary>
        public static string CleanHtmlLineBreaks(string html)
        {
            // Unlike StripAllHtml, this matches br in any case and spacing ("<BR  />"), adds no
            // newlines for paragraphs and leaves entities encoded.
            if (string.IsNullOrWhiteSpace(html)) return string.Empty;
            
            // Replace <br /> or <br> with \n
            var result = Regex.Replace(html, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            
            // Strip remaining tags
            result = Regex.Replace(result, "<.*?>", string.Empty);
            return result.Trim();
        }
    }
}
