namespace conf
{
	/// <summary>
	/// When a stage dialog is shown (ResDialogTime.bTriggerTime): when the stage is chosen, when the
	/// stage is finished, and at the end of the battle (with the pass result as the condition).
	/// </summary>
	public enum ResDialogTimeType
	{
		DIALOG_TRIGGER_SELECT = 1,
		DIALOG_TRIGGER_STAGEFINISH = 2,
		DIALOG_TRIGGER_END = 3,
	}
}
