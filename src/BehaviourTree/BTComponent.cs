/*
 * Loads a behaviour tree for its GameObject and ticks it every frame. Start takes the tree id from
 * objId, or from TankBase.iTankResID when objId is 0. Initiate stores the GameObject in the
 * context, loads the tree, sends "ObjBorn" and listens for "OnTankDie". LateUpdate updates the
 * tree while validBTree holds. After OnDie matches this object, the next LateUpdate runs one last
 * update and then stops.
 */
using BehaviourTree;
using UnityEngine;

namespace BehaviourTree
{
public class BTComponent : MonoBehaviour
{
    public int objId = 0;

    BTree bt = null;
	
	/// <summary>
	/// Set only after a successful Start; while false, the tree is never ticked.
	/// </summary>
	bool validBTree=false;
	/// <summary>
	/// Set by the death message; it makes LateUpdate stop ticking after its next update.
	/// </summary>
	bool laterValidBTree=false;

    ContextData context = new ContextData();

    private bool initiate
    {
        get;
        set;
    }

    public ContextData GetContext
    {
        get
        {
            return context;
        }
    }


    void Awake()
    {
        initiate = false;
    }

    void Start()
    {

        if (objId == 0)
        {
            TankBase t = this.GetComponent<TankBase>();
            if (t != null)
            {
                objId = t.iTankResID;
            }
            
        }
        // With no id, Start returns before Initiate, so validBTree stays false.
        if (objId == 0)
        {
            Debug.LogError("Error in BehaviourTree start, objId is 0");
            return;
        }

        Initiate(objId);
        validBTree = true;
        laterValidBTree = false;
    }

    public void Initiate( int objId)
    {
        this.objId = objId;
        // Actions read their owner from this entry, so it is set before the context is passed to
        // LoadBTree.
        context.SetVariable("gameObject", this.gameObject);
       
        initiate = BTSerialization.LoadBTree(objId,context, out bt);
		
        if (!initiate)
        {
            Debug.LogError("error in loadBTree, objId=" + objId) ;
        }

        BTreeEvent eve = new BTreeEvent();
        eve.type = BTreeEvent.EventType.OneTick;
        // The born event is sent even when loading failed, as long as a tree was produced.
        if (bt != null)
        {
            bt.SendEvent("ObjBorn",eve);
        }

        // Paired with RemoveListener in OnDestroy.
        Messenger.AddListener<GameObject>("OnTankDie",OnDie);
    }

    void LateUpdate()
    {
        if (bt != null && validBTree)
        {
			if(validBTree)
			{
            bt.Update();
			}
			if(laterValidBTree)
			{
				validBTree = false;
			}
        }
    }

    void OnEnable()
    {
       
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<GameObject>("OnTankDie", OnDie);
    }

    void OnDie(GameObject go)
    {
        // The message is broadcast for any tank, so only this object's own transform reacts.
        if(go.transform == transform)
        {
			 BTreeEvent eve=new BTreeEvent();
            eve.type = BTreeEvent.EventType.OneTick;
			 if (bt != null)
			 {
			 	bt.SendEvent("ObjDie",eve);
			 }
			 laterValidBTree = true;
        }   
    }
}
}
