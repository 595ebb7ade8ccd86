// A plain stand-in for the mobile ad service: no network and no real ads; an ad counts as loaded once
// LoadAd was called, and Show prints one line.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void Show() => System.Console.WriteLine("ad: interstitial " + adUnitId);
    }
}
