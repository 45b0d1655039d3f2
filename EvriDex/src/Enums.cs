namespace EvriDex
{
	// Enumerations of the control's type library, with the members the map backend uses. The
	// numbers follow the order of the members; the type library itself is not at hand.

	/// <summary>
	/// How a layer's Add treats the new object: as it is, or also selected.
	/// </summary>
	public enum CreateParameters
	{
		akCreateDefault,
		akCreateSelect
	}

	public enum SimpleLineJoinStyle
	{
		akJointStyleRound
	}

	public enum SimpleLineCapStyle
	{
		akCapStyleButt
	}

	public enum SimpleMarkerBaseSymbols
	{
		akMarkerStarOutline
	}
}
