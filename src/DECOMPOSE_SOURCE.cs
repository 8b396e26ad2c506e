/// <summary>
/// Why the server decomposed or activated a tank item (bSource of the decompose and activate
/// replies): ACTIVE marks one that came from activating collected fragments, whose card the
/// activate reply shows instead.
/// </summary>
public enum DECOMPOSE_SOURCE
{
    DECOMPOSE_SOURCE_ACTIVE = 1,
}
