/*
 * Holds NGUI color tags to put before label text, each closed by Dsp.S_END.
 */
using UnityEngine;

public class MColor
{
	public const string GREEN = "[99ff00]";
	public const string RED = "[ff0000]";
	public const string BLACK = "[000001]"; //不可以是000000 这是nugui框架的结束符
	public const string LV_YELLOW = "[f3c251]";
}
