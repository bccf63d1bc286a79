// Stand-in for XNA's video playback (Microsoft.Xna.Framework.Media.Video and VideoPlayer):
// MonoGame DesktopGL has these types but they throw "not implemented on this platform", and a
// video renderer is not rebuilt here. The video is loaded through the content manager, as the
// game does; the player plays it for the video's duration, pausing and resuming as told, and
// its frame is blank, of the video's size.
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    public class Video
    {
        public TimeSpan Duration { get; internal set; }
        internal Texture2D frame;
    }

    // Reads what the content builder's VideoProcessor writes, in place of MonoGame's reader.
    class VideoReader : ContentTypeReader<Video>
    {
        [ModuleInitializer]
        internal static void register()
        {
            ContentTypeReaderManager.AddTypeCreator("Microsoft.Xna.Framework.Content.VideoReader", () => new VideoReader());
        }

        protected override Video Read(ContentReader input, Video existing_instance)
        {
            Video video = new Video();
            input.ReadObject<string>(); //the video file beside the .xnb
            video.Duration = TimeSpan.FromMilliseconds(input.ReadObject<int>());
            int width = input.ReadObject<int>();
            int height = input.ReadObject<int>();
            input.ReadObject<float>(); //frames per second
            input.ReadObject<int>(); //soundtrack type
            IGraphicsDeviceService graphics = (IGraphicsDeviceService)input.ContentManager.ServiceProvider.GetService(typeof(IGraphicsDeviceService));
            video.frame = new Texture2D(graphics.GraphicsDevice, width, height);
            return video;
        }
    }

    public class VideoPlayer
    {
        private Video video;
        private Stopwatch clock = new Stopwatch();
        private MediaState state = MediaState.Stopped;

        public bool IsLooped { get; set; }

        public MediaState State
        {
            get
            {
                if (state != MediaState.Stopped && !IsLooped && clock.Elapsed >= video.Duration)
                {
                    clock.Reset();
                    state = MediaState.Stopped;
                }
                return state;
            }
        }

        /// <summary>
        /// Only a clock starts here; unlike XNA, no soundtrack is played.
        /// </summary>
        public void Play(Video video)
        {
            this.video = video;
            clock.Restart();
            state = MediaState.Playing;
        }

        public void Pause()
        {
            clock.Stop();
            if (state == MediaState.Playing)
                state = MediaState.Paused;
        }

        public void Resume()
        {
            if (state == MediaState.Paused)
            {
                clock.Start();
                state = MediaState.Playing;
            }
        }

        /// <summary>
        /// Always the same blank texture of the video's size, unlike XNA, whose player returns the
        /// current frame.
        /// </summary>
        public Texture2D GetTexture()
        {
            return video.frame;
        }
    }
}
