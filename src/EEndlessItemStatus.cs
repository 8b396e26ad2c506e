/// <summary>
/// The award-box states of the fort progress (FortFightDataS.bFortStatus): the current stage was
/// won and its box can be opened, or its box was already received.
/// </summary>
public enum EEndlessItemStatus
{
    ITEM_CAN_RECEIVE = cs.csMacros.FORT_PROGRESS_STATUS_SUCC,
    ITEM_RECEIVED = cs.csMacros.FORT_PROGRESS_STATUS_AWARDED,
}
