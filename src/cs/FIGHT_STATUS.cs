namespace cs
{
	/// <summary>The state of a fort stage (FortFightDataS.bFortStatus) after a fight, with the values of FORT_PROGRESS_STATUS.</summary>
	public enum FIGHT_STATUS
	{
		F_FAIL = FORT_PROGRESS_STATUS.FORT_PROGRESS_STATUS_FAIL,
		F_WIN = FORT_PROGRESS_STATUS.FORT_PROGRESS_STATUS_SUCC,
		F_AWARD = FORT_PROGRESS_STATUS.FORT_PROGRESS_STATUS_AWARDED,
	}
}
