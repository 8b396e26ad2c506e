/// <summary>
/// One scrolling notice of CycleTipUI: its text and how many more times it runs.
/// </summary>
public class CycleTipShow
{
    public string strContent;
    public int iCycleCount;
}
