/*
 * Maps an ActionType to a fresh factory for that action, creating a new factory object on every
 * call. Types without a case, including any added to the enum later, yield null.
 */
using UnityEngine; 

namespace BehaviourTree
{
    public static class BTreeFactory
    { 

        public static IActionFactory GetActionFactory( ActionType type )
        {
            IActionFactory temp = null;
            switch ( type )
            {
                case ActionType.WeaponAttack:
                    temp = new ActWeaponFireFactory();
                    break;
                case ActionType.WeaponAim:
                    temp = new ActWeaponAimFactory();
                    break;
                case ActionType.Waitting:
                    temp = new ActWaitSecondsFactory();
                    break;
                case ActionType.ObjPlayAni:
                    temp = new ActObjPlayAniFactory();
                    break;
                case ActionType.CreateMonster:
                    temp = new ActCreateMonsterFactory();
                    break;
                case ActionType.ActiveObject:
                    temp = new ActActiveObjectFactory();
                    break;
                case ActionType.WeaponAttackAndAni:
                    temp = new ActWeaponfireAndAniFactory();
                    break;
                case ActionType.MoveInaxisToTarget:
                    temp = new ActMoveInaxisToTargetFactory();
                    break;

                default:
                    // Callers must handle a null result for action types that have no case here.
                    return null;
            }
            return temp;
        }
    }
}
