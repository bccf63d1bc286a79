/*
 * A timed sprite effect that fades and scales between start and end values. The constructor, or
 * resetParticle for reuse, loads the endpoints and a fresh Timer. update advances that timer by
 * the frame's elapsed seconds and recomputes alpha and scale from an eased weight, returning true
 * once the timer is done. draw renders through ParticleSystem's shared texture and
 * source-rectangle tables, both indexed by the particle's texture number; update changes only
 * alpha and scale, not where it is drawn.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace pongxbox
{
    public class Particle
    {

        public Timer life_span;
        /// <summary>
        /// Index into both ParticleSystem.particle_textures and ParticleSystem.particle_rectangle,
        /// so it must be valid for both tables.
        /// </summary>
        protected int texture;
        protected Vector2 origin;
        protected Vector2 start_position;
        protected Vector2 end_position;
        protected float rotation;
        protected Color start_color;
        protected float start_scale;
        protected float start_speed;
        protected Color end_color;
        protected float end_scale;
        protected float end_speed;
        //helper stuff
        protected Vector2 cur_position;
        protected Color cur_color;
        protected float cur_scale;
        protected float cur_speed;
        /// <summary>
        /// Interpolation weight for the current frame, not a location.
        /// </summary>
        protected float position;


        protected bool update_bool;


        /// <summary>
        /// Reads the timer directly, so it stays true from the frame update first returns true
        /// until resetParticle installs a new timer.
        /// </summary>
        public bool Finished
        {
            get { return life_span.timerFinished; }
        }
                
        public Particle(int texture,float duration, Vector2 start_location, Vector2 end_position, Color start_color, Color end_color, float start_scale, float end_scale, float rotation, Vector2 origin)
        {
            this.start_color = start_color;
            this.start_position = start_location;
            this.start_scale = start_scale;
            this.life_span = new Timer(duration);
            this.end_color = end_color;
            this.end_position = end_position;
            this.end_scale = end_scale;
            this.texture = texture;
            this.update_bool = false;
            this.origin = origin;
            this.cur_color = start_color;
            this.cur_position = start_location;
            this.cur_scale = start_scale;
            this.position = 0;
            this.rotation = rotation;
        }

        /// <summary>
        /// Starts with a zero-length timer that is already finished, so the particle reports
        /// Finished and sits idle until resetParticle fills it in.
        /// </summary>
        public Particle()
        {
            life_span = new Timer(0);
            life_span.finishTimer();
        }

        public void resetParticle(int texture, float duration, Vector2 start_location, Vector2 end_position, Color start_color, Color end_color, float start_scale, float end_scale, float rotation, Vector2 origin)
        {
            this.start_color = start_color;
            this.start_position = start_location;
            this.start_scale = start_scale;
            this.life_span = new Timer(duration, 0);
            this.end_color = end_color;
            this.end_position = end_position;
            this.end_scale = end_scale;
            this.texture = texture;
            this.update_bool = true;
            this.origin = origin;
            this.cur_color = start_color;
            this.cur_position = start_location;
            this.cur_scale = start_scale;
            this.position = 0;
            this.rotation = rotation;
        }

        public virtual bool update()
        {
            this.life_span.updateTimer(Game1.seconds_passed);
            if (this.life_span.timerFinished)
            {
                return true;
            }

            // Eases out: with a time-left fraction t the weight is 1 − t². For t = 0.5 that gives
            // 0.75, so alpha and scale are three quarters of the way from start to end.
            this.position = this.life_span.timeLeftPerecnt;

            this.position *= this.position;
            this.position = 1 - this.position;

            // Only the alpha channel is blended; the RGB channels keep start_color's values. The
            // lerp result is truncated to a byte.
            this.cur_color.A = (byte)MathHelper.Lerp(this.start_color.A,this.end_color.A,this.position);
            this.cur_scale = MathHelper.Lerp(this.start_scale, this.end_scale, this.position);

            return false;
        }

        public void draw(SpriteBatch sprite_batch)
        {
            // The texture index picks both the sprite sheet and the source rectangle within it.
            sprite_batch.Draw(ParticleSystem.particle_textures[texture], this.cur_position, ParticleSystem.particle_rectangle[this.texture], this.cur_color, this.rotation, this.origin, this.cur_scale, SpriteEffects.None, 0);
        }

    }
}
