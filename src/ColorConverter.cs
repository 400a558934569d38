using System.Globalization;
using UnityEngine;

/// <summary>
/// Colour conversions.
/// </summary>
public static class ColorConverter
{
    /// <summary>
    /// "RRGGBB" or "RRGGBBAA" (an optional leading '#' is skipped) to a colour; without alpha the
    /// colour is opaque. A malformed value gives opaque magenta, the usual "missing" colour.
    /// </summary>
    public static Color HexToRGB(string hex)
    {
        if (hex == null)
            return new Color(1f, 0f, 1f, 1f);

        hex = hex.TrimStart('#');
        uint value;
        if ((hex.Length != 6 && hex.Length != 8)
            || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
        {
            return new Color(1f, 0f, 1f, 1f);
        }

        if (hex.Length == 6)
            value = (value << 8) | 0xFF;

        return new Color(((value >> 24) & 0xFF) / 255f, ((value >> 16) & 0xFF) / 255f, ((value >> 8) & 0xFF) / 255f, (value & 0xFF) / 255f);
    }
}
