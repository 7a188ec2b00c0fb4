/*
 * Holds one exchange offer read from the service's XML. The constructor parses every attribute
 * once, and the getters only return the stored values. A missing attribute throws a
 * NullReferenceException and a malformed number throws a FormatException, so one bad element stops
 * the whole offer load.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

[DebuggerNonUserCode]
internal struct TradeOffer
{
    private int _id;
    private decimal _amountIn;
    private decimal _amountOut;
    private decimal _inOutRate;
    private decimal _outInRate;
    private decimal _bankRatePercent;
    private decimal _allAmountIn;
    private DateTime _queryDate;

    /// <summary>
    /// Reads one offer element whose attributes are named like the grid's columns. Numbers use the
    /// invariant culture; the date is the service's time, which ScheduleRule converts.
    /// </summary>
    internal TradeOffer(XmlNode node)
    {
        // Unlike the other numbers the id must be an integer, so a value such as "5.0" throws
        // here.
        _id = int.Parse(node.Attributes["id"].Value, CultureInfo.InvariantCulture);
        _amountIn = ReadDecimal(node, "amountin");
        _amountOut = ReadDecimal(node, "amountout");
        _inOutRate = ReadDecimal(node, "inoutrate");
        _outInRate = ReadDecimal(node, "outinrate");
        _bankRatePercent = ReadDecimal(node, "procentbankrate");
        _allAmountIn = ReadDecimal(node, "allamountin");
        _queryDate = ScheduleRule.FromString(node.Attributes["querydate"].Value);
    }

    private static decimal ReadDecimal(XmlNode node, string name)
    {
        // With the invariant culture, "1234.50" reads as 1234.50 whatever the user's culture is;
        // the default style allows a sign, a decimal point and thousands separators but no
        // exponent, so "1e3" throws.
        return decimal.Parse(node.Attributes[name].Value, CultureInfo.InvariantCulture);
    }

    internal int GetId()
    {
        return _id;
    }

    internal decimal GetAmountIn()
    {
        return _amountIn;
    }

    internal decimal GetAmountOut()
    {
        return _amountOut;
    }

    internal decimal GetInOutRate()
    {
        return _inOutRate;
    }

    internal decimal GetOutInRate()
    {
        return _outInRate;
    }

    internal decimal GetBankRatePercent()
    {
        return _bankRatePercent;
    }

    internal decimal GetAllAmountIn()
    {
        return _allAmountIn;
    }

    internal DateTime GetQueryDate()
    {
        return _queryDate;
    }
}
