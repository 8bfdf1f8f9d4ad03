/*
 * Contract for anything that can show an interstitial ad on demand.
 */
namespace KiltaMobiili.AppComponents
{
    public interface IAdInterstitial
    {
        void ShowAd();
    }
}
