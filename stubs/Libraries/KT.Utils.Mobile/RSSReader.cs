// Stands in for the maker's mobile utility library (KT.Utils.Mobile.Feed.RSS): RSSReader downloads a
// feed over HTTP and reads it (RSS 2.0) with System.ServiceModel.Syndication.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.ServiceModel.Syndication;
using System.Threading.Tasks;
using System.Xml;

namespace KT.Utils.Mobile.Feed.RSS
{
    public class RSSFeed
    {
        public RSSChannel Channel { get; set; }
    }

    public class RSSChannel
    {
        public string Title { get; set; }
        public List<RSSItem> Items { get; set; }
    }

    public class RSSItem
    {
        public string Title { get; set; }
        public DateTime? PubDate { get; set; }
        public string Link { get; set; }
        public RSSEnclosure Enclosure { get; set; }
    }

    public class RSSEnclosure
    {
        public string Url { get; set; }
    }

    public class RSSReader
    {
        static readonly HttpClient client = new HttpClient();

        public async Task<RSSFeed> ReadFeedAsync(string url, bool continueOnCapturedContext = true)
        {
            SyndicationFeed feed;
            using (var stream = await client.GetStreamAsync(url).ConfigureAwait(continueOnCapturedContext))
            using (var reader = XmlReader.Create(stream))
                feed = SyndicationFeed.Load(reader);
            return new RSSFeed
            {
                Channel = new RSSChannel
                {
                    Title = feed.Title?.Text,
                    Items = feed.Items.Select(item => new RSSItem
                    {
                        Title = item.Title?.Text,
                        PubDate = item.PublishDate == default(DateTimeOffset) ? (DateTime?)null : item.PublishDate.LocalDateTime,
                        Link = Link(item, "alternate"),
                        Enclosure = Link(item, "enclosure") is string enclosure ? new RSSEnclosure { Url = enclosure } : null
                    }).ToList()
                }
            };
        }

        static string Link(SyndicationItem item, string relationship) =>
            item.Links.FirstOrDefault(l => (l.RelationshipType ?? "alternate") == relationship)?.Uri.ToString();
    }
}
