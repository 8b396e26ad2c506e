using UnityEngine;

namespace COMMON
{
    /// <summary>
    /// Message of the "EndlessBossBorn" event: which boss (its tank row) appears where.
    /// </summary>
    public class EndlessBossBorn
    {
        public conf.ResTank resTank;

        public Vector3 bornPos;

        public EndlessBossBorn(conf.ResTank tank, Vector3 pos)
        {
            resTank = tank;
            bornPos = pos;
        }
    }
}
