using UnityEngine;

/// <summary>
/// The navigation track (filled by DrawLine): its lines in order, the one the track starts on, and
/// how far along the track each line starts.
/// </summary>
public class Navigation
{
    public static int startLineIndex;
    public static int lineCount;
    public static Line[] lines;

    /// <summary>
    /// trackLengths[i]: distance along the track from the start of line startLineIndex to the start
    /// of line i, going through the lines in order and round from the last to the first.
    /// </summary>
    public static float[] trackLengths;
    public static float totalLength;

    public static void InitTrackLengths()
    {
        trackLengths = new float[lineCount];
        totalLength = 0f;
        for (int k = 0; k < lineCount; k++)
        {
            int i = (startLineIndex + k) % lineCount;
            trackLengths[i] = totalLength;
            totalLength += lines[i].length;
        }
    }
}
