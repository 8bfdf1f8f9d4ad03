// Stands in for the maker's mobile utility library (KT.Utils.Mobile): WebUtils.FormatUrl, which
// makes an address typed without a scheme openable.
using System;

namespace KT.Utils.Mobile
{
    public static class WebUtils
    {
        // "www.liitto.fi/x" -> "https://www.liitto.fi/x" (http:// when https is false); an address
        // with a scheme is returned trimmed
        public static string FormatUrl(this string url, bool https = true)
        {
            if (string.IsNullOrWhiteSpace(url))
                return url;
            url = url.Trim();
            return Uri.TryCreate(url, UriKind.Absolute, out var uri) && !uri.IsFile ? url : (https ? "https://" : "http://") + url;
        }
    }
}
