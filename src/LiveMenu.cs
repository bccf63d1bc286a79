/*
 * An empty internal class: its parameterless constructor does nothing and it holds no state.
 */
namespace pongxbox
{
    class LiveMenu
    {
        public LiveMenu()
        {
        }
    }
}
