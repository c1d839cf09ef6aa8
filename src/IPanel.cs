public interface IPanel
{
}
