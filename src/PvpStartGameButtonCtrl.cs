using UnityEngine;

/// <summary>
/// Sets the start-game button caption.
/// </summary>
public class PvpStartGameButtonCtrl : MonoBehaviour {
    public UILabel label;

    // Use this for initialization
    void Start() {
    
    }

    // Update is called once per frame
    void Update() {

    }

    public void SetButtonText(string text) {
        label.text = text;
    }
}
