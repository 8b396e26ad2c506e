/// <summary>
/// Handler of a buff that acts at once on pick-up (home repair, home shield, vice weapon)
/// instead of living on the tank as a BuffOnTank entry.
/// </summary>
public interface IBufferHandle
{
    void PickUpBuff();
}
