/*
 * Looks up the program's texts by key through one shared ResourceManager. The manager picks the
 * strings for the thread's current UI culture and falls back to the neutral resources when that
 * culture lacks a key. Each method returns the string stored under the key that matches its own
 * name.
 */
using System.Diagnostics;
using System.Resources;

/// <summary>
/// Texts for the current UI culture, from ResourceText.resx and its Russian satellite.
/// </summary>
[DebuggerNonUserCode]
internal static class ResourceText
{
    /// <summary>
    /// Built from the type, so it looks in this assembly for resources named after ResourceText;
    /// GetString gives null for a key that no culture holds.
    /// </summary>
    private static readonly ResourceManager _resources = new ResourceManager(typeof(ResourceText));

    internal static string TitleError()
    {
        return _resources.GetString("TitleError");
    }

    internal static string Refresh()
    {
        // The show button also takes this text as its caption after a finished download, as
        // MainFormTests checks.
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

    internal static string TitleAbout()
    {
        return _resources.GetString("TitleAbout");
    }

    internal static string AboutCaption()
    {
        return _resources.GetString("AboutCaption");
    }

    internal static string AboutDetails()
    {
        return _resources.GetString("AboutDetails");
    }

    internal static string AdvertisingPage()
    {
        return _resources.GetString("AdvertisingPage");
    }

    internal static string TitleFatalError()
    {
        return _resources.GetString("TitleFatalError");
    }

    internal static string InvalidKey()
    {
        return _resources.GetString("InvalidKey");
    }

    internal static string TitleInvalidKey()
    {
        return _resources.GetString("TitleInvalidKey");
    }

    internal static string RegistrationFailed()
    {
        return _resources.GetString("RegistrationFailed");
    }

    internal static string TitleRegistrationError()
    {
        return _resources.GetString("TitleRegistrationError");
    }
}
