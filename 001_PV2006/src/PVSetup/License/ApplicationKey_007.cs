/*
 * Stores a 128-bit license key as two 64-bit halves, lower and upper, and treats two keys as equal
 * only when both halves match.
 */
using System;

namespace PV2004
{
    struct ApplicationKey
    {
        public UInt64 lower;
        public UInt64 upper;

        public override bool Equals(Object obj)
        {
            //Cast
            ApplicationKey key = (ApplicationKey)obj;

            //Compare
            if ((lower == key.lower) && (upper == key.upper))
                return true;
            else
                return false;
        }

        //Override GetHash
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
