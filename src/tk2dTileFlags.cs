using System;

/// <summary>
/// 这里来自tk2d的不同，tk2d的是+
/// -为下两个枚举保持cpp一致
/// </summary>
[Flags]
public enum tk2dTileFlags
{
	None = 0,
	/// <summary>
	/// Flags sit in bits 24-26, leaving the low 24 bits for the tile index.
	/// </summary>
	FlipX = 1 << 24,
	FlipY = 1 << 25,
	Rot90 = 1 << 26,
}
