/*
 * Settings panel that copies stored Configuration values into NGUI sliders and toggles and writes
 * user changes back. On Start and on every enable it reloads music and sound volume, move mode,
 * grid display and quality level, and pushes the volumes into AudioManager as well as the widgets.
 * Toggle callbacks read UIToggle.current and store its groupStop as the chosen index. While the
 * panel is enabled the bottom-right settings button is hidden, and disabling the panel shows it
 * again.
 */
using UnityEngine;

public class GameSetting : MonoBehaviour {
    public UISlider MusicVolume;
    public UISlider SoundVolume;
    public UIToggle[] OperationModes;
    public UIToggle[] QualityLevel;
    public UIToggle ShowGrid;
    GameObject GameSettingBtn;

    void Start()
    {
        InitFromData();
    }

    void OnEnable()
    {
        InitFromData();
        ShowSettingBtn(false);
    }

    void OnDisable()
    {
        ShowSettingBtn(true);
    }

    private void InitFromData()
    {
        InitSoundSetting();
        InitOperationSetting();
        InitShowGridSetting();
        InitQualitySetting();
    }

    public void UpdateMusicVolume()
    {
        SetMusicData(MusicVolume.value);
    }

    public void UpdateSoundVolume()
    {
        SetSoundData(SoundVolume.value);
    }

    void InitSoundSetting()
    {
        // music
        float MusicVolumeRatio = Configuration.GetFloat("MusicVolume", 1.0f); ;
        // The loaded value is written straight back to AudioManager and Configuration, so a first
        // run with no stored key saves the default of 1.
        SetMusicData(MusicVolumeRatio);
        SetMusicUI(MusicVolumeRatio);

        // sound
        float SoundVolumeRatio = Configuration.GetFloat("SoundVolume", 1.0f); ;
        SetSoundData(SoundVolumeRatio);
        SetSoundUI(SoundVolumeRatio);
    }

    void SetMusicData(float fVolume)
    {
        AudioManager.instance.MusicVolumeRatio  = fVolume;
        Configuration.SetFloat("MusicVolume", fVolume);
    }

    void SetSoundData(float fVolume)
    {
        AudioManager.instance.SoundVolumeRatio = fVolume;
        // Sound volume also drives NGUITools.soundVolume, so sounds played through NGUI follow the
        // same setting.
        NGUITools.soundVolume = fVolume;
        Configuration.SetFloat("SoundVolume", fVolume);
    }

    void SetMusicUI(float fVolume)
    {
        MusicVolume.value = fVolume;
    }

    void SetSoundUI(float fVolume)
    {
        SoundVolume.value = fVolume;
    }

    void InitOperationSetting()
    {
        int iMode = Configuration.GetInt("MoveMode", 1);
        // The stored index picks which toggle to switch on; the default of 1 selects the second
        // one. An index outside the array leaves every toggle unchanged.
        if (iMode >= 0 && iMode < OperationModes.Length)
            OperationModes[iMode].value = true;
    }

    public void OnOperationActive()
    {
        UIToggle BtnToggle = UIToggle.current;
        // Switch-off callbacks are ignored, so only the toggle being turned on stores its
        // groupStop as the mode.
        if (BtnToggle.value == false)
            return;

        int iMode = BtnToggle.groupStop;        
        ActiveMoveMode(iMode);
    }

    void ActiveMoveMode(int iMode)
    {
        Configuration.SetInt("MoveMode", iMode);
    }

    void InitShowGridSetting()
    {
        bool bShow = Configuration.GetBool("ShowGrid", false);
        ShowGrid.value = bShow;
    }

    public void OnShowGridActive()
    {
        UIToggle BtnToggle = UIToggle.current;
        Configuration.SetBool("ShowGrid", BtnToggle.value);
    }
   
    void InitQualitySetting()
    {
        int iQuality = Configuration.GetInt("QualityLevel", 0);
        if (iQuality >= 0 && iQuality < QualityLevel.Length)
            QualityLevel[iQuality].value = true;
    }
    public void OnQualityActive()
    {
        UIToggle BtnToggle = UIToggle.current;
        if (BtnToggle.value == false)
            return;

        int iMode = BtnToggle.groupStop;
        ActiveQuality(iMode);
    }

    void ActiveQuality(int iQuality)
    {
        Configuration.SetInt("QualityLevel", iQuality);
    }

    public void Logout()
    {        
        GameManager.instance.Logout();        
    }

    public void OnPolicyURL1()
    {
        Application.OpenURL("http://game.publisher.example/contract.shtml");
    }

    public void OnPolicyURL2()
    {
        Application.OpenURL("http://www.publisher.example/en-us/zc/privacypolicy.shtml");
    }

    public void OnPolicyURL3()
    {
        Application.OpenURL("http://www.publisher.example/en-us/zc/termsofservice.shtml");
    }

    void ShowSettingBtn(bool bShow)
    {
        if (GameSettingBtn == null)
            GameSettingBtn = GameObject.Find("UI Root/Camera/Main/Anchor - BottomRight/BtnSetting");

        if (GameSettingBtn == null)
            return;

        GameSettingBtn.SetActive(bShow);
    }
}
