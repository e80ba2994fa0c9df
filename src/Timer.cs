/// <summary>
/// Countdown handle of DrawLineManager.mTimer; nothing creates one, so Destroy() has nothing to stop.
/// </summary>
public class Timer
{
    public void Destroy()
    {
    }
}
