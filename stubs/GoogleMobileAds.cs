// Stand-in for the GoogleMobileAds ad service, which is not rebuilt: no network, and no ad is shown.
// An ad counts as loaded once LoadAd is called; Show raises AdClosed at once, as a viewer closing it would.
using System;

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
        readonly string unitId;
        bool loaded;

        public InterstitialAd(string unitId) => this.unitId = unitId;

        public event EventHandler<EventArgs> AdClosed;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("ad loaded: " + unitId);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Console.WriteLine("ad shown and closed: " + unitId);
            loaded = false;
            AdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() => loaded = false;
    }
}
