using UnityEngine;

public static class MathUtil
{
    /// <summary>
    /// True with the given probability (0..1).
    /// </summary>
    public static bool IndependentProbability(float probability)
    {
        return Random.value < probability;
    }

    /// <summary>
    /// An index of probabilitys drawn by weight; a weight of 0 never comes up.
    /// </summary>
    public static int getRandomByProbability(float[] probabilitys)
    {
        float sum = 0;
        for (int i = 0; i < probabilitys.Length; i++)
        {
            sum += probabilitys[i];
        }
        float r = Random.value * sum;
        int last = 0;
        for (int i = 0; i < probabilitys.Length; i++)
        {
            if (probabilitys[i] <= 0)
            {
                continue;
            }
            last = i;
            r -= probabilitys[i];
            if (r < 0)
            {
                return i;
            }
        }
        // r == sum (Random.value may be 1): the last positive weight.
        return last;
    }

    /// <summary>
    /// Seconds as "m:ss".
    /// </summary>
    public static string GetTimeString_ms(float seconds)
    {
        int s = (int)seconds;
        return s / 60 + ":" + (s % 60).ToString("00");
    }

    /// <summary>
    /// Signed angle in degrees from one direction to another, seen around axis.
    /// </summary>
    public static float AngleAroundAxis(Vector3 from, Vector3 to, Vector3 axis)
    {
        // Only the parts across the axis count.
        from = from - axis * (Vector3.Dot(from, axis) / axis.sqrMagnitude);
        to = to - axis * (Vector3.Dot(to, axis) / axis.sqrMagnitude);
        float angle = Vector3.Angle(from, to);
        return angle * (Vector3.Dot(axis, Vector3.Cross(from, to)) < 0 ? -1 : 1);
    }
}
