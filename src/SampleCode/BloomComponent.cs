using Microsoft.Xna.Framework;

namespace pongxbox
{
    public class BloomComponent : DrawableGameComponent
    {
        public BloomComponent(Game game) : base(game)
        {
        }
    }
}
