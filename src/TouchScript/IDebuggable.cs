/*
 * Contract for objects whose debug mode can be read and toggled.
 */
using UnityEngine;
using TouchScript.Devices.Display;
using TouchScript.Gestures;
using TouchScript.InputSources;
using TouchScript.Layers;

namespace TouchScript
{
	public interface IDebuggable
	{
		bool DebugMode { get; set; }
	}
}
