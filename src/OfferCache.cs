using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using Exchanger.Properties;

[DebuggerNonUserCode]
internal static class OfferCache
{
    private static readonly Dictionary<int, List<TradeOffer>> _offers = new Dictionary<int, List<TradeOffer>>();

    /// <summary>
    /// Downloads the offers of one rate and keeps them under its id, one per child element of the
    /// root.
    /// </summary>
    internal static void LoadOffers(int id)
    {
        var document = new XmlDocument();
        document.Load(Settings.Default.ServiceUrl + "offers?id=" + id);
        var offers = new List<TradeOffer>();
        foreach (XmlNode node in document.DocumentElement.SelectNodes("*"))
        {
            offers.Add(new TradeOffer(node));
        }
        _offers[id] = offers;
    }

    /// <summary>
    /// The offers last loaded for the id, or null for an id never loaded.
    /// </summary>
    internal static List<TradeOffer> GetOffers(int id)
    {
        List<TradeOffer> offers;
        return _offers.TryGetValue(id, out offers) ? offers : null;
    }
}
