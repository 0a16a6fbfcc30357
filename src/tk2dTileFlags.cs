using System;

/// <summary>
/// Flags used during tilemap generation
/// </summary>
[Flags]
public enum tk2dTileFlags
{
	None = 0,
	/// <summary>
	/// Bits 24, 25 and 26 (FlipX is 1 &lt;&lt; 24), clear of the low 24 bits.
	/// </summary>
	FlipX = 16777216,
	FlipY = 33554432,
	Rot90 = 67108864
}
