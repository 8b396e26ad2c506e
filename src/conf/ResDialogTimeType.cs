namespace conf
{
	/// <summary>
	/// When a stage dialog is shown (ResDialogTime.bTriggerTime, numbered as confMacros'
	/// DIALOG_TRIGGER_*): when the stage is chosen, and at the end of the battle (with the pass
	/// result as the condition), which is also when the stage is finished.
	/// </summary>
	public enum ResDialogTimeType
	{
		DIALOG_TRIGGER_SELECT = 3,
		DIALOG_TRIGGER_STAGEFINISH = 2,
		DIALOG_TRIGGER_END = 2,
	}
}
