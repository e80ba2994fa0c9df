/// <summary>
/// Countdown handle of DrawLineManager.mTimer; nothing creates one, so destory() has nothing to stop.
/// </summary>
public class Timer
{
    public void destory()
    {
    }
}
