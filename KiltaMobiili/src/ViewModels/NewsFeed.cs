/*
 * Holds a feed address and a count limit, both set by the constructor and left writable.
 */
using System.Runtime.CompilerServices;
using KiltaMobiili.BLL;

namespace KiltaMobiili.ViewModels
{
	public class NewsFeed
	{
        public NewsFeed(string feedUrl, int limitTo)
        {
            Url = feedUrl;
            LimitTo = limitTo;
        }

        public string Url { get; set; }
        public int LimitTo { get; set; }
	}
}
