/*
 * Slides the transform each frame without physics, along MoveDirection toward the object named
 * Player, using only the part of the offset that lies on that axis. The player is looked up again
 * every updatePathTime seconds.
 */
using UnityEngine;

namespace Scripts.BossStage
{
    public class MoveToSinglePlayerByAxis_NR : MonoBehaviour, IMoveControl
    {
        [Tooltip("boss移动速度")]
        public float _speed = 2.0f;

        [Tooltip("boss刷新路径的间隔")]
        public float updatePathTime = 8.0f;

        //玩家移动的轴线
        public Vector3 MoveDirection = Vector3.zero;

        private float deltaPathTime;

        //当前速度和方向
        private Vector3 velocity = Vector3.zero;


        // Use this for initialization
        void Start()
        {
            target = GameObject.Find("Player");
            if (target == null)
            {
                Debug.Log("Player tank is null");
            }

            deltaPathTime = .0f;
            velocity = Vector3.zero;
            // Starting at the interval forces a lookup on the first frame.
            deltaPathTime = updatePathTime;
            stopMove = false;
        }

        // Update is called once per frame
        void Update()
        {
            deltaPathTime += Time.deltaTime;
            if (deltaPathTime >= updatePathTime)
            {
                deltaPathTime = .0f;
                target = GameObject.Find("Player");
            }


            if (target == null)
            {
                return;
            }

            //计算Boss的速度信息
            if (!stopMove)
            {

                Vector3 playerPos = target.transform.position;
                Vector3 selfPos = transform.position;
                
                // Example: MoveDirection (1,0,0) and an offset of (3,0,4) give (3,0,0), so it
                // moves along +x at _speed; a zero MoveDirection yields no motion.
                Vector3 dir = Vector3.Project(playerPos - selfPos, MoveDirection);
                // A squared length under 0.05, about 0.22 units, counts as arrived, and movement
                // stops for that frame.
                if (dir.sqrMagnitude < 0.05f)
                {
                    return;
                }
                velocity = dir.normalized * _speed;//更新速度

                transform.position += velocity * Time.deltaTime;
            }
        }

        public GameObject target { get; set; }

        public float speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        public bool stopMove { get; set; }

    }
}
