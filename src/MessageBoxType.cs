/// <summary>
/// The layouts of MessageBoxUI: one OK button, confirm and cancel, a buy confirmation, and the
/// soldier star / quality upgrade confirmations.
/// </summary>
public enum MessageBoxType
{
    OK_BOX,
    CONFIRM_CANCEL_BOX,
    BUYITEM_CONFIRM,
    SOLDIER_UP_STAR,
    SOLDIER_UP_QUALITY,
}
