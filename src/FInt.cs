/*
 * Fixed-point value stored as a long scaled by 4096. Create rounds a float to the nearest 1/4096,
 * and the operators work directly on the raw values, so adding and subtracting stay exact.
 */
using System;

/// <summary>
/// Fixed-point number with 12 fraction bits: RawValue 4096 is 1.0.
/// </summary>
public struct FInt
{
    public long RawValue;

    public static FInt Create(float value)
    {
        FInt f;
        f.RawValue = (long)Math.Round(value * 4096.0);
        return f;
    }

    public double ToDouble()
    {
        return RawValue / 4096.0;
    }

    public static FInt operator +(FInt a, FInt b) { FInt f; f.RawValue = a.RawValue + b.RawValue; return f; }
    public static FInt operator -(FInt a, FInt b) { FInt f; f.RawValue = a.RawValue - b.RawValue; return f; }
    /// <summary>
    /// Integer division of the raw value truncates toward zero. For example, raw 4097 divided by 2
    /// gives 2048, which is exactly 0.5.
    /// </summary>
    public static FInt operator /(FInt a, int divisor) { FInt f; f.RawValue = a.RawValue / divisor; return f; }
    public static bool operator ==(FInt a, FInt b) { return a.RawValue == b.RawValue; }
    public static bool operator !=(FInt a, FInt b) { return a.RawValue != b.RawValue; }
}
