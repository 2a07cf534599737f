/// <summary>
/// A number of seconds split into whole hours, minutes and seconds for display.
/// </summary>
public class HoursMinsSecs
{
    public int hours;
    public int mins;
    public int secs;

    public static HoursMinsSecs CreateFromFloat(float seconds)
    {
        int totalSeconds = (int)seconds;
        HoursMinsSecs hms = new HoursMinsSecs();
        hms.hours = totalSeconds / 3600;
        hms.mins = (totalSeconds % 3600) / 60;
        hms.secs = totalSeconds % 60;
        return hms;
    }
}
