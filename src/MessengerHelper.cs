/*
 * Keeps a single persistent Messenger host across scenes and calls Messenger.Cleanup after each
 * level loads.
 */
using UnityEngine;

public sealed class MessengerHelper : MonoBehaviour
{
    void Awake()
    {
        if (Messenger._inited)
        {
            Destroy(gameObject);
            return;
        }

        Messenger._inited = true;
        DontDestroyOnLoad(gameObject);
    }

    void OnLevelWasLoaded(int unused)
    {
        Messenger.Cleanup();
    }
}
