/*
 * Kinds of hide node, two each for dynamic objects and AI people.
 */
namespace HackBase
{
    public enum HideType
    {
        DYNAMIC_HIDENODE0,
        DYNAMIC_HIDENODE1,
        AI_PEOPLE_HIDENODE0,
        AI_PEOPLE_HIDENODE1
    }
}
