/*
 * Static helpers for angles: wrapping the difference of two radian angles, converting a vector to
 * a heading in degrees, and shifting radians into a 0 to 2π range.
 */
using System;
using UnityEngine;

public class Formula
{
    public static float Get2RadSmallestIncludedAngle(float radOne, float radTwo)
    {
        float num = radOne - radTwo;
        // Only one 2π shift is applied, e.g. 3.0 − (−3.0) = 6.0 becomes about −0.28. The result
        // stays within [−π, π] only while the raw difference is below 3π in magnitude.
        if (Mathf.Abs(num) >= (float)Math.PI)
        {
            if (num > 0f)
            {
                num -= (float)Math.PI * 2f;
            }
            else if (num < 0f)
            {
                num = (float)Math.PI * 2f + num;
            }
        }
        return num;
    }

    public static float GetAngleToVector(Vector2 vec)
    {
        // The result is in degrees, in (-180, 180].
        return Mathf.Atan2(vec.y, vec.x) * Mathf.Rad2Deg;
    }

    public static float Get0To2PiRand(float angle)
    {
        // C# % keeps the dividend's sign, so inputs from −2π upward land in [0, 2π); e.g. −π/2
        // gives 3π/2.
        return (angle + (float)Math.PI * 2f) % ((float)Math.PI * 2f);
    }

    public static float AngleToUnityAngle(float angle)
    {
        // Rotates by 3π/2 and wraps, e.g. 0 gives 3π/2 and π/2 gives 0.
        return (angle + (float)Math.PI * 3f / 2f) % ((float)Math.PI * 2f);
    }
}
