/*
 * A particle type whose update advances the shared life timer and, while it runs, lerps alpha and
 * scale between the start and end values. It uses the squared time-left fraction directly as the
 * weight, where the base Particle uses one minus it, so the blend runs the other way. It returns
 * true once the timer has finished.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace pongxbox
{
    public class BoomParticle : Particle
    {
        public BoomParticle(int texture, float duration, Vector2 start_location, Vector2 end_position, Color start_color, Color end_color, float start_scale, float end_scale, float rotation, Vector2 origin)
            : base(texture, duration, start_location, end_position, start_color, end_color, start_scale, end_scale, rotation, origin)
        {
            
        }

        public override bool update()
        {
            this.life_span.updateTimer(Game1.seconds_passed);

            if (this.life_span.timerFinished)
            {
                return true;
            }

            // For example, a time-left fraction of 0.5 gives a weight of 0.25, so alpha and scale
            // sit a quarter of the way from start to end.
            this.position = this.life_span.timeLeftPerecnt;

            this.position *= this.position;
            this.position = position;

            this.cur_color.A = (byte)MathHelper.Lerp(this.start_color.A, this.end_color.A, this.position);
            this.cur_scale = MathHelper.Lerp(this.start_scale, this.end_scale, this.position);

            return false;
        }
    }
}
