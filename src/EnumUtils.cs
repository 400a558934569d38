using System;

/// <summary>
/// Enum helpers.
/// </summary>
public static class EnumUtils
{
    /// <summary>
    /// Parses the name of one of T's members; numbers and unknown names give false and default(T).
    /// </summary>
    public static bool TryParse<T>(string value, bool ignoreCase, out T result) where T : struct
    {
        result = default(T);
        if (string.IsNullOrEmpty(value))
            return false;

        T parsed;
        if (!Enum.TryParse<T>(value, ignoreCase, out parsed) || !Enum.IsDefined(typeof(T), parsed))
            return false;

        result = parsed;
        return true;
    }
}
