/*
 * Holds an index and a pair of CType values, set directly or read from an XML node whose
 * attributes give the index and a pair string.
 */
using System;
using System.Diagnostics;
using System.Xml;
using Exchanger.Types;

[DebuggerNonUserCode]
internal struct RateEntry
{
    private int _index;
    private CType _sourceType;
    private CType _targetType;

    internal RateEntry(int index, CType sourceType, CType targetType)
    {
        _index = index;
        _sourceType = sourceType;
        _targetType = targetType;
    }

    internal RateEntry(XmlNode node)
    {
        _index = int.Parse(node.Attributes[StringDecoder.LookupString(354833851)].Value);
        var pair = node.Attributes[StringDecoder.LookupString(354833736)].Value;
        // Empty pieces are dropped. The first two pieces must name CType members, or Enum.Parse
        // throws, and fewer than two pieces throws IndexOutOfRangeException.
        var parts = pair.Split(new[] { StringDecoder.LookupString(354833759) }, StringSplitOptions.RemoveEmptyEntries);
        _sourceType = (CType)Enum.Parse(typeof(CType), parts[0]);
        _targetType = (CType)Enum.Parse(typeof(CType), parts[1]);
    }

    internal int GetIndex()
    {
        return _index;
    }

    internal CType GetSourceType()
    {
        return _sourceType;
    }

    internal CType GetTargetType()
    {
        return _targetType;
    }
}
