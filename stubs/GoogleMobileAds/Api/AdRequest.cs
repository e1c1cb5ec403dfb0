// Stand-in for the Google Mobile Ads type that IGoogleMobileAdsBannerClient names; nothing calls it.
namespace GoogleMobileAds.Api
{
	public class AdRequest { }
}
