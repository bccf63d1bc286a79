/*
 * Turns queued effect requests into sprite particles, advances them each frame and draws them
 * additively. Callers enqueue requests through addEffect into a static queue. Each update call
 * first runs createEffects, which drains part of that queue and dispatches each request by its
 * type code to one of the add methods. Those methods build particles from the particleData
 * templates that Initialize fills, and add them to one of two lists; update then advances every
 * particle and drops the ones that report completion. Initialize and LoadContent must run before
 * the first update that finds work queued, because the add methods use the Random instance, the
 * templates and the texture array those two methods set up.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace pongxbox
{
    public class ParticleSystem
    {
        /// <summary>
        /// Index of the ring image in particle_textures. Slots 0–11 hold spark or splat images, and
        /// slots 13–20 hold sphere images.
        /// </summary>
        public const int ring_texture = 12;
        /// <summary>
        /// Effect type codes carried in ballParticleData.particle_effect; createEffects switches on
        /// them.
        /// </summary>
        public const int SPARK1 = 0;
        public const int SPARK2 = 1;
        public const int RING1 = 2;
        public const int RING2 = 3; 
        public const int IMP_RING1 = 4;
        public const int IMP_RING2 = 5;


        /// <summary>
        /// particles receives every particle made through addParticle. ring_particles receives only
        /// the BoomParticle instances from addImplodeRing. The crowding caps in addSpark2 and
        /// addRing count only particles.
        /// </summary>
        List<Particle> particles;
        List<Particle> ring_particles;
        SpriteBatch sprite_batch;
        Random ran;
        /// <summary>
        /// Static and shared by every instance, but each constructor call replaces it with a new
        /// empty queue.
        /// </summary>
        public static Queue<ballParticleData> sparks_in_que;
        /// <summary>
        /// Effect templates filled by Initialize. Their scales depend on the level's sparkScale, so
        /// Initialize must run again for a new level's values to take effect.
        /// </summary>
        public static particleData spark;
        public static particleData ring;
        public static particleData imploding_ring;
        public static particleData exploding_ring;
        public static particleData spark2;
        public static particleData spark2_slow;
        particleData explosion;
        particleData final_explosion;
        /// <summary>
        /// Parallel arrays of 21 entries: each texture and a source rectangle covering the whole
        /// image.
        /// </summary>
        public static Texture2D[] particle_textures;
        public static Rectangle[] particle_rectangle;
        public static Texture2D[] sphere_textures;
        public static Rectangle sphere_rectangle;                             

        Texture2D ring_texture_texture;
        Rectangle ring_rectangle;

        int total_count;
        int total_ring_count;
        int update_count;
        /// <summary>
        /// Scratch values shared by the add methods and overwritten on every call. The exception is
        /// spark_color, which keeps its value between calls so that colour alternation continues
        /// from one spark burst to the next.
        /// </summary>
        static int spark_count;
        static int chosen_spark;
        static float offset_angle;
        static float start_angle;
        static Vector2 spark_center;
        static Vector2 spark_direction;
        static float spark_duration;
        static float spark_speed;
        static float spark_distance;
        static Vector2 spark_end_position;
        
        static bool spark_color;
        static float spark_rotation;

        static Color spark_start_chosen_color;
        static Color spark_end_chosen_color;

        /// <summary>
        /// constructor
        /// </summary>
        public ParticleSystem()
        {
            // 50 is only an initial capacity; both lists grow as needed.
            particles = new List<Particle>(50);
            ring_particles = new List<Particle>(50);
            sparks_in_que = new Queue<ballParticleData>(30);            
        }

        /// <summary>
        /// initialize the initial data for the spark, ring and explosion effect
        /// </summary>
        public void Initialize(LevelData data)
        {
            // The Random instance is created here rather than in the constructor, so no add method
            // may run before Initialize.
            ran = new System.Random();

            // sparks
            spark = new particleData();
            spark.end_color = Color.White;
            spark.end_color.A = 50;
            spark.start_color = Color.White;
            spark.start_color.A = 150;            
            spark.min_duration = .5f;
            spark.max_duration = 2f;
            spark.min_particles = 50;
            spark.max_particles = 100;
            spark.min_angle = 0.0f;
            // addSpark2 reads this 200° as the full spread of its offset angle, which gives
            // offsets between -100° and +100° around the hit direction.
            spark.max_angle = MathHelper.ToRadians(200);
            // Both scales are multiplied by the level's sparkScale. For example, a sparkScale of 2
            // gives a start scale of 0.2 and an end scale of 10.
            spark.start_scale = .1f * data.sparkScale;
            spark.end_scale = 5 * data.sparkScale;
            spark.min_speed = 30.0f;
            spark.max_speed = 200.0f;
            
            // rings
            ring = new particleData();
            ring.start_scale = .1f;
            ring.end_scale = 4 * data.sparkScale;
            ring.max_angle = 1.0f * data.sparkScale;
            ring.min_angle = 1.0f;
            ring.min_duration = 2.0f;
            ring.max_duration = 5.0f;
            ring.max_particles = 3;
            ring.min_particles = 1;
            ring.min_speed = 1;
            ring.max_speed = 1;          
            
            // Either blood cheat switches spark2 to a fixed one-second life that fades from white
            // to transparent red, with an end scale of 1. LoadContent checks only cheat_color, so
            // the sound cheat on its own changes these values but still loads the normal spark
            // images.
            if (Game1.cheat_sound == CHEAT_CODE_SOUND.BLOOD || Game1.cheat_color == CHEAT_CODE_BALL_COLORS.BLOOD)
            {
                spark2 = new particleData();
                spark2.end_color = Color.Red;
                spark2.end_color.A = 0;
                spark2.start_color = Color.White;
                spark2.start_color.A = 100;
                spark2.min_duration = 1.0f;
                spark2.max_duration = 1.0f;
                spark2.min_particles = 1;
                spark2.max_particles = 2;
                spark2.min_angle = 0.0f;
                spark2.max_angle = MathHelper.ToRadians(0);
                spark2.start_scale = .1f * data.sparkScale;
                spark2.end_scale = 1 * data.sparkScale;
            }
            else
            {
                spark2 = new particleData();
                spark2.end_color = Color.White;
                spark2.end_color.A = 0;
                spark2.start_color = Color.White;
                spark2.start_color.A = 200;
                spark2.min_duration = .5f;
                spark2.max_duration = 2f;
                spark2.min_particles = 1;
                spark2.max_particles = 2;
                spark2.min_angle = 0.0f;
                spark2.max_angle = MathHelper.ToRadians(10);
                spark2.start_scale = .1f * data.sparkScale;
                spark2.end_scale = .75f * data.sparkScale;
            }
           

            // spark2_slow
            spark2_slow = new particleData();
            spark2_slow.end_color = Color.White;
            spark2_slow.end_color.A = 50;
            spark2_slow.start_color = Color.White;
            spark2_slow.start_color.A = 120;
            spark2_slow.min_duration = .5f;
            spark2_slow.max_duration = 2f;
            spark2_slow.min_particles = 3;
            spark2_slow.max_particles = 4;
            spark2_slow.min_angle = 0.0f;
            spark2_slow.max_angle = MathHelper.ToRadians(10);
            spark2_slow.start_scale = .1f * data.sparkScale;
            spark2_slow.end_scale = 1.5f * data.sparkScale;

            //inploding rings
            imploding_ring = new particleData();
            imploding_ring.start_scale = .1f * data.sparkScale;
            imploding_ring.end_scale = 4 * data.sparkScale;
            imploding_ring.max_angle = 1.0f;
            imploding_ring.min_angle = 1.0f;
            imploding_ring.min_duration = .2f;
            imploding_ring.max_duration = .3f;
            imploding_ring.max_particles = 2;
            imploding_ring.min_particles = 1;
            imploding_ring.min_speed = 1;
            imploding_ring.max_speed = 1;

            //exploding rings
            exploding_ring = new particleData();
            exploding_ring.start_scale = .1f * data.sparkScale;
            exploding_ring.end_scale = 2 * data.sparkScale;
            exploding_ring.max_angle = 1.0f;
            exploding_ring.min_angle = 1.0f;
            exploding_ring.min_duration = .5f;
            exploding_ring.max_duration = 1f;
            exploding_ring.max_particles = 5;
            exploding_ring.min_particles = 2;
            exploding_ring.min_speed = 1;
            exploding_ring.max_speed = 1;

        }

        /// <summary>
        /// loads the spark (or splat), sphere and ring textures and stores
        /// the source rectangle of each image.
        /// </summary>
        public void LoadContent(ContentManager content)
        {
            // 21 slots: 0–11 spark or splat, 12 ring, 13–20 sphere.
            particle_textures = new Texture2D[21];
            particle_rectangle = new Rectangle[21];
            

            if (Game1.cheat_color == CHEAT_CODE_BALL_COLORS.BLOOD)
            {
                for (int i = 0; i < ring_texture; i++)
                {
                    // Names cycle through six splat images: i = 0..11 loads splat1..splat6 twice,
                    // so for example i = 7 loads splat2.
                    particle_textures[i] = content.Load<Texture2D>("Splat/splat" + ((i % 6) + 1));
                    particle_rectangle[i] = new Rectangle(0, 0, particle_textures[i].Width, particle_textures[i].Height);
                    // Counts every texture loaded in this method except the ring image.
                    Game1.loading_counter++;
                }
            }
            else
            {
                for (int i = 0; i < ring_texture; i++)
                {
                    // Loads spark1 through spark12 into slots 0–11.
                    particle_textures[i] = content.Load<Texture2D>("spark/spark" + (i + 1));
                    particle_rectangle[i] = new Rectangle(0, 0, particle_textures[i].Width, particle_textures[i].Height);
                    Game1.loading_counter++;
                }
            }

            sphere_textures = new Texture2D[8];            
            // Slots 13–20 get sphere1 to sphere8, since each name uses i minus 12. For example, i
            // = 13 loads sphere1.
            for (int i = 13; i < particle_textures.Length; i++)
            {
                particle_textures[i] = content.Load<Texture2D>("spark/sphere" + (i - ring_texture));
                particle_rectangle[i] = new Rectangle(0, 0, particle_textures[i].Width, particle_textures[i].Height);
                Game1.loading_counter++;
            }

            // The ring is loaded last, into the slot between the spark and sphere ranges.
            particle_textures[ring_texture] = content.Load<Texture2D>("ring");
            particle_rectangle[ring_texture] = new Rectangle(0, 0, particle_textures[ring_texture].Width, particle_textures[ring_texture].Height);
            spark_direction = new Vector2();
            
        }


     

        /// <summary>
        /// adds a particle to the que for processing in the next update cycle
        /// </summary>
        public void addEffect(Vector2 direction, Vector2 position, Color ball_color, Color obj_color, int type)
        {
            // Nothing is built here; the request waits until the next update. ball_color and
            // obj_color are stored in the record's start_color and end_color fields and are passed
            // back out under those names by createEffects.
            ballParticleData cur_data = new ballParticleData(position, ball_color, obj_color, direction, type);
            sparks_in_que.Enqueue(cur_data);
        }



        /// <summary>
        /// This method adds firework spark particles pointing along the given direction,
        /// alternating between the ball color and the object color.
        /// </summary>
        public void addSpark2(Vector2 direction, Vector2 position, Color ball_color, Color obj_color)
        {
            // spark_center is the raw direction, not normalized, so its length also scales the
            // distance values derived from it.
            spark_center = direction;

            // Converts the direction to an angle. Atan alone covers only the right half-plane, so
            // π is added when X is negative: (-1, 1) gives atan(-1) + π = 135°. A vertical
            // direction takes 90° or 270°, and a zero vector falls to 270°.
            if (spark_center.X < 0)
                start_angle = (float)Math.Atan(spark_center.Y / spark_center.X) + (float)Math.PI;
            else if (spark_center.X > 0)
                start_angle = (float)Math.Atan(spark_center.Y / spark_center.X);
            else
            {
                if (spark_center.Y > 0)
                    start_angle = MathHelper.PiOver2;
                else
                    start_angle = MathHelper.ToRadians(270);
            }

            // Above 100 live particles only one spark is emitted, to limit growth. Otherwise the
            // count is 1 or 2, because Next's upper bound is exclusive.
            if (particles.Count > 100)
                spark_count = 1;
            else
                spark_count = ran.Next(spark2.min_particles, spark2.max_particles + 1);
            for (int i = 0; i < spark_count; i++)
            {
                // Next(0, 21 - 9) yields 0..11, so only spark or splat images are chosen, never
                // the ring or a sphere.
                chosen_spark = ran.Next(0, particle_textures.Length - 9);
                // The spread comes from spark.max_angle (200°), not from spark2. With r drawn from
                // [0, 1), the offset is 100° - r·200°.
                offset_angle = (spark.max_angle / 2) - ((float)ran.NextDouble() * spark.max_angle);
                spark_direction = new Vector2();
                // Rotates the direction vector by offset_angle with the standard 2D rotation
                // formulas.
                spark_direction.X = spark_center.X * (float)Math.Cos(offset_angle) - spark_center.Y * (float)Math.Sin(offset_angle);
                spark_direction.Y = spark_center.X * (float)Math.Sin(offset_angle) + spark_center.Y * (float)Math.Cos(offset_angle);

                spark_duration = spark2.min_duration +
                                            (float)ran.NextDouble() *
                                            (spark2.max_duration - spark2.min_duration);
                
                spark_speed = spark2.min_speed +
                               (float)ran.NextDouble() *
                               (spark2.max_speed - spark2.min_speed);

                spark_distance = spark_duration * spark_speed;
                spark_direction *= spark_distance;
                // calculate the end position
                spark_end_position = new Vector2(spark_direction.X, spark_direction.Y);
                spark_end_position += position;

                // The flag flips after every spark (below), so consecutive sparks alternate
                // between ball colour and object colour. In the ball-colour case both alphas come
                // from spark2; in the object-colour case the start keeps obj_color's own alpha.
                if (spark_color)
                {
                    spark_start_chosen_color = ball_color;
                    spark_start_chosen_color.A = spark2.start_color.A;

                    spark_end_chosen_color = ball_color;
                    spark_end_chosen_color.A = spark2.end_color.A;
                }
                else
                {
                    spark_start_chosen_color = obj_color;

                    spark_end_chosen_color = obj_color;
                    spark_end_chosen_color.A = spark2.end_color.A;
                }

                // Rotation is the angle of the unrotated hit direction, not of the offset
                // spark_direction.
                spark_rotation = start_angle;

                // The origin is the texture's left edge, centred vertically. The same position is
                // passed as both the start and end position.
                addParticle(chosen_spark, ref spark_duration, ref position,
                    ref spark_start_chosen_color, ref spark_end_chosen_color,
                    ref spark2.start_scale, ref spark2.end_scale, spark_rotation,
                    new Vector2(0, particle_textures[chosen_spark].Height / 2f));

                spark_color = !spark_color;
            }
        }

        /// <summary>
        /// Under the blood colour cheat, indices below 12 (the splat images) become SplatParticle,
        /// while ring and sphere indices stay plain Particle; without the cheat every index makes a
        /// plain Particle. The ref arguments are only read here.
        /// </summary>
        public void addParticle(int chosen_spark, ref float duration, ref Vector2 pos, ref Color start_color, ref Color end_color, ref float start_scale, ref float end_scale, float roation, Vector2 origin)
        {
            if (Game1.cheat_color == CHEAT_CODE_BALL_COLORS.BLOOD)
            {
                if (chosen_spark >= ring_texture)
                {
                    particles.Add(new Particle(chosen_spark, duration, pos, pos, start_color, end_color, start_scale, end_scale, roation, origin));
                }
                else
                {
                    particles.Add(new SplatParticle(chosen_spark, duration, pos, pos, start_color, end_color, start_scale, end_scale, roation, origin));
                }
            }
            else
            {
                particles.Add(new Particle(chosen_spark, duration, pos, pos, start_color, end_color, start_scale, end_scale, roation, origin));
            }

        }

        public void addRing(Vector2 position, Color ball_color)
        {
            // Above 125 live particles one ring is made; otherwise 1 to 3 rings, each fading from
            // alpha 200 to 10 around the texture's centre.
            if (particles.Count > 125)
                spark_count = 1;
            else
                spark_count = ran.Next(ring.min_particles, ring.max_particles + 1);
            for (int i = 0; i < spark_count; i++)
            {
                
                spark_duration = ring.min_duration + (float)ran.NextDouble() * (ring.max_duration - ring.min_duration);

                spark_end_chosen_color = ball_color;
                spark_end_chosen_color.A = 10;

                spark_start_chosen_color = ball_color;
                spark_start_chosen_color.A = 200;
                addParticle(ring_texture, ref spark_duration, ref position,
                    ref spark_start_chosen_color, ref spark_end_chosen_color,
                    ref ring.start_scale, ref ring.end_scale, 1.0f,
                    new Vector2(particle_textures[ring_texture].Width / 2f, particle_textures[ring_texture].Height / 2f));

            }

        }

        public void addImplodeRing(Vector2 position, Color ball_color)
        {
            // No crowding cap applies here. These particles skip addParticle and go straight into
            // ring_particles as BoomParticle, so the blood cheat's splat choice does not affect
            // them.
            spark_count = ran.Next(imploding_ring.min_particles, imploding_ring.max_particles + 1);
            for (int i = 0; i < spark_count; i++)
            {
                chosen_spark = ring_texture;
                spark_duration = imploding_ring.min_duration + (float)ran.NextDouble() * (imploding_ring.max_duration - imploding_ring.min_duration);

                spark_end_chosen_color = ball_color;
                spark_end_chosen_color.A = 0;

                spark_start_chosen_color = ball_color;
                spark_start_chosen_color.A = 150;
                ring_particles.Add(new BoomParticle(chosen_spark, spark_duration, position,
                    position, spark_start_chosen_color, spark_end_chosen_color,
                    imploding_ring.start_scale, imploding_ring.end_scale, 1.0f,
                    new Vector2(particle_textures[chosen_spark].Width / 2f, particle_textures[chosen_spark].Height / 2f)));

            }
        }

        public void addRingExploding(Vector2 position, Color ball_color)
        {
            spark_count = ran.Next(exploding_ring.min_particles, exploding_ring.max_particles + 1);
            for (int i = 0; i < spark_count; i++)
            {
                // Rotation is a whole number from 0 to 359.
                spark_rotation = ran.Next(0, 360);
                // Next(0, 8) + 13 picks one of the sphere slots, 13 to 20.
                chosen_spark = ran.Next(0, 8) + 13;
                spark_duration = exploding_ring.min_duration + (float)ran.NextDouble() * (exploding_ring.max_duration - exploding_ring.min_duration);

                spark_end_chosen_color = ball_color;
                spark_end_chosen_color.A = 10;

                spark_start_chosen_color = ball_color;
                spark_start_chosen_color.A = 200;
                addParticle(chosen_spark, ref spark_duration, ref position, ref spark_start_chosen_color, ref spark_end_chosen_color, ref exploding_ring.start_scale, ref exploding_ring.end_scale,
                    spark_rotation, new Vector2(particle_textures[chosen_spark].Width / 2f, particle_textures[chosen_spark].Height / 2f));

            }
        }




        /// <summary>
        /// updates all particles and creates new ones if possible.
        /// calls all particle update methods to ensure the behaviors are correct. also,
        /// removes particles if their duration is past and their effect is becoming more faint.
        /// </summary>
        public void update()
        {
            // Requests are turned into particles first, so new particles get their first update in
            // the same frame.
            createEffects();


            update_count = 0;
            // update() returning true means the particle is finished. After RemoveAt, i is stepped
            // back so that the element shifted into slot i is not skipped.
            for (int i = 0; i < particles.Count; i++)
            {
                if (particles[i].update())
                {
                    particles.RemoveAt(i);
                    i--;
                }
            }
            for (int i = 0; i < ring_particles.Count; i++)
            {
                if (ring_particles[i].update())
                {
                    ring_particles.RemoveAt(i);
                    i--;
                }
            }
        }

        private void createEffects()
        {
            // Work budget per update: each SPARK1 request costs 5 and each ring request costs 1,
            // and the loop stops once the total reaches 20. Four sparks use the whole budget;
            // three sparks leave room for up to five rings. Anything left stays queued for the
            // next update.
            int count = 0;
            // Any exception ends processing for this update without notice. The request being
            // handled has already been dequeued and is lost, while the rest stay queued.
            try
            {

                while (sparks_in_que.Count != 0 && count < 20)
                {
                    ballParticleData cur_part = sparks_in_que.Dequeue();
                    
                    switch (cur_part.particle_effect)
                    {
                        case SPARK1:
                            addSpark2(cur_part.direction, cur_part.position, cur_part.start_color, cur_part.end_color);
                            count += 5;
                            break;
                        case RING1:
                            addRing(cur_part.position, cur_part.start_color);
                            count++;
                            break;

                        case RING2:
                            addRingExploding(cur_part.position, cur_part.start_color);
                            count++;
                            break;
                        case IMP_RING1:
                            addImplodeRing(cur_part.position, cur_part.start_color);
                            count++;
                            break;
                        // IMP_RING2, and any code not listed, is dequeued with no effect and adds
                        // nothing to count.
                        case IMP_RING2:
                            break;
                    }
                }
            }
            catch
            {
            }
        }


        
       
        /// <summary>
        /// draws the particles
        /// </summary>
        public void draw(SpriteBatch sprite_batch)
        {
            
            // One additive batch covers both lists, so overlapping particles brighten one another;
            // ring particles are drawn after the others. Each draw has its own try, so a failing
            // particle is skipped without stopping the rest.
            sprite_batch.Begin(SpriteBlendMode.Additive);
            for (int i = 0; i < particles.Count; i++)
            {
                try
                {
                    particles[i].draw(sprite_batch);
                }
                catch
                { }
            }
            for (int i = 0; i < ring_particles.Count; i++)
            {
                try
                {
                    ring_particles[i].draw(sprite_batch);
                }
                catch
                { }
            }
           

            sprite_batch.End();

        }
    }

    /// <summary>
    /// contains a certain amount of information to create some type of particle effect
    /// </summary>
    public struct ballParticleData
    {
        /// <summary>
        /// Position, the two colours given to addEffect, the hit direction and the effect type code
        /// for one queued request.
        /// </summary>
        public Vector2 position;
        public Color start_color;
        public Color end_color;
        public Vector2 direction;
        public int particle_effect;

        public ballParticleData(Vector2 pos, Color start_color, Color end_color, Vector2 direction, int part_effect)
        {
            this.position = pos;
            this.start_color = start_color;
            this.end_color = end_color;
            this.direction = direction;
            this.particle_effect = part_effect;
        }
    }
}
