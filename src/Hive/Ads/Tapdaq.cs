/*
 * Static interstitial-ad facade whose public members forward to abstract Impl members of one
 * lazily fetched instance. On first access the Instance getter calls HiveFoundation.AssertStarted,
 * then asks FoundationBase.GetExtensionComponentInstance for a component under a fixed name, with
 * Tapdaq_Dummy as the type argument. The dummy reports unsupported, logs nothing and offers no
 * interstitials. Start must run before the interstitial calls: until the started flag is set they
 * return None or do nothing.
 */
namespace Hive.Ads
{
	using System;
	using UnityEngine;

	public abstract class Tapdaq : MonoBehaviourWrapper
	{
		#region Fields and Properties

		private static string UNIQUE_NAME = "HiveTapdaq";

		protected static Tapdaq _instance;
		private static bool _started;

		private static Tapdaq Instance
		{
			get {
				if (_instance == null)
				{
					HiveFoundation.AssertStarted();
					_instance = FoundationBase.GetExtensionComponentInstance<Tapdaq_Dummy>(UNIQUE_NAME);
				}
				return _instance;
			}
		}

		public static bool Supported
		{
			get {
				return Instance.SupportedImpl;
			}
		}

		public static bool Started
		{
			get {
				return _started;
			}
		}

		protected abstract LogLevel LogLevelImpl { get; set; }

		protected abstract bool SupportedImpl { get; }
		#endregion

		#region Templates
		public static void Start()
		{
			if (_started) {
				return;
			}
			// The flag is set only after StartImpl returns, so a throwing start is logged and a
			// later Start tries again.
			try {
				Instance.StartImpl();
				_started = true;
			} catch (Exception ex)
			{
				Debug.LogException(ex);
			}
		}
		#endregion

		#region Methods and Events
		protected abstract void StartImpl();

		/// <summary>
		/// Compares the started flag with value: before Start, AssertStarted(true, false) returns
		/// false, while AssertStarted(true, true) throws InvalidOperationException.
		/// </summary>
		internal static bool AssertStarted(bool value, bool throwError)
		{
			if (value == _started) {
				return true;
			} else if (throwError)
			{
				throw new InvalidOperationException(_started ?
					"It's not permitted to call this method after SDK has been started" :
					"It's not permitted to call this method before SDK has been started");
			}
			return false;
		}

		public static LogLevel LogLevel
		{
			get {
				return Instance.LogLevelImpl;
			}
			set {
				Instance.LogLevelImpl = value;
			}
		}

		public static bool HasInterstitial(TapdaqInterstitialOrientation orientation = TapdaqInterstitialOrientation.Any)
		{
			TapdaqInterstitialOrientation availableInterstitials = GetAvailableInterstitials();
			// Any shared bit counts: available Portrait|Landscape (3) with requested Landscape (2)
			// gives 2, so the result is true.
			return (availableInterstitials & orientation) != 0;
		}

		public static TapdaqInterstitialOrientation GetAvailableInterstitials()
		{
			return AssertStarted(true, false) ? Instance.GetAvailableInterstitialsImpl() : TapdaqInterstitialOrientation.None;
		}

		public static void ShowInterstitial()
		{
			if(AssertStarted(true, false))
				Instance.ShowInterstitialImpl();
		}

		protected abstract TapdaqInterstitialOrientation GetAvailableInterstitialsImpl();
		protected abstract void ShowInterstitialImpl();
		#endregion
	}

	internal class Tapdaq_Dummy : Tapdaq
	{
		protected override LogLevel LogLevelImpl
		{
			get
			{
				return LogLevel.Off;
			}
			set { }
		}

		protected override bool SupportedImpl
		{
			get
			{
				return false;
			}
		}

		protected override void StartImpl()
		{
		}
		protected override TapdaqInterstitialOrientation GetAvailableInterstitialsImpl()
		{
			return TapdaqInterstitialOrientation.None;
		}
		protected override void ShowInterstitialImpl()
		{
		}
	}
}
