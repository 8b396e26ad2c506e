using UnityEngine;

/// <summary>
/// Scene change with its background music: loads the named scene and starts the track of the
/// given index (1 is the main city's, a stage passes its own from pass_desc).
/// </summary>
public static class LevelLoading
{
    /// <param name="sceneName">The scene to load (MainScene, or a stage's map scene).</param>
    /// <param name="sceneArg">What the caller wants the new scene to open on (e.g. "Soldier-Tab1"); may be null or empty.</param>
    /// <param name="bgmIndex">Index of the background track in AudioManager.backgroundClip.</param>
    public static void LoadLevel(string sceneName, string sceneArg, int bgmIndex)
    {
        Application.LoadLevel(sceneName);

        // The audio manager lives on the persistent GameManager object, so it survives the load.
        if (AudioManager.instance != null)
        {
            AudioManager.instance.SetBackgroundMusic(bgmIndex);
        }
    }
}
