/// <summary>
/// Pass play mode that never leads on through a transfer point. No conf.ResPlayMode value is a
/// quest pass, so 0 (no mode) marks it.
/// </summary>
public enum PassPlayMode
{
    PASS_PLAY_QUEST = 0,
}
