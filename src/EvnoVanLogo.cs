/*
 * Plays a frame-by-frame intro logo from the root object and then loads the VerUpdate scene. Awake
 * forces landscape auto-rotation, finds five named child UISprites, hides them and works out how
 * long each frame lasts. Each Update adds elapsed time, turns it into a 1-based frame number and
 * sets every sprite to its name prefix plus that number. Audio starts on the first playing frame
 * and stops when the sequence runs out. The phase then becomes OVER, and the following Update
 * loads the scene.
 */
using UnityEngine;

/***************************************************
 * 脚本只能放置在根节点，
 *  负责播放效果
 ***************************************************/
public class EvnoVanLogo : MonoBehaviour
{
    /// <summary>
    /// Total play time in seconds; Awake divides it by totalFrams to get timePerFrame.
    /// </summary>
    private float displayDuration = 3.691f;
    private int totalFrams = 93;
    //结构对象
    private string lightningName = "Lightning";     // 背景闪电动画
    private string copyrightName = "Bottom";        // 商标动画
    private string smallBallName = "SmallBall";     // 小球动画
    private string studioNameEnName = "English";    // 工作室英文动画
    private string studioNameCnName = "Chinese";    // 工作室中文动画
    //变量信息
    private float timePerFrame;
    private float passedTime;
    /// <summary>
    /// Frame number shown last; while the computed frame still equals it, Update leaves the sprites
    /// untouched, so each frame is applied once.
    /// </summary>
    private int lastSeqno;
    private PlayPhase curPhase;     // 当前状态
    private UISprite lightning;
    private UISprite copyright;
    private UISprite smallBall;
    private UISprite studioNameEn;
    private UISprite studioNameCn;
    
    /// <summary>  
    /// 播放流程1:加载场景时设置屏幕方向，激活水平横屏
    /// </summary>
    void Awake()
    {
        this.Log();
        //初始化水平横屏
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToLandscapeRight = true;
        //设置显示屏幕
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;

        // 显示资源引入的图片
        lightning = GetUI(lightningName);
        copyright = GetUI(copyrightName);
        smallBall = GetUI(smallBallName);
        studioNameEn = GetUI(studioNameEnName);
        studioNameCn = GetUI(studioNameCnName);
        //先隐藏
        lightning.gameObject.SetActive(false);
        copyright.gameObject.SetActive(false);
        smallBall.gameObject.SetActive(false);
        studioNameEn.gameObject.SetActive(false);
        studioNameCn.gameObject.SetActive(false);
        // Example: 3.691 / 93 gives about 0.0397 seconds per frame.
        timePerFrame = displayDuration / totalFrams;
    }

    /// <summary>  
    /// 打印测试
    /// </summary>
    private void Log()
    {
    }

    /// <summary>  
    /// 播放流程2:每帧循环
    /// </summary>
    void Update()
    {
        // If any child sprite was not found, the sequence stays paused for good, including audio
        // and the scene load.
        if (!CheckUIReady())
        {
            return;
        }
        if (curPhase == PlayPhase.OVER)
        {
            Application.LoadLevel("VerUpdate");
            return;
        }
        if (passedTime > displayDuration)
        {
            curPhase = PlayPhase.OVER;
            audio.Stop();
            return;
        }
        if (curPhase == PlayPhase.NOT_STARTED)
        {
            curPhase = PlayPhase.PLAYING;
            audio.Play();
        }
        passedTime += Time.deltaTime;
		//加强算法，确定能获取最后一帧数据
		int seqno = (int)( passedTime / timePerFrame ) + 1;
		if( seqno > totalFrams )
		{
			curPhase = PlayPhase.OVER;
			audio.Stop();
            return;
		}

		if( seqno == lastSeqno )
        {
            return;
        }
        ChangeSprite(lightning, lightningName, seqno);
        ChangeSprite(copyright, copyrightName, seqno);
        ChangeSprite(smallBall, smallBallName, seqno);
        ChangeSprite(studioNameEn, studioNameEnName, seqno);
        ChangeSprite(studioNameCn, studioNameCnName, seqno);

        lastSeqno = seqno;
    }

    /// <summary>  
    /// 获取指定UI对象
    /// </summary>
    private UISprite GetUI(string uiName)
    {
        // Returns null when the child is missing; CheckUIReady then stays false and Update does
        // nothing.
        Transform trans = transform.FindChild(uiName);
        if (trans == null)
        {
            return null;
        }
        return trans.GetComponent<UISprite>();
    }

    /// <summary>  
    /// 检查UI对象
    /// </summary>
    private bool CheckUIReady()
    {
        if (lightning == null || copyright == null 
            || smallBall == null || studioNameEn == null || studioNameCn == null)
        {
            return false;
        }
        return true;
    }

    /// <summary>  
    /// 切换图片，根据每个动作的图片前缀：xxx+序号，播放
    /// </summary>
    private void ChangeSprite(UISprite sprite, string name, int seqno)
    {
        if (sprite == null)
        {
            return;
        }
        if (seqno <= 0 || seqno > totalFrams)
        {
            return;
        }
        string spriteName = name + seqno.ToString();
        // If the atlas has no sprite for this frame, the sprite keeps its previous image and its
        // hidden state, so one layer can appear later or stop earlier than the others.
        if ( sprite.atlas.GetSprite(spriteName) == null )
        {
            return;
        }
        sprite.spriteName = spriteName;
        // Each sprite is shown only when its first frame that exists in the atlas is applied.
        if (!sprite.gameObject.activeSelf)
        {
            sprite.gameObject.SetActive(true);
        }
        // Resizes the sprite to the pixel size of the newly set frame, because frames can differ
        // in size.
        sprite.MakePixelPerfect();
    }
}
