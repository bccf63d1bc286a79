using Microsoft.Xna.Framework.Net;

namespace pongxbox
{
    //a session found on the network, as listed in the menu
    public class MenuSessionBox
    {
        public AvailableNetworkSession session;
        /// <summary>
        /// This is a position in Network.available_sessions and is valid only until the next
        /// findSession.
        /// </summary>
        public int index;

        public MenuSessionBox(AvailableNetworkSession session, int index)
        {
            this.session = session;
            this.index = index;
        }
    }
}
