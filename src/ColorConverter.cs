using System.Globalization;
using UnityEngine;

/// <summary>
/// Colour conversions.
/// </summary>
public static class ColorConverter
{
    /// <summary>
    /// "RRGGBB" or "RRGGBBAA" to a colour; without alpha the
    /// colour is opaque.
    /// </summary>
    public static Color HexToRGB(string hex)
    {
        uint value = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);

        if (hex.Length == 6)
            value = (value << 8) | 0xFF;

        return new Color(((value >> 24) & 0xFF) / 255f, ((value >> 16) & 0xFF) / 255f, ((value >> 8) & 0xFF) / 255f, (value & 0xFF) / 255f);
    }
}
