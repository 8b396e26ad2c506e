using UnityEngine;

/// <summary>
/// Holds the widget references for one ranking list row.
/// </summary>
public class EndlessRankCell : MonoBehaviour {

    public UILabel nameLab;
    public UILabel rankLab;
    public UILabel scoreLab;
    public UITexture headImg;
    public UISprite rankTitleSpr;
    public UISprite driverSpr;
    public UISprite tankSpr;
    public GameObject showOffObj;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
