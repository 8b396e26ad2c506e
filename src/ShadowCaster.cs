using UnityEngine;

/// <summary>
/// Blob shadow under a tank or shell: a child object (the assigned Shadow, else the child named
/// "Shadow") that is shown or hidden with its owner.
/// </summary>
public class ShadowCaster : MonoBehaviour
{
    public GameObject Shadow;

    public void SetShadowVisible(bool visible)
    {
        if (Shadow == null)
        {
            Transform child = transform.FindChild("Shadow");
            if (child == null)
            {
                return;
            }
            Shadow = child.gameObject;
        }
        Shadow.SetActive(visible);
    }
}
