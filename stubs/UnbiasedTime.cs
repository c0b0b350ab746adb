// Stand-in for the UnbiasedTime plug-in, an outside library: its Now() gives the system clock.
using System;

public class UnbiasedTime
{
    public static UnbiasedTime Instance = new UnbiasedTime();

    public DateTime Now()
    {
        return DateTime.Now;
    }
}
