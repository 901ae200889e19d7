/*
 * Packs unsigned integers into inclusive bit ranges of a 16-bit word and reads them back out;
 * GetValue also clears the range it reads in the caller's word.
 */
using System;
using UnityEngine;

namespace WelvoLor
{
    public class BitUtils
    {
        public BitUtils()
        {
        }

        public static bool MakeValue_16(ref UInt16 ret, UInt16 value, UInt16 begin, UInt16 end, bool bCheck = true)
        {
            if (begin > end || end >= 16) return false;

            // r2 reduces to 15 - end; with begin 4 and end 7, r1 is 12 and r2 is 8, so value 5
            // becomes 0x5000 and then 0x0050.
            UInt16 r1 = (UInt16)(15 - (end - begin));
            UInt16 r2 = (UInt16)(r1 - begin);
            if (bCheck)
            {
                if (value >= Math.Pow(2, end - begin + 1)) return false;

                UInt16 vv = (UInt16)ret;

                vv = (UInt16)(vv << r2);
                vv = (UInt16)(vv >> r1);

                // Refuses to overwrite: if any bit in the target range of ret is already set, the
                // call fails.
                if (vv > 0) return false;
            }

            value = (UInt16)(value << r1);
            value = (UInt16)(value >> r2);

            ret = (UInt16)(ret | value);

            return true;
        }

        public static UInt16 GetValue(ref UInt16 value, UInt16 begin, UInt16 end)
        {
            UInt16 ret = (UInt16)value;
            UInt16 tmp = (UInt16)65535;

            UInt16 shift2 = (UInt16)(15 - end);
            ret = (UInt16)(value << shift2);
            tmp = (UInt16)(tmp << shift2);

            UInt16 shift1 = (UInt16)(shift2 + begin);
            ret = (UInt16)(ret >> shift1);
            tmp = (UInt16)(tmp >> shift1);
            tmp = (UInt16)(tmp << begin);

            // tmp is now a mask of bits begin..end (0x00F0 for 4..7), so this zeroes the field
            // just read.
            value = (UInt16)(value & ~tmp);

            return ret;
        }
    }
}
