using UnityEngine;

public static class TxtReadUtil
{
    /// <summary>
    /// The non-empty lines of the TextAsset at Resources/path (no extension).
    /// </summary>
    public static string[] ReadFromFileInResources(string path)
    {
        TextAsset textAsset = Resources.Load(path) as TextAsset;
        return textAsset.text.Replace("\r", "").Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
    }
}
