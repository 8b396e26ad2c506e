/// <summary>
/// Play modes with special battle rules (PointsSystem.m_selPlayMode, conf.ResPlayMode): the
/// kill-enemy mode is the 1-vs-N steel arena, whose hard-coded fire-rate ratios apply.
/// </summary>
public enum E_PLAY_MODE_LIST
{
    PLAY_MODE_KILLENEMY = conf.ResPlayMode.ONEVSN_MODE,
}
