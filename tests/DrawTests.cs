/*
 * Checks how frames reach the screen: the menu frame as captured after all drawing, and frames
 * that a test draws on the game thread after a clear to black. Positions come from the menu's own
 * DrawableString fields, scaled by screen_location's width over screen_width. Brightness is judged
 * on the green channel only.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using pongxbox;
using Xunit;
using static BlurBall.Tests.GameFixture;

namespace BlurBall.Tests
{
    // How Game1 puts its frame on the screen: scaled into screen_location, faded by alpha, bloomed.
    [Collection("game")]
    public class DrawTests
    {
        public DrawTests()
        {
            reset();
        }

        private static int brightest(Color[] frame, Rectangle area)
        {
            // Highest green value in the area; the area must lie inside the frame, whose rows are
            // screen_width wide.
            int max = 0;
            for (int y = area.Top; y < area.Bottom; y++)
                for (int x = area.Left; x < area.Right; x++)
                    max = Math.Max(max, frame[x + y * Game1.screen_width].G);
            return max;
        }

        // the area of a menu entry's text once the frame is scaled into screen_location
        private static Rectangle shown(DrawableString text)
        {
            // One factor for both axes, taken from the widths alone. Example: a 640-wide
            // screen_location over a 1280 frame gives 0.5, so a corner at (100, 200) lands at
            // screen_location's corner plus (50, 100).
            float scale = Game1.screen_location.Width / (float)Game1.screen_width;
            Vector2 size = text.stringSize() * text.scale;
            // position marks the origin point, so the top-left corner lies the scaled origin
            // behind it.
            Vector2 corner = text.position - text.origin * text.scale;
            return new Rectangle((int)(Game1.screen_location.X + corner.X * scale), (int)(Game1.screen_location.Y + corner.Y * scale),
                                 (int)(size.X * scale), (int)(size.Y * scale));
        }

        // the frame that the action draws after a clear to black
        private static Color[] drawn(Action<pongxbox.SpriteBatch> draw)
        {
            return onGame(() =>
            {
                // Cleared first, so any light the test reads came from the action.
                game.GraphicsDevice.Clear(Color.Black);
                draw(new pongxbox.SpriteBatch(game.GraphicsDevice));
                Color[] pixels = new Color[Game1.screen_width * Game1.screen_height];
                game.GraphicsDevice.GetBackBufferData(pixels);
                return pixels;
            });
        }

        [Fact]
        public void MenuFrameIsScaledIntoScreenLocationWithDimEntriesDim()
        {
            DrawableString[] buttons = member<DrawableString[]>(menus, "man_buttons");
            Color[] frame = capture();
            int highlighted = brightest(frame, shown(buttons[0]));
            int dim = brightest(frame, shown(buttons[3]));
            Assert.True(highlighted > 200, "the highlighted entry is not where the scaled frame puts it: " + highlighted);
            // Dim entries are drawn, but at least 60 below the highlighted one in green.
            Assert.True(dim > 30 && dim < highlighted - 60, "dim " + dim + ", highlighted " + highlighted);

            // where the last entry would be without the scaling, below the scaled one, nothing is drawn
            Rectangle unscaled = new Rectangle((int)(buttons[3].position.X - 40), (int)(buttons[3].position.Y + 30), 80, 10);
            Assert.Equal(0, brightest(frame, unscaled));
        }

        [Fact]
        public void BloomMakesABrightShapeGlowBeyondItsEdge()
        {
            BloomComponent bloom = member<BloomComponent>(game, "bloom");
            Color[] frame = drawn(sprite_batch =>
            {
                sprite_batch.Begin();
                // A 100-pixel square from (590, 310) to (690, 410); the indices below take rows to
                // be 1280 wide.
                sprite_batch.Draw(Game1.red_pixel, new Rectangle(590, 310, 100, 100), Color.White);
                sprite_batch.End();
                bloom.Draw(new GameTime());
            });
            Assert.Equal(255, frame[640 + 360 * 1280].G);
            // The centre (640, 360) is full green; x 694, 4 px past the right edge, must glow
            // above 100; x 790, 100 px past, stays black.
            Assert.True(frame[694 + 360 * 1280].G > 100, "no glow 4 px beyond the edge: " + frame[694 + 360 * 1280]);
            Assert.Equal(0, frame[790 + 360 * 1280].G);
        }

        [Fact]
        public void ObjectGivenItsTextureAndPlaceIsDrawnDimAndNormal()
        {
            DrawableObject square = new DrawableObject(Game1.red_pixel, new Vector2(600, 300), new Rectangle(0, 0, 1, 1),
                Color.White, 0, Vector2.Zero, 100, 0, null, null);
            Color[] frame = drawn(sprite_batch =>
            {
                sprite_batch.Begin();
                square.draw(sprite_batch, DRAW_OPTIONS.DIM);
                // The same object, moved 100 px right, is drawn a second time without dimming.
                square.position.X += 100;
                square.draw(sprite_batch, DRAW_OPTIONS.NONE);
                sprite_batch.End();
            });
            // The dim copy's green stays near 80 and the normal one's near 200.
            Assert.InRange(frame[650 + 350 * 1280].G, 78, 82);
            Assert.InRange(frame[750 + 350 * 1280].G, 198, 202);
        }
    }
}
