/*
 * Startup checks run against the shared game from GameFixture, with reset called in the
 * constructor so it runs before each test. One test reads the main menu buttons and music, one
 * drives a virtual pad across frames through InputHandler, and one loads every asset listed in a
 * shared table and checks sizes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using pongxbox;
using Xunit;
using static BlurBall.Tests.GameFixture;

namespace BlurBall.Tests
{
    [Collection("game")]
    public class StartTests
    {
        public StartTests()
        {
            reset();
        }

        [Fact]
        public void GameStartsAtTheMainMenuWithItsMusic()
        {
            DrawableString[] buttons = member<DrawableString[]>(menus, "man_buttons");
            // Order matters here, so the buttons must appear in exactly this sequence.
            Assert.Equal(new[] { "Play", "Enter Cheat Code", "Credits", "Dashboard" }, Array.ConvertAll(buttons, b => b.text));
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            Assert.Same(Game1.song_menu, MediaPlayer.Queue.ActiveSong);
        }

        [Fact]
        public void InputHandlerReadsAPadPressAsPressedHeldReleased()
        {
            InputHandler input = new InputHandler(PlayerIndex.One);
            VirtualPad.Press(1, "A");
            // Two frames pass after the press before reading, so the pad state that updateGamePad
            // sees includes it.
            frames(2);
            // Each updateGamePad call compares against the previous poll: the first call with A
            // down gives PRESSED, and a second call with A still down gives HELD.
            Assert.Equal(BUTTON_STATE.PRESSED, onGame(() => { input.updateGamePad(); return input.a_state; }));
            Assert.Equal(BUTTON_STATE.HELD, onGame(() => { input.updateGamePad(); return input.a_state; }));
            VirtualPad.Release(1, "A");
            frames(2);
            Assert.Equal(BUTTON_STATE.RELEASED, onGame(() => { input.updateGamePad(); return input.a_state; }));
        }

        // Every name the game loads, as ../shared/assets.tsv lists it, with the sizes the code relies on.
        [Fact]
        public void EveryAssetLoadsWithTheSizeTheCodeNeeds()
        {
            // A separate ContentManager keeps these loads apart from the game's own content so
            // they can all be unloaded at the end.
            ContentManager content = new ContentManager(game.Services, "Content");
            Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
            foreach (string line in File.ReadAllLines(repositoryPath("../shared/assets.tsv")))
            {
                // Each row is name, type and rule, separated by tabs, and a row with fewer than
                // three cells throws.
                string[] cells = line.Split('\t');
                string name = cells[0], rule = cells[2];
                switch (cells[1])
                {
                    case "Texture2D":
                        Texture2D texture = content.Load<Texture2D>(name);
                        textures[name] = texture;
                        // For example, ">=64x64" needs at least 64 by 64, while "32x32 exact"
                        // needs exactly 32 by 32. A bare "32x32" without "exact" is not checked.
                        Match size = Regex.Match(rule, @"^(>=)?(\d+)x(\d+)");
                        if (size.Success && (size.Groups[1].Success || Regex.IsMatch(rule, "exact", RegexOptions.IgnoreCase)))
                        {
                            int width = int.Parse(size.Groups[2].Value), height = int.Parse(size.Groups[3].Value);
                            bool fits = size.Groups[1].Success ? texture.Width >= width && texture.Height >= height
                                                              : texture.Width == width && texture.Height == height;
                            Assert.True(fits, name + " is " + texture.Width + "x" + texture.Height + ", needs " + rule);
                        }
                        break;
                    case "SoundEffect": content.Load<SoundEffect>(name); break;
                    case "Song": content.Load<Song>(name); break;
                    case "SpriteFont": content.Load<SpriteFont>(name); break;
                    // The video is loaded as object and Duration is read dynamically.
                    case "Video": Assert.True(((dynamic)content.Load<object>(name)).Duration > TimeSpan.Zero, name); break;
                    // An unknown type name fails the test with the offending row.
                    default: throw new InvalidDataException(line);
                }
            }
            // The three ball layers must all share the same size.
            Assert.Equal(textures["ball_top"].Bounds, textures["ball_ring"].Bounds);
            Assert.Equal(textures["ball_top"].Bounds, textures["ball_black"].Bounds);
            Color[] pixel = new Color[1];
            textures["red_pixel"].GetData(pixel);
            Assert.Equal(Color.White, pixel[0]);
            content.Unload();
        }
    }
}
