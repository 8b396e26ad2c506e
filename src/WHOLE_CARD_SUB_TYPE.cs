/// <summary>
/// What a collected whole card does (CSItemID.bType of the item the server hands over): ACTIVE
/// unlocks the tank, arm or soldier it names, DECOMPOSE turns a card already owned into
/// materials. 0 stays the plain item of every other grant.
/// </summary>
public enum WHOLE_CARD_SUB_TYPE
{
    WHOLE_CARD_ACTIVE = 1,
    WHOLE_CARD_DECOMPOSE = 2,
}
