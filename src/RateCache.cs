using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using Exchanger.Properties;

[DebuggerNonUserCode]
internal static class RateCache
{
    private static List<RateEntry> _entries = new List<RateEntry>();

    /// <summary>
    /// Downloads the rate list and replaces what the cache held, one entry per child element of
    /// the root.
    /// </summary>
    internal static void Refresh()
    {
        var document = new XmlDocument();
        document.Load(Settings.Default.ServiceUrl + "rates");
        var entries = new List<RateEntry>();
        foreach (XmlNode node in document.DocumentElement.SelectNodes("*"))
        {
            entries.Add(new RateEntry(node));
        }
        _entries = entries;
    }

    /// <summary>
    /// Gives the index of the entry from the named source currency to the named target, or null
    /// when none matches.
    /// </summary>
    internal static int? FindRateIdByName(string sourceName, string targetName)
    {
        foreach (var entry in _entries)
        {
            if (entry.GetSourceType().ToString() == sourceName && entry.GetTargetType().ToString() == targetName)
            {
                return entry.GetIndex();
            }
        }
        return null;
    }
}
