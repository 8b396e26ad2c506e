/*
 * Each frame, Escape (the Android back key) opens a quit confirmation box. Confirming disconnects
 * any registered network system and quits; cancelling lets the key ask again.
 */
using UnityEngine;

public class CloseApp : MonoBehaviour
{
    private bool m_Quit;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (m_Quit)
        {
            return;
        }

        //专门监听Android上的后退按钮
        if (Input.GetKey(KeyCode.Escape))
        {
            // Set before showing the box so that holding the key does not open a new box every
            // frame.
            m_Quit = true;
            MessageBox.ShowBox("提示", "是否退出游戏？", ConfirmQuitApp, CancelQuitApp);
        }
    }

    void ConfirmQuitApp(GameObject go) 
    {
        INetworkSystem network = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
        if (null != network)
        {
            network.Disconnect();
        }

        Application.Quit();
    }

    void CancelQuitApp(GameObject go) 
    {
        m_Quit = false;
    }
}
