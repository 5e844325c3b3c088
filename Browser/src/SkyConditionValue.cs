namespace ALRINO.Scheduler
{
	/// <summary>
	/// Sky-condition levels of the "Sky" constraint parameter, on the scale of the Browser's
	/// sky-condition list (Excellent 3, Good 2, Fair 1, Poor 0).
	/// </summary>
	public enum SkyConditionValue : byte
	{
		PHOTOMETRIC = 3
	}
}
