/*
 * Holds two player-chasing movers. MoveToSinglePlayer asks AStarPathFind at each refresh for grid
 * cells toward the object named Player, steers the rigidbody to the first cell and drops that cell
 * on arrival. MoveToSinglePlayerByAxis instead projects the offset to the player onto
 * MoveDirection. It sets rigidbody velocity only at each refresh and keeps it in between.
 */
using UnityEngine;
using System.Collections.Generic;
using COMMON;

namespace Scripts.Scripts.BossStage
{
    /// <summary>
    /// 作用于Boss上，使其自动跟随玩家
    /// 4号飞机专属
    /// </summary>

    class MoveToSinglePlayer : MonoBehaviour
    {
        [Tooltip("boss移动速度")]
        public float speed = 2.0f;

        [Tooltip("boss刷新路径的间隔")]
        public float updatePathTime = 8.0f;


        private float deltaPathTimer;

        private GameObject target;//目标

        //当前速度和方向
        private Vector3 velocity;

        /// <summary>
        /// Remaining path cells in order; the first entry is the current waypoint.
        /// </summary>
        private List<GRIDPOS> grids = new List<GRIDPOS>();
        private AStarPathFind pathFind = new AStarPathFind();
        void Start()
        {

            target = GameObject.Find("Player");
            if (target == null)
            {
                Debug.Log("Player tank is null");
            }

            deltaPathTimer = .0f;
            velocity = Vector3.zero;
            // Starting at the interval makes the first physics step plan a path.
            deltaPathTimer = updatePathTime;

            // The pathfinder needs its owner and the current map before AStarPathFinding runs in
            // FixedUpdate.
            pathFind.owner = gameObject;
            pathFind.MapObj = MapHelper.GetMapData();


        }

        void FixedUpdate()
        {
            deltaPathTimer += Time.fixedDeltaTime;
            if (deltaPathTimer >= updatePathTime)
            {
                target = GameObject.Find("Player");
                if (target == null)
                {
                    velocity = Vector3.zero;
                    rigidbody.velocity = velocity;
                    return;
                }
                ////calc path
                pathFind.AStarPathFinding(transform.position, target.transform.position);
                // New path cells replace any that remain. The timer resets only when cells
                // exist, so an empty result retries on the next step.
                grids.Clear();
                grids.AddRange(pathFind.path);
                if (grids.Count > 0)
                {
                    deltaPathTimer = .0f;
                }
            }

            if (target == null)
            {
                return;
            }

            //刷新速度信息
            if (grids.Count <= 0)
                return;
            GRIDPOS mapSize = MapHelper.GetMapSize();
            // Grid row and column are converted to world space using the map size; height is
            // ignored when aiming.
            Vector3 pos = MapHelper.Grid2World(grids[0].Row, grids[0].Col, mapSize.Row, mapSize.Col);
            Vector3 dir = pos - transform.position;
            dir.y = 0;
            //checking distance
            if (dir.sqrMagnitude < 0.001f)
            {
                transform.position = pos;  //reset position
                velocity = Vector3.zero;
                grids.RemoveAt(0);
            }

            velocity = dir.normalized * speed;//更新速度
            rigidbody.velocity = velocity;//赋值
        }
    }

    /// <summary>
    /// 使用Hybrid A*算法，使npc飞机沿某一轴线向玩家靠近，达到玩家穿越
    /// 此版本主要应用于3号飞机boss
    /// </summary>
    public class MoveToSinglePlayerByAxis : MonoBehaviour, IMoveControl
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

        void Start()
        {

            target = GameObject.Find("Player");
            if (target == null)
            {
                Debug.Log("Player tank is null");
            }

            deltaPathTime = .0f;
            velocity = Vector3.zero;
            // Starting at the interval makes the first physics step perform a refresh.
            deltaPathTime = updatePathTime;
            stopMove = false;
        }

        void FixedUpdate()
        {
            deltaPathTime += Time.deltaTime;
            // Velocity and stopMove are checked only inside this block, so a change to stopMove
            // takes effect at the next refresh; with updatePathTime 8, the heading changes every 8
            // seconds.
            if (deltaPathTime >= updatePathTime)
            {
                deltaPathTime = .0f;
                target = GameObject.Find("Player");
                if (target == null)
                {
                    velocity = Vector3.zero;
                    rigidbody.velocity = velocity;
                    return;
                }

                ////直接计算速度信息
                Vector3 playerPos = target.transform.position;
                Vector3 selfPos = transform.position;

                Vector3 dir = Vector3.Project(playerPos - selfPos, MoveDirection);
                if (dir.sqrMagnitude < 0.000f)
                {
                    velocity = Vector3.zero;
                }
                // A zero projection normalises to zero, which leaves the body still.
                velocity = dir.normalized * _speed;//更新速度
                rigidbody.velocity = velocity;//赋值
                if (stopMove)
                {
                    rigidbody.velocity = Vector3.zero;
                }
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
