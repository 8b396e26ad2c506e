/*
 * Plays a chain of prefab effects under this object, starting each next item TransitionTime
 * seconds before the current one ends so that the two overlap. Start loads item 0. Update advances
 * every loaded item's timer, loads the next item when the current one nears its Duration, unloads
 * any item whose timer reaches its Duration, and destroys the object once the last item ends.
 * Stop, Overlay and Reset all work on the same per-item instance and timer state that Update
 * reads.
 */
using System;
using UnityEngine;

public class EffectSequencer : MonoBehaviour
{
  [Tooltip("特效之间的衔接过渡时长")]
  public float TransitionTime = 0.25F;

  public EffectSequencer.EffectItem[] Items;
  /// <summary>
  /// Index of the item whose nearing end loads the next one; it moves one past the last index when
  /// the chain runs out.
  /// </summary>
  private int _current;
  private bool _destroying;
  private bool _stopped;

  [HideInInspector]
  public object DestroyMessageParam;

  [Serializable]
  public class EffectItem
  {
    [Tooltip("特效prefab所在的路径")]
    public string PrefabEffect;
    [Tooltip("播放的时长")]
    public float Duration;

    /// <summary>
    /// Seconds since this item was last loaded; it is set to zero on both load and unload.
    /// </summary>
    internal float _timer;
    internal GameObject _instance;
  }

  private void Start()
  {
    _current = 0;
    _destroying = false;
    LoadEffectItem(_current);
  }

  private void OnDisable()
  {
    // Disabling the component ends the sequence early and also sends the finish message.
    DestroySelf();
  }

  private void Update()
  {
    float deltaTime = Time.deltaTime;
    int length = Items.Length;
    bool overlay = false;
    for (int i = 0; i < length; i++)
    {
      if (Items[i]._instance == null)
        continue;

      Items[i]._timer += deltaTime;

      // With Duration 2 and TransitionTime 0.25, the next item loads when this timer reaches 1.75
      // and this item unloads at 2, giving a quarter second of overlap.
      if (i == _current && Items[i]._timer + TransitionTime >= Items[i].Duration)
        overlay = true;

      if (Items[i]._timer >= Items[i].Duration)
      {
        UnloadEffectItem(i);

        if (i == length - 1)
          DestroySelf();
      }
    }

    if (overlay)
    {
      _current++;
      // Past the last index this returns false and starts nothing. After Stop the item still loads
      // on schedule but is stopped at once.
      if (LoadEffectItem(_current) && _stopped)
        Stop();
    }
  }

  /// <summary>
  /// 停止这次特效播放
  /// </summary>
  public void Stop()
  {
    GameObject item = null;
    ParticleSystem[] particles = null;
    int length = Items.Length;

    // Instances and timers stay, so the sequence still loads and unloads its items and finishes on
    // schedule; the flag makes Update stop each later item as it loads.
    _stopped = true;
    for (int i = 0; i < length; i++)
    {
      item = Items[i]._instance;
      if (item == null)
        continue;

      particles = item.GetComponentsInChildren<ParticleSystem>();
      if (particles != null)
        foreach (ParticleSystem particle in particles)
        {
          particle.Stop(true);
          particle.Clear(true);
        }
    }
  }

  /// <summary>
  /// 对新播放的特效重置时长，剩余时间加给第一个特效
  /// </summary>
  public void Overlay()
  {
    // The unexpired time of item 0 and of each other loaded item is summed. For example, item 0 at
    // 1.5 of 2 adds 0.5 and item 1 at 1 of 3 adds 2, so item 0 restarts with Duration 4.5, and
    // that longer Duration stays for later plays.
    float delay = 0;
    if (Items[0]._instance != null && Items[0]._timer > 0 && (Items[0].Duration - Items[0]._timer) > 0)
      delay += (Items[0].Duration - Items[0]._timer);

    GameObject item = null;
    ParticleSystem[] particles = null;
    int length = Items.Length;
    for (int i = 1; i < length; i++)
    {
      item = Items[i]._instance;
      if (item == null)
        continue;

      particles = item.GetComponentsInChildren<ParticleSystem>();
      if (particles != null)
        foreach (ParticleSystem particle in particles)
        {
          particle.Stop(true);
          particle.Clear(true);
        }

      if (Items[i]._timer > 0 && (Items[i].Duration - Items[i]._timer) > 0)
        delay += (Items[i].Duration - Items[i]._timer);
      UnloadEffectItem(i);
    }

    _stopped = false;
    // If loading item 0 fails, Duration and _current keep their values.
    if (LoadEffectItem(0))
    {
      Items[0].Duration += delay;
      _current = 0;
    }
  }

  public void Reset()
  {
    GameObject item = null;
    ParticleSystem[] particles = null;
    int length = Items.Length;

    // Works like Overlay, but no remaining time is carried over to item 0.
    for (int i = 1; i < length; i++)
    {
      item = Items[i]._instance;
      if (item == null)
        continue;

      particles = item.GetComponentsInChildren<ParticleSystem>();
      if (particles != null)
        foreach (ParticleSystem particle in particles)
        {
          particle.Stop(true);
          particle.Clear(true);
        }
      UnloadEffectItem(i);
    }

    _stopped = false;
    if (LoadEffectItem(0))
      _current = 0;
  }

  private bool LoadEffectItem(int index)
  {
    if (Items == null || index < 0 || index >= Items.Length)
      return false;

    GameObject item = Items[index]._instance;
    if (item == null)
    {
      item = COMMON.MapHelper.CreateGameObjWithPerfab(Items[index].PrefabEffect);
      if (item == null)
      {
        Debug.Log(string.Format("====== LoadEffectItem: CreateObjWithPerfab Name[{0}] fail ======", Items[index].PrefabEffect));
        return false;
      }

      item.transform.parent = transform;
      item.transform.localPosition = Vector3.zero;
      item.transform.localRotation = Quaternion.identity;
      item.name = GetFileName(Items[index].PrefabEffect);

      Items[index]._instance = item;
    }
    else
    {
      ParticleSystem[] particles = item.GetComponentsInChildren<ParticleSystem>();
      if (particles != null)
        foreach (ParticleSystem particle in particles)
        {
          particle.time = 0;
          // Simulate with restart rewinds each system and its children before Play, so a reused
          // instance starts again from its beginning.
          particle.Simulate(0, true, true);
          particle.Play(true);
        }
    }

    Items[index]._timer = 0;
    return true;
  }

  private void UnloadEffectItem(int index)
  {
    if (Items == null || index < 0 || index >= Items.Length)
      return;

    // Unity defers Destroy to the end of the frame, so the slot is cleared here to be seen as
    // empty at once.
    if (Items[index]._instance != null)
      Destroy(Items[index]._instance);
    Items[index]._instance = null;
    Items[index]._timer = 0;
  }

  private void DestroySelf()
  {
    if (!_destroying)
    {
      // OnEffectsFinished goes to this object and its ancestors, with no error if nothing receives
      // it. The flag blocks the second call that comes from the OnDisable triggered by the
      // deferred destruction.
      SendMessageUpwards("OnEffectsFinished", DestroyMessageParam, SendMessageOptions.DontRequireReceiver);

      Destroy(gameObject);
      _destroying = true;
    }
  }

  private string GetFileName(string path)
  {
    return System.IO.Path.GetFileNameWithoutExtension(path);
  }
}
