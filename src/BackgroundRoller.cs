/*
 * Recycles a ring of child background screens so the background seems endless as the main camera
 * moves up z. Every fifth frame each screen is shown or hidden by its distance to the camera. A
 * screen more than three half-heights behind is moved one screen height above its predecessor in
 * the ring, counted, and refreshed; the refresh clears its spawned objects, re-runs its
 * ScreenRefresh and may switch the battle music.
 */
using UnityEngine;

public class BackgroundRoller : MonoBehaviour 
{	
	public bool bShowRefreshID = false;
	private Transform[]	_bkScreens;
	private int	_rollCount;
	private int _screenCount;

	private float HalfHeight = 10;

    private int _CurBKMusicIdx = 1;

    void Start () 
    {
		int childCount = transform.childCount;
		if( childCount == 0 ) { return; }
		
		_bkScreens = new Transform[ childCount ];
		for( int i=0; i<childCount; i++ ) {
			// Children are found by the names Screen 0 to Screen n-1, so the array order follows
			// the name index that the wrap-around in Update relies on.
			_bkScreens[ i ] = transform.FindChild( "Screen " + i.ToString() );
		}
		
		// Starting at the child count makes the first recycled screen's screenIdx equal that
		// count, for example 3 with three screens.
		_rollCount = childCount;
		_screenCount = childCount;
		HalfHeight = Camera.main.orthographicSize;
	}

    void Update () 
    {
        if (Camera.main != null)
        {
            if(Time.frameCount%5 == 0)                  // 5帧执行一次
            {
                float camera_pos  = Camera.main.transform.position.z;
                float distance = 0;
                for (int idx = 0; idx < _bkScreens.Length; ++idx)
                {
                    distance = _bkScreens[idx].position.z - camera_pos;
                    
                    // 距离camera超过3倍Height的 隐藏
                    if ( distance > HalfHeight * 3)      
                    {
                        NGUITools.SetActive(_bkScreens[idx].gameObject, false);
                    }
                    else if (distance >= HalfHeight * 2)
                    {
                        NGUITools.SetActive(_bkScreens[idx].gameObject, true);

                    }
                    else if (distance >= -HalfHeight * 3)
                    {
                        NGUITools.SetActive(_bkScreens[idx].gameObject, true);
                    }
                    else
                    {
                        NGUITools.SetActive(_bkScreens[idx].gameObject, false);
                        Vector3 newPosition = _bkScreens[idx].position;
                        int preIdx;
                        // Example with three screens, HalfHeight 10 and screens at z 0, 20 and 40:
                        // once the camera passes z 30, screen 0 takes predecessor (0 + 3 - 1) % 3
                        // = 2 and moves to 40 + 20 = 60.
                        preIdx = (idx + _bkScreens.Length - 1)%_bkScreens.Length;

                        newPosition.z = _bkScreens[preIdx].position.z + 2*HalfHeight;
                        _bkScreens[idx].position = newPosition;
                        _rollCount++;
                        DoScreenRefresh(_bkScreens[idx]);
                    }
                }
            }        
        }
	}
	
	public int rollCount
	{
		get{
			return _rollCount;
		}
	}
	
	void DoScreenRefresh(Transform screen)
	{
		Transform refreshChild = screen.FindChild("ScreenRefresh");
		GameObject goRefresh = refreshChild != null ? refreshChild.gameObject : null;
		if( goRefresh != null ) {
			Transform tranRefresh = goRefresh.transform;
			foreach( Transform child in tranRefresh ) {
				GameObject.Destroy( child.gameObject );
				
				EndlessFight.instance.RemoveMapObject( child.gameObject );
			}
			
			ScreenRefresh refresh_script = goRefresh.GetComponent<ScreenRefresh>();
			if( refresh_script != null ) {
				refresh_script.screenIdx = Mathf.Max( 0, _rollCount-1 );
				refresh_script.Refresh();

                //调整BK音乐
                int idx = refresh_script.screenIdx % ResCtrlSystem.instance.resScreenRefresh.GetCount();

                conf.ResScreenRefreshSolution solution = ResCtrlSystem.instance.resScreenRefresh.GetRecordByIndex(idx);

                if(solution != null)
                {
                    SwitchBKMusic(solution.chBkMusicIdx);
                }
			}
		}
	}

    private void SwitchBKMusic(int iIdx)
    {
        // The stored index starts at 1, so a first request for 1 never reaches the audio manager.
        if( _CurBKMusicIdx == iIdx)
        {
            return;
        }

        _CurBKMusicIdx = iIdx;

        AudioManager.instance.SetBattleBKMusic(iIdx);
    }


}
