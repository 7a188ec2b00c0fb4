using System.Diagnostics;
using System.Resources;

/// <summary>
/// Texts for the current UI culture, from ResourceText.resx and its Russian satellite.
/// </summary>
[DebuggerNonUserCode]
internal static class ResourceText
{
    private static readonly ResourceManager _resources = new ResourceManager(typeof(ResourceText));

    internal static string TitleError()
    {
        return _resources.GetString("TitleError");
    }

    internal static string Refresh()
    {
        return _resources.GetString("Refresh");
    }

    internal static string RefreshTitle()
    {
        return _resources.GetString("RefreshTitle");
    }

    internal static string QuestionOpenSite()
    {
        return _resources.GetString("QuestionOpenSite");
    }

    internal static string TitleOpenSite()
    {
        return _resources.GetString("TitleOpenSite");
    }

    internal static string ew()
    {
        return _resources.GetString("ew");
    }

    internal static string bs()
    {
        return _resources.GetString("bs");
    }

    internal static string bt()
    {
        return _resources.GetString("bt");
    }

    internal static string bu()
    {
        return _resources.GetString("bu");
    }

    internal static string bw()
    {
        return _resources.GetString("bw");
    }

    internal static string cf()
    {
        return _resources.GetString("cf");
    }

    internal static string cb()
    {
        return _resources.GetString("cb");
    }

    internal static string ca()
    {
        return _resources.GetString("ca");
    }

    internal static string bx()
    {
        return _resources.GetString("bx");
    }
}
