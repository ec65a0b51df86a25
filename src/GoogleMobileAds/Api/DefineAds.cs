using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
	// The position of an ad on the screen.

	public enum AdPosition
	{
		/// <summary>
		/// Values are set explicitly, so reordering members keeps each position's number. Top is
		/// zero and so is the default.
		/// </summary>
		Top = 0,
		Bottom = 1,
		TopLeft = 2,
		TopRight = 3,
		BottomLeft = 4,
		BottomRight = 5,
		Center = 6
	}

	// The gender used for ad targeting.

	public enum Gender
	{
		/// <summary>
		/// Unknown is zero, so an unset Gender field reads as Unknown.
		/// </summary>
		Unknown = 0,
		Male = 1,
		Female = 2
	}

	// The kinds of native ads an AdLoader can request.

	public enum NativeAdType
	{
		/// <summary>
		/// The only kind listed, matching the custom template loaded event on IAdLoaderClient.
		/// </summary>
		CustomTemplate = 0
	}
}

namespace GoogleMobileAds.Common
{
	// A client to load a native ad and subscribe to ad events.

	public interface IAdLoaderClient
	{
		// Raised when the AdLoader fails to load an ad.
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		// Raised when a native custom template ad is loaded.
		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

		// Tells the AdLoader to load an ad with the provided ad request.
		void LoadAd(AdRequest request);
	}
	
	// A banner view.
	
	public interface IBannerClient
	{
		// An event when an ad request is loaded.
		event EventHandler<EventArgs> OnAdLoaded;
		
		// An event when an ad request failed to load.
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		
		// An event when an ad request opened a view.
		event EventHandler<EventArgs> OnAdOpening;
		
		// An event when an ad request closed a view.
		event EventHandler<EventArgs> OnAdClosed;
		
		// An event when an ad request led to the app being placed in background.
		event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner view.
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
		/// <summary>
		/// Places the banner at the given x and y instead of at a preset AdPosition.
		/// </summary>
		void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows a banner view.
        void ShowBannerView();

        // Hides a banner view.
        void HideBannerView();

        // Destroys a banner view.
        void DestroyBannerView();
	}

	// A client to handle native custom template ads.

	public interface ICustomNativeTemplateClient
	{
		// Gets the custom native template id.
		string GetTemplateId();

		// Gets the requested image asset given an ad key.
		byte[] GetImageByteArray(string key);

		// Gets the list of available asset names.
		System.Collections.Generic.List<string> GetAvailableAssetNames();

		// Gets a string asset associated with the given key.
		string GetText(string key);

		// Performs the click action for the provided asset.
		void PerformClick(string assetName);

		// Records an impression.
		void RecordImpression();
	}
	
	// An interstitial.
	
	public interface IInterstitialClient
	{
		// An event when an ad request is loaded.
		event EventHandler<EventArgs> OnAdLoaded;
		
		// An event when an ad request failed to load.
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		
		// An event when an ad request opened a view.
		event EventHandler<EventArgs> OnAdOpening;
		
		// An event when an ad request closed a view.
		event EventHandler<EventArgs> OnAdClosed;
		
		// An event when an ad request led to the app being placed in background.
		event EventHandler<EventArgs> OnAdLeavingApplication;
		
		// Creates an interstitial ad view.
		void CreateInterstitialAd (string adUnitId);

        // Loads an ad.
        void LoadAd (AdRequest request);

        // Determines if the interstitial ad has loaded.
        bool IsLoaded ();

        // Shows an interstitial ad.
        void ShowInterstitial ();
		
		// Destroys an interstitial ad view.
		void DestroyInterstitial ();
	}

	// A native express ad to be loaded and shown.

	public interface INativeExpressAdClient
	{
		// An event when an ad request is loaded.
		event EventHandler<EventArgs> OnAdLoaded;
		
		// An event when an ad request failed to load.
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		
		// An event when an ad request opened a view.
		event EventHandler<EventArgs> OnAdOpening;
		
		// An event when an ad request closed a view.
		event EventHandler<EventArgs> OnAdClosed;
		
		// An event when an ad request led to the app being placed in background.
		event EventHandler<EventArgs> OnAdLeavingApplication;

		// Creates a NativeExpressAdView.
		void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);
		/// <summary>
		/// Like the banner overload, this takes an x and y in place of a preset AdPosition.
		/// </summary>
		void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

		// Loads an ad.
		void LoadAd(AdRequest request);

		// Shows a NativeExpressAdView.
		void ShowNativeExpressAdView();

		// Hides a NativeExpressAdView.
		void HideNativeExpressAdView();

		// Destroys a NativeExpressAdView.
		void DestroyNativeExpressAdView();
	}
}
