// Stand-ins for XNA 3.1 graphics members that MonoGame (the XNA 4.0 API) lacks or changed.
// Each hands on to MonoGame's own 4.0 call.
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum ShaderProfile { PS_2_0 }
    public enum SpriteBlendMode { None, AlphaBlend, Additive }
    public enum SaveStateMode { None, SaveState }

    // XNA 3.1's texture that the back buffer is resolved into.
    public class ResolveTexture2D : Texture2D
    {
        public ResolveTexture2D(GraphicsDevice device, int width, int height, int levels, SurfaceFormat format)
            : base(device, width, height, levels > 1, format)
        {
        }
    }

    public static class Xna31
    {
        extension(GraphicsDeviceManager graphics)
        {
            // MonoGame picks its own shader profile.
            public ShaderProfile MinimumPixelShaderProfile { get { return ShaderProfile.PS_2_0; } set { } }
        }

        // Copies the frame drawn so far into the texture.
        public static void ResolveBackBuffer(this GraphicsDevice device, ResolveTexture2D texture)
        {
            Color[] frame = new Color[texture.Width * texture.Height];
            device.GetBackBufferData(frame);
            texture.SetData(frame);
        }

        // XNA 3.1 blended as not premultiplied.
        public static void Begin(this SpriteBatch sprite_batch, SpriteBlendMode mode,
            SpriteSortMode sort = SpriteSortMode.Deferred, SaveStateMode save = SaveStateMode.None)
        {
            BlendState blend = mode == SpriteBlendMode.Additive ? BlendState.Additive
                : mode == SpriteBlendMode.None ? BlendState.Opaque : BlendState.NonPremultiplied;
            // The save mode is ignored; XNA 3.1's SaveState restored the device state at End.
            sprite_batch.Begin(sort, blend);
        }

        // Xbox 360 hardware threads: nothing to choose on a PC.
        public static void SetProcessorAffinity(this Thread thread, params int[] processors)
        {
        }

        /// <summary>
        /// The index is ignored; XNA 3.1 set the target at that index, for several targets at once.
        /// </summary>
        public static void SetRenderTarget(this GraphicsDevice device, int index, RenderTarget2D target)
        {
            device.SetRenderTarget(target);
        }

        // XNA 3.1 resolved a render target into a texture of its own, which can be drawn while
        // the target is set again; MonoGame's target is itself the texture, so hand on a copy.
        private static readonly ConditionalWeakTable<RenderTarget2D, Texture2D> resolved = new ConditionalWeakTable<RenderTarget2D, Texture2D>();

        public static Texture2D GetTexture(this RenderTarget2D target)
        {
            Texture2D texture = resolved.GetValue(target, t => new Texture2D(t.GraphicsDevice, t.Width, t.Height, false, t.Format));
            Color[] data = new Color[target.Width * target.Height];
            target.GetData(data);
            texture.SetData(data);
            return texture;
        }

        public static void Begin(this Effect effect) { }

        public static void End(this Effect effect) { }

        public static void Begin(this EffectPass pass)
        {
            pass.Apply();
        }

        public static void End(this EffectPass pass) { }
    }
}

namespace pongxbox
{
    // XNA 3.1's plain Begin() blended as not premultiplied; the game fades by lowering alpha.
    public class SpriteBatch : Microsoft.Xna.Framework.Graphics.SpriteBatch
    {
        public SpriteBatch(GraphicsDevice device) : base(device)
        {
        }

        public void Begin()
        {
            Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
        }
    }
}
