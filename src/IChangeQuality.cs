/// <summary>
/// Contract for objects that accept a quality level and a quality adjustment.
/// </summary>
internal interface IChangeQuality
{
	void SetQualityLevel(int level);
	void SetQualityAdjust(int level);
}
