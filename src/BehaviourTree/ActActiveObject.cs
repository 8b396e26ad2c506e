/*
 * Behaviour tree action that turns a named object on or off and can optionally move it. Initiate
 * reads string arguments from the context variable "ActionArgsName": parent name (empty means the
 * context's own gameObject), child name, an integer active flag, and optional x and y. The
 * overload resolves the child once and stores the results. Process then applies them on every
 * tick. The factory lets BTreeFactory create this action.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BehaviourTree
{
    public class ActActiveObject : Action
    {
        Transform parentObj;
        Transform activeObj;
        float x, y;
        bool changePos;
        bool isActive = true;
        public override bool Initiate( ContextData context )
        {
            base.Initiate( context );

            // The list needs at least four entries, because index 3 is read unconditionally, and
            // five when a position is given.
            List<string> args = context.GetVariable("ActionArgsName") as List<string>;
            if ( null == args )
            {
                Debug.LogError( string.Format( 
                    "Error in action initiate, can't find args in context, action name={0},args name={1}" , ToString(), "ActionArgsName") );
                    return false;
            }

            string parentName = args[0];
            if ( parentName == null || parentName.Length == 0 ) 
                parentName = null;

            string objName = args[1];
            if (objName == null || objName.Length == 0)
            {
                Debug.LogError("Error in ActActiveObject initiate, obj name   is null");
                return false;
            }

            string strIsActive = args[2];
            if (strIsActive == null || strIsActive.Length == 0)
            {
                Debug.LogError("Error in ActActiveObject initiate, isActive   is null");
                return false;
            }

            // This local shadows the field of the same name; the field is only set inside the
            // overload.
            bool changePos = false;
            if ( args[3] != null && args[3].Length > 0 )
            {
                changePos = true;
            }

            if ( changePos )
            {
                string strXPos = args[3];
                if (strXPos == null || strXPos.Length == 0)
                {
                    Debug.LogError("Error in ActActiveObject initiate,  x pos   is null");
                    return false;
                }
                // float.Parse throws on text that is not a number, instead of logging an error.
                float x = float.Parse(strXPos);

                strXPos = args[4];
                if (strXPos == null || strXPos.Length == 0)
                {
                    Debug.LogError("Error in ActActiveObject initiate,  y pos   is null");
                    return false;
                }
                float y = float.Parse(strXPos);

                return Initiate(parentName, objName, strIsActive, changePos, x, y);
            }
            else
            {
                return Initiate(parentName, objName, strIsActive, changePos, 0, 0);
            }
        }
    

        public bool Initiate( string parentName, 
                              string objName, 
                              string strActive, bool changepos, float xPos, float yPos )
        {
            int iIsActive;
            // "0" gives false and any other integer gives true. Non-integer text only logs an
            // error and keeps the previous value, which starts as true.
            if (int.TryParse(strActive , out iIsActive))
            {
                isActive = (iIsActive == 0) ? false : true;
            }
            else
            {
                Debug.LogError( "Error in ActActiveObject initiate, isActive param is not int" );
            }

            if (objName == null)
            {
                Debug.LogError("Error in ActActiveObject initiate,  obj name is null");
                return false;
            }

            changePos = changepos;
            x = xPos;
            y = yPos;

            if (parentName == null)
            {
                // With no parent name, the child is looked up under the GameObject stored in the
                // context.
                GameObject parentRef = contextData.GetVariable("gameObject") as GameObject;
                if (parentRef == null)
                    return false;

                parentObj = parentRef.transform;
            }
            else
            {
                // GameObject.Find only returns active objects, so a named parent must be active at
                // initiation.
                GameObject parentRef = GameObject.Find(parentName);
                if (parentRef == null)
                {
                    Debug.LogError(string.Format("Error in ActActiveObject initiate, can't find inactive gameobject in secene.name={0} ", parentName));
                    return false;
                }

                parentObj = parentRef.transform;
            }

            // The child is searched only under the resolved parent; it may itself be inactive.
            activeObj =  parentObj.FindChild( objName );
            if (activeObj == null)
            {
                Debug.LogError(string.Format("Error in ActActiveObject initiate, can't find inactive obj in inactiveObjRef list. obj name={0} ", objName));
                return false;
            } 

            Reset();
            return true;
        }

        public override void Reset() 
        {
            base.Reset();
        }

        public override BTStatus Process() 
        { 
            if ( activeObj != null )
            {
                activeObj.gameObject.SetActive(isActive);

                if (changePos)
                {
                    Vector3 pos3;
                    // Argument x maps to world x and argument y to world z, with world y forced to
                    // 0; for example, "3" and "5" give (3, 0, 5).
                    pos3.x = x;
                    pos3.y = 0;
                    pos3.z = y;

                    activeObj.position = pos3;
                }

                // Succeeds on every tick once the object was resolved; Failure occurs only when
                // initiation never found it.
                return BTStatus.Success;
            }
            return BTStatus.Failure; 
        }
    }

    public class ActActiveObjectFactory : IActionFactory
    {
        public Action CreateAction()
        {
            return new ActActiveObject();
        }
    }
}
