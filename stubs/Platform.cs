// Ad/analytics bridge stand-in: see README.md.
public static class Platform
{
}
