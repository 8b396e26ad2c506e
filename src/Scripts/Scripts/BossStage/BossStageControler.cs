/*
 * Holds a public, initially empty list of GameObject entries for the boss stage.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Scripts.Scripts.BossStage
{
    public class BossStageControler : MonoBehaviour
    {
        public List<GameObject> bossStageElement = new List<GameObject>();
    }
}
