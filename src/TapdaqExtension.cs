/*
 * Serializable app profile settings for Tapdaq, which may be disabled; interstitials are enabled
 * by default.
 */
using System;
using UnityEngine;

[Serializable]
public sealed class TapdaqExtension : AppProfileExtension
{
	public override bool CanDisable {
		get {
			return true;
		}
	}

	public string AppId;
	public string ClientKey;

	public bool TestMode;

	public bool EnableInterstitials = true;
}
