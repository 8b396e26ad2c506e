namespace cs
{
	/// <summary>The award state of a fort stage (FortFightDataS.bFortStatus), with the values of FORT_PROGRESS_STATUS: won and not yet awarded, or awarded.</summary>
	public enum FortStatus
	{
		FORT_ITEM_CAN_GET_RECEIVED = FORT_PROGRESS_STATUS.FORT_PROGRESS_STATUS_SUCC,
		FORT_ITEM_RECEIVED = FORT_PROGRESS_STATUS.FORT_PROGRESS_STATUS_AWARDED,
	}
}
