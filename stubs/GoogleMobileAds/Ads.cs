// Plain stand-in for the interstitial ad plug-in: no network and no real ad. A loaded ad is
// "shown" once, as a line on standard output.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public readonly List<string> Keywords = new List<string>();
		public readonly Dictionary<string, string> Extras = new Dictionary<string, string>();
		public bool ChildDirected;

		public class Builder
		{
			readonly AdRequest request = new AdRequest();
			public Builder AddKeyword(string keyword) { request.Keywords.Add(keyword); return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { request.ChildDirected = tag; return this; }
			public Builder AddExtra(string key, string value) { request.Extras[key] = value; return this; }
			public AdRequest Build() => request;
		}
	}

	public class InterstitialAd
	{
		bool cargado, mostrado;

		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) => cargado = true;
		public bool IsLoaded() => cargado;

		public void Show()
		{
			if (!cargado || mostrado) return;
			mostrado = true;
			Console.WriteLine("interstitial ad shown");
		}

		public void Destroy() => cargado = false;
	}
}
