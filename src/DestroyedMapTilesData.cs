/*
 * Counts how many times each map tile ID has been destroyed. The counts come from
 * "OnMapTileDestroy" messages and are read through the static instance. Awake sets the instance
 * before Start subscribes.
 */
using UnityEngine;
using System.Collections.Generic;

public class DestroyedMapTilesData : MonoBehaviour {
    private Dictionary<int, int> destroyedBuildings = new Dictionary<int, int>();
    public static DestroyedMapTilesData instance;

    void Awake()
    {
        instance = this;
    }
    
    void Start()
    {
        Messenger.AddListener<int>("OnMapTileDestroy", OnMapTileDestroy);
    }

    void OnMapTileDestroy(int mapTileID)
    {
        // ID 0 is never counted, so GetDestroyedMapTileNum(0) returns 0.
        if (mapTileID == 0)
        {
            return;
        }
        
        if (destroyedBuildings.ContainsKey(mapTileID))
        {
            destroyedBuildings[mapTileID]++;
        }
        else
        {
            destroyedBuildings.Add(mapTileID, 1);
        }
    }

    public int GetDestroyedMapTileNum(int mapTileID)
    {
        if (destroyedBuildings.ContainsKey(mapTileID))
        {
            return destroyedBuildings[mapTileID];
        }

        // Tiles never destroyed read as 0, not as a missing key.
        return 0;
    }
}
