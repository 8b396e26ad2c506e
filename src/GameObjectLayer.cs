/// <summary>
/// Layer numbers the code sets or looks up: the NGUI cameras render layer 8; enemies go to the
/// next user layer.
/// </summary>
public enum GameObjectLayer
{
    UI = 8,
    ENEMY = 9,
}
