/*
 * Lazily created singleton around the PoolManager pool "UIResCache". InitPoolInCurrentScene has to
 * run in the scene before use; until it finds that pool, every getter returns null and
 * ReturnObject does nothing. Damage numbers, HP bars and name labels are spawned under a given
 * parent and go back through ReturnObject. GetAtlas loads atlas prefabs from Resources on demand,
 * registers each in a one-instance prefab pool and returns its UIAtlas component.
 */
using UnityEngine;
using PathologicalGames;

public class UIResPool
{
    private const string POOL_NAME = "UIResCache";

    SpawnPool _pool;
    internal UIResPool() { _pool = null;}

    static UIResPool _Instance = null;
    public static UIResPool GetInstance()
    {
        if (_Instance != null)
            return _Instance;

        _Instance = new UIResPool();
        return _Instance;
    }

    public void InitPoolInCurrentScene()
    {
        if (!PoolManager.Pools.ContainsKey(POOL_NAME))
        {
            UnityEngine.Debug.LogError("当前场景删掉了预设池：UIResCache");
            return;
        }

        // Each call replaces the cached pool reference, so calling it again after a scene change
        // points at that scene's pool.
        _pool = PoolManager.Pools[POOL_NAME];
    }

    public GameObject GetArtText(Vector3 pos ,Transform parent)
    {
        if (_pool == null)
            return null;

        Transform ts = _pool.Spawn("DamageNumbers", pos, Quaternion.identity, parent);
        if (ts == null)
            return null;

        // Damage numbers always spawn at 0.15 scale on x and y, overriding any scale left from an
        // earlier use.
        ts.transform.localScale = new Vector3(0.15f, 0.15f, 1.0f);
        return ts.gameObject;
    }

    public GameObject GetHpBar(Vector3 pos, Transform parent, string tag)
    {
        if (_pool == null)
            return null;

        Transform ts = _pool.Spawn("HP Bar", pos, Quaternion.identity, parent);
        if (ts == null)
            return null;

        ts.transform.localScale = Vector3.one;

        UISlider slider = ts.gameObject.GetComponentInChildren<UISlider>();
        if (slider != null)
        {
            UISprite sp = slider.foregroundWidget as UISprite;
            if (sp != null)
            {
                // The tag picks the bar colour: "Enemy" red, "Player" green, any other value, null
                // included, blue.
                if (tag == "Enemy")
                {
                    sp.spriteName = "hp_foreground_red";
                }
                else if (tag == "Player")
                {
                    sp.spriteName = "hp_foreground_green";
                }
                else
                {
                    sp.spriteName = "hp_foreground_blue";                
                }
            }
        }

        return ts.gameObject;
    }

    public GameObject GetPlayerNameLab(Vector3 pos, Transform parent)
    {
        if (_pool == null)
            return null;

        Transform ts = _pool.Spawn("PlayerTankName", pos, Quaternion.identity, parent);
        if (ts == null)
            return null;

        ts.transform.localScale = Vector3.one;

        return ts.gameObject;
    }

    public void ReturnObject(GameObject instance)
    {
        if (instance == null)
            return;

        if (_pool == null)
            return;

        _pool.Despawn(instance.transform);
    }

    public UIAtlas GetAtlas(string name)
    {
       if(_pool == null)
            return null;

       if(string.IsNullOrEmpty(name))
          return null;

       Transform ts = null;
       // An atlas already registered in the pool is spawned directly and skips the Resources load.
       if(_pool.prefabs != null && _pool.prefabs.ContainsKey(name))
       {
          ts = _pool.Spawn(name);
       }

       if(ts == null)
       {
          string path = "GUI Atlas/";
          // Any name containing "Soldier" loads from "GUI Atlas/Soldier/", every other name from
          // "GUI Atlas/PacketUI/", e.g. "MainUI" gives "GUI Atlas/PacketUI/MainUI".
          if (name.IndexOf("Soldier") != -1)
          {
              path +="Soldier/";
          }
          else
          {
              path += "PacketUI/";
          }

          GameObject prefab = Resources.Load(path + name) as GameObject;
          if(prefab == null)
          {
              return null;
          }

          // The prefab is renamed to the requested name so later calls find it under that key in
          // prefabs.
          prefab.name = name;

          PrefabPool prefabPool = new PrefabPool(prefab.transform);
          prefabPool.preloadAmount = 0;
          // One instance at most, none preloaded, and despawned instances are kept rather than
          // culled.
          prefabPool.limitInstances = true;
    	  prefabPool.limitAmount = 1;
    	  prefabPool.cullDespawned = false;
          _pool.CreatePrefabPool(prefabPool);

          ts = _pool.Spawn(name);
          if(ts == null)
          {
                return null;
          }
       }      

       UIAtlas atlas=ts.GetComponent<UIAtlas>(); 
       // The instance goes back to the pool at once; the returned UIAtlas is the component on that
       // despawned instance.
       _pool.Despawn(ts);

       return atlas;
    }
}
