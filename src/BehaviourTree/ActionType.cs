namespace BehaviourTree
{
    /// <summary>
    /// Action type of a boss_ai action slot (ResBossAIAction.iType); 0 is an unused slot.
    /// </summary>
    public enum ActionType
    {
        WeaponAttack = 1,
        WeaponAim = 2,
        Waitting = 3,
        ObjPlayAni = 4,
        CreateMonster = 5,
        ActiveObject = 6,
        WeaponAttackAndAni = 7,
        MoveInaxisToTarget = 8,
    }
}
