// Stand-in for the Unity engine: KeyCode, the keys the game reads (and the mouse buttons).
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        Space = 32,
        Keypad0 = 256,
        Keypad2 = 258,
        Keypad4 = 260,
        Keypad6 = 262,
        Keypad8 = 264,
        A = 97,
        D = 100,
        P = 112,
        R = 114,
        S = 115,
        W = 119,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325,
    }
}
