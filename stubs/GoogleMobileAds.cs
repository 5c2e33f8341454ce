// Stand-in for the AdMob plug-in (GoogleMobileAds): no ad network is reached. Loading a banner
// succeeds at once; showing, hiding and destroying it are printed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition
	{
		Top
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			/// <summary>
			/// The builder ignores its arguments, whereas the real AdRequest.Builder adds test
			/// devices and keywords to the request.
			/// </summary>
			public Builder AddTestDevice(string deviceId) => this;

			public Builder AddKeyword(string keyword) => this;

			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		private readonly string adUnitId;

		public event EventHandler<EventArgs> AdLoaded;

		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			Debug.Log("AdMob: banner " + adUnitId + " loaded");
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public void Show() => Debug.Log("AdMob: banner shown");

		public void Hide() => Debug.Log("AdMob: banner hidden");

		public void Destroy() => Debug.Log("AdMob: banner " + adUnitId + " destroyed");
	}
}
