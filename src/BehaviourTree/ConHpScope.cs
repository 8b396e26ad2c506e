/*
 * Condition that succeeds while the own object's current HP, as a fraction of its maximum, lies
 * within a configured range. Initiate reads a string list from the shared context: index 0 the
 * object type, 1 the minimum and 2 the maximum, both in thousandths. Example: min "300" and max
 * "800" succeed for an HP ratio from 0.3 to 0.8 inclusive.
 */
using UnityEngine;
using System.Collections.Generic; 
namespace BehaviourTree
{
    public class ConHpScope : Condition
    {
        private float hpMax;
        private float hpMin;

        private TankBase tankBase = null;
        public override bool  Initiate(ContextData context)
        {
            base.Initiate(context);

            List<string> listArg = contextData.GetVariable(BTSerialization.ConditionArgsName) as List<string> ;
            if(listArg == null)
            {
                Debug.LogError(string.Format("Error in ConHpScope initiate, can't find args in context, condition name={0},args name={1}",ToString(),BTSerialization.ConditionArgsName))   ;
                return false;
            }
            CheckObjType tempCheck = CheckObjType.valid;
            int temp = 0;
            // An unparsable type leaves CheckObjType.valid; a type value of 0 is rejected.
            if(int.TryParse(listArg[0],out temp))
            {
                tempCheck = (CheckObjType)temp; 
            }
            if((int)tempCheck == 0)
            {
                Debug.LogError("Error in ConHpScope initiate, can't args[0] is 0, valid ");
                return false;
            }
            GameObject tempGame = null;
            // Only objSelf resolves an object; any other type finds none and fails.
            if (tempCheck == CheckObjType.objSelf)
            {
                tempGame = contextData.GetVariable("gameObject") as GameObject;
            }
            if(null == tempGame)
            {
                 Debug.LogError("Error in ConHpScope initiate,  can't find gameObject in context ");
                 return false;
            }
            TankBase tempTankBase = tempGame.GetComponent<TankBase>();
            // A missing TankBase is logged but does not fail Initiate; Process then always returns
            // Failure.
            if(null == tempTankBase)
            {
                Debug.LogError("Error in ConHpScope initiate, can't find tankbase component in gameobject");
            }
            float tempMin = 0f;
            if(!float.TryParse(listArg[1], out tempMin))
            {
                Debug.LogError("Error in ConHpScope initiate, hpMin is invalid");
                return false;
            }
            float tempMax = 0f;
            if (!float.TryParse(listArg[2], out tempMax))
            {
                Debug.LogError("Error in ConHpScope initiate, hpMax is invalid");
                return false;
            }
            return Initiate(tempTankBase,tempMin/1000f, tempMax/1000f);
        }

        private bool  Initiate(TankBase tankBase, float min, float max)
        {
            this.tankBase = tankBase;
            hpMin = min;
            hpMax = max;
            return true;
        }

        public override void Reset()
        {

        }
        public override BTStatus Process()
        {
            if(null == tankBase)
            {
                return BTStatus.Failure;
            }
            // The ratio uses float division, so an HP of 250 with a max of 1000 gives 0.25; both
            // bounds are inclusive.
            if((float)(tankBase.AttrList[cs.BASE_ATTR_TYPE.ATTR_TANK_CURHP])/ (float) tankBase.iMaxLife <= hpMax &&(float)(tankBase.AttrList[cs.BASE_ATTR_TYPE.ATTR_TANK_CURHP]) / (float)tankBase.iMaxLife >= hpMin)
            {
                return BTStatus.Success;
            }
            return BTStatus.Failure;
        } 

    }
}
