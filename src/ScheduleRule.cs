/*
 * Wraps a DateTime and converts implicitly to and from it. FromString parses text in a fixed
 * format and moves it back three hours, plus one more hour inside the late-March to late-October
 * window, then converts it to local time. ToString writes the stored value in the same format
 * without undoing those shifts. Subtraction yields a difference in calendar months.
 */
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

    private ScheduleRule(string text)
    {
        var parsed = DateTime.ParseExact(text, StringDecoder.LookupString(354833745), null).AddHours(-3.0);
        // The window runs from 02:00 on the last Sunday of March to 03:00 on the last Sunday of
        // October of the parsed date's year. Example: 31 March 2024 is a Sunday (offset 0), so
        // the start is 31 March 02:00.
        var marchLast = new DateTime(parsed.Year, 3, 31);
        var marchOffset = (int)marchLast.DayOfWeek;
        var summerSunday = marchLast.AddDays(-marchOffset);
        var summerStart = summerSunday.AddHours(2.0);
        var octoberLast = new DateTime(parsed.Year, 10, 31);
        var octoberOffset = (int)octoberLast.DayOfWeek;
        var winterSunday = octoberLast.AddDays(-octoberOffset);
        var summerEnd = winterSunday.AddHours(3.0);
        // Both comparisons are strict, so a time exactly at the window's start or end is not
        // shifted.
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

    public static int operator -(ScheduleRule left, ScheduleRule right)
    {
        // Days are ignored, so 31 January 2024 minus 1 December 2023 gives (2024*12+1) -
        // (2023*12+12) = 1.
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
