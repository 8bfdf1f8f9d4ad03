using System;
using KT.Utils.Mobile.Feed.RSS;

namespace KiltaMobiili.BLL
{
    /// <summary>
    /// A news item of an RSS feed.
    /// </summary>
    public class Uutinen
    {
        public Uutinen()
        {
        }

        /// <summary>
        /// The item of a feed; source is the name of the feed it came from.
        /// </summary>
        public Uutinen(RSSItem item, string source)
        {
            Otsikko = item.Title;
            Pvm = item.PubDate;
            Linkki = item.Link;
            Enclosure = item.Enclosure;
            Source = source;
        }

        public string Otsikko { get; set; }
        public DateTime? Pvm { get; set; }
        public string Linkki { get; set; }
        public string Source { get; set; }
        public RSSEnclosure Enclosure { get; set; }
    }
}
