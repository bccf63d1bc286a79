using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace pongxbox
{
    public class ballPosition
    {
        public Vector2 ball_position; //場所
        public float ring_scale;      //戻りと伸び
        public Color ring_color;      //色
    }
}
