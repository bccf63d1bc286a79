using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace pongxbox
{
    /// <summary>
    /// A new one has zero scale and an all-zero colour until set.
    /// </summary>
    public class ballPosition
    {
        public Vector2 ball_position; //where the ball was
        public float ring_scale;      //scale of the ring drawn there
        public Color ring_color;      //color of the ring
    }
}
