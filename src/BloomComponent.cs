using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace pongxbox
{
    // The XNA "Bloom Postprocess" sample's component, without its .fx shaders (they cannot be
    // built here): render targets, scaled SpriteBatch draws and blend states do the same steps.
    // Not done: BloomSaturation and BaseSaturation (mixing a pixel's channels into grey needs a
    // pixel shader; the presets the game uses have both at 1, which changes nothing), and a
    // BaseIntensity above 1 (a tint cannot exceed 1).
    public class BloomComponent : DrawableGameComponent
    {
        public BloomSettings Settings = BloomSettings.PresetSettings[0];

        SpriteBatch sprite_batch;
        ResolveTexture2D frame;
        RenderTarget2D half_target;
        RenderTarget2D quarter_target1;
        RenderTarget2D quarter_target2;

        // src - dest, clamped at 0: takes the threshold off
        static readonly BlendState subtract_blend = new BlendState
        {
            ColorBlendFunction = BlendFunction.Subtract,
            ColorSourceBlend = Blend.One,
            ColorDestinationBlend = Blend.One
        };

        // dest + src, whatever the alpha
        static readonly BlendState add_blend = new BlendState
        {
            ColorSourceBlend = Blend.One,
            ColorDestinationBlend = Blend.One
        };

        // base * (1 - saturate(bloom)) + bloom, the sample's combine; the frame's alpha stays
        static readonly BlendState screen_blend = new BlendState
        {
            ColorSourceBlend = Blend.One,
            ColorDestinationBlend = Blend.InverseSourceColor,
            ColorWriteChannels = ColorWriteChannels.Red | ColorWriteChannels.Green | ColorWriteChannels.Blue
        };

        public BloomComponent(Game game) : base(game)
        {
            // keep the frame on the back buffer while the passes below use render targets
            // (MonoGame clears it otherwise), so that it need not be drawn again
            GraphicsDeviceManager graphics = game.Services.GetService(typeof(IGraphicsDeviceManager)) as GraphicsDeviceManager;
            // Without a GraphicsDeviceManager the handler is not added, and Draw then redraws the
            // frame itself.
            if (graphics != null)
            {
                graphics.PreparingDeviceSettings += (sender, e) =>
                    e.GraphicsDeviceInformation.PresentationParameters.RenderTargetUsage = RenderTargetUsage.PreserveContents;
            }
        }

        protected override void LoadContent()
        {
            sprite_batch = new SpriteBatch(GraphicsDevice);

            PresentationParameters pp = GraphicsDevice.PresentationParameters;
            int width = pp.BackBufferWidth;
            int height = pp.BackBufferHeight;

            frame = new ResolveTexture2D(GraphicsDevice, width, height, 1, pp.BackBufferFormat);
            // the threshold needs a target that clamps at 0; the blur ones are floats so the
            // faint edges of the glow do not band once BloomIntensity scales them up
            half_target = new RenderTarget2D(GraphicsDevice, width / 2, height / 2, false, SurfaceFormat.Color, DepthFormat.None);
            quarter_target1 = new RenderTarget2D(GraphicsDevice, width / 4, height / 4, false, SurfaceFormat.HalfVector4, DepthFormat.None);
            quarter_target2 = new RenderTarget2D(GraphicsDevice, width / 4, height / 4, false, SurfaceFormat.HalfVector4, DepthFormat.None);
        }

        protected override void UnloadContent()
        {
            sprite_batch.Dispose();
            frame.Dispose();
            half_target.Dispose();
            quarter_target1.Dispose();
            quarter_target2.Dispose();
        }

        public override void Draw(GameTime gameTime)
        {
            float threshold = Settings.BloomThreshold;
            // the sample stretched the bright parts back to 0..1, then scaled them by BloomIntensity
            float gain = threshold < 1 ? Settings.BloomIntensity / (1 - threshold) : 0;
            // With no bloom and BaseIntensity 1 the passes would leave the frame as it is. A
            // threshold of 1 or more gives a gain of 0, which also keeps the division above from
            // reaching zero.
            if (gain <= 0 && Settings.BaseIntensity == 1)
            {
                return;
            }

            // the frame Game1 has drawn
            GraphicsDevice.ResolveBackBuffer(frame);

            // bright parts: the frame at half size, less the threshold (clamped at 0)
            GraphicsDevice.SetRenderTarget(half_target);
            // The target is filled with the threshold grey and the frame is subtracted from it.
            // SurfaceFormat.Color clamps at 0, so a channel of 0.8 with a threshold of 0.25 keeps
            // 0.55, and one of 0.2 keeps 0.
            GraphicsDevice.Clear(new Color(new Vector3(threshold)));
            sprite_batch.Begin(SpriteSortMode.Deferred, subtract_blend, SamplerState.LinearClamp, null, null);
            sprite_batch.Draw(frame, half_target.Bounds, Color.White);
            sprite_batch.End();

            // down to quarter size
            GraphicsDevice.SetRenderTarget(quarter_target1);
            sprite_batch.Begin(SpriteSortMode.Deferred, BlendState.Opaque, SamplerState.LinearClamp, null, null);
            sprite_batch.Draw(half_target, quarter_target1.Bounds, Color.White);
            sprite_batch.End();

            // The sample blurred by a Gaussian of BlurAmount texels at half size, 2 * BlurAmount px.
            // Scaling down to a quarter and back up spreads more than its scaling to a half did
            // (a variance of about 3 px squared more), so the Gaussian here makes up the rest.
            float blur_px = 2 * Settings.BlurAmount;
            // For example, BlurAmount 4 gives 8 px and sqrt(64 - 3) / 4, about 1.95 quarter-size
            // texels. Max keeps Sqrt off negatives when BlurAmount is below about 0.87.
            float sigma = (float)Math.Sqrt(Math.Max(0, blur_px * blur_px - 3)) / 4;
            blur(quarter_target1, quarter_target2, Vector2.UnitX, sigma, 1);
            // Gain goes on the second pass only, and the result ends in quarter_target1, which is
            // drawn below.
            blur(quarter_target2, quarter_target1, Vector2.UnitY, sigma, gain);

            GraphicsDevice.SetRenderTarget(null);
            // The frame must be drawn again if the back buffer was not kept, for instance when no
            // GraphicsDeviceManager was found in the constructor.
            if (GraphicsDevice.PresentationParameters.RenderTargetUsage != RenderTargetUsage.PreserveContents
                || Settings.BaseIntensity != 1)
            {
                // the frame again, scaled by BaseIntensity
                sprite_batch.Begin(SpriteSortMode.Deferred, BlendState.Opaque, SamplerState.PointClamp, null, null);
                sprite_batch.Draw(frame, Vector2.Zero, new Color(new Vector3(Settings.BaseIntensity)));
                sprite_batch.End();
            }
            // the bloom scaled up over it
            sprite_batch.Begin(SpriteSortMode.Deferred, screen_blend, SamplerState.LinearClamp, null, null);
            // The quarter-size bloom is stretched over the whole frame, and LinearClamp smooths
            // the fourfold scaling.
            sprite_batch.Draw(quarter_target1, frame.Bounds, Color.White);
            sprite_batch.End();
        }

        // Adds up the source shifted by -radius..radius texels along step into the target,
        // weighted by a Gaussian of standard deviation sigma texels, times gain.
        void blur(Texture2D source, RenderTarget2D target, Vector2 step, float sigma, float gain)
        {
            sigma = Math.Max(sigma, 0.1f);
            // The floor of 0.1 keeps the division in Exp away from zero. For example, sigma 1.95
            // gives a radius of 4.
            int radius = (int)Math.Ceiling(sigma * 2);

            // One extra slot lets weights[i + 1] exist when i reaches an odd radius; that slot
            // stays 0.
            float[] weights = new float[radius + 2];
            float total = 0;
            for (int i = 0; i <= radius; i++)
            {
                weights[i] = (float)Math.Exp(-i * i / (2 * sigma * sigma));
                // Every weight but the centre one is used on both sides, so dividing by total
                // makes the draws sum to gain.
                total += i == 0 ? weights[i] : 2 * weights[i];
            }

            GraphicsDevice.SetRenderTarget(target);
            // The target is cleared to black because add_blend sums every shifted draw into it.
            GraphicsDevice.Clear(Color.Black);
            sprite_batch.Begin(SpriteSortMode.Deferred, add_blend, SamplerState.LinearClamp, null, null);
            addShifted(source, Vector2.Zero, gain * weights[0] / total);
            // texels i and i + 1 in one linear-filtered draw between them
            for (int i = 1; i <= radius; i += 2)
            {
                float pair = weights[i] + weights[i + 1];
                // Linear filtering between texels i and i + 1 splits the pair in the ratio of
                // their weights. For example, weights 0.8 and 0.4 put the sample at i + 0.333.
                Vector2 offset = step * (i + weights[i + 1] / pair);
                addShifted(source, offset, gain * pair / total);
                addShifted(source, -offset, gain * pair / total);
            }
            sprite_batch.End();
        }

        void addShifted(Texture2D source, Vector2 offset, float weight)
        {
            // a tint stops at 1: draw again for the rest
            for (; weight > 0; weight -= 1)
            {
                // For example, a weight of 1.667 draws once at 1 and once at 0.667. A weight of 0
                // or less draws nothing.
                sprite_batch.Draw(source, offset, new Color(new Vector3(Math.Min(weight, 1))));
            }
        }
    }
}
