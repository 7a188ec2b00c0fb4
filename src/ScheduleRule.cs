using System;
using System.Diagnostics;

[DebuggerNonUserCode]
internal struct ScheduleRule
{
    private DateTime _value;

    private ScheduleRule(DateTime value)
    {
        _value = value;
    }

    /// <summary>
    /// Parses text in the format ToString writes and shifts it back three hours. Inside the summer
    /// window it shifts back one more hour, then converts to local time.
    /// </summary>
    private ScheduleRule(string text)
    {
        var now = DateTime.Now;
        // The window runs from 02:00 on the Sunday on or before 1 April to 03:00 on the Sunday on
        // or before 1 November. It uses the current year, not the parsed one. Example: 1 April
        // 2024 is a Monday (offset 1), so the start is 31 March 02:00.
        var aprilFirst = new DateTime(now.Year, 4, 1);
        var aprilOffset = (int)aprilFirst.DayOfWeek;
        var summerSunday = aprilFirst.AddDays(-aprilOffset);
        var summerStart = summerSunday.AddHours(2.0);
        var today = DateTime.Now;
        var novemberFirst = new DateTime(today.Year, 11, 1);
        var novemberOffset = (int)novemberFirst.DayOfWeek;
        var winterSunday = novemberFirst.AddDays(-novemberOffset);
        var summerEnd = winterSunday.AddHours(3.0);
        var parsed = DateTime.ParseExact(text, StringDecoder.LookupString(354833745), null).AddHours(-3.0);
        // Both bounds are exclusive.
        if (parsed.CompareTo(summerStart) > 0 && parsed.CompareTo(summerEnd) < 0)
            parsed = parsed.AddHours(-1.0);
        _value = parsed.ToLocalTime();
    }

    public static implicit operator ScheduleRule(DateTime value)
    {
        return new ScheduleRule(value);
    }

    public static implicit operator DateTime(ScheduleRule rule)
    {
        return rule._value;
    }

    /// <summary>
    /// Gives the difference in whole calendar months, ignoring days. January 2024 minus December
    /// 2023 gives 1.
    /// </summary>
    public static int operator -(ScheduleRule left, ScheduleRule right)
    {
        return left._value.Year * 12 + left._value.Month - right._value.Year * 12 - right._value.Month;
    }

    internal static ScheduleRule FromString(string text)
    {
        return new ScheduleRule(text);
    }

    public override string ToString()
    {
        return _value.ToString(StringDecoder.LookupString(354833745));
    }
}
