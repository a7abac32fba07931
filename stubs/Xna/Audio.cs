// Stand-in for the XNA Framework's audio: these machines have no sound device, so sounds and
// songs are loaded (the file must exist) but play nothing.
namespace Microsoft.Xna.Framework.Audio
{
    public class SoundEffect
    {
        internal SoundEffect() { }

        public void Play(float volume, float pitch, float pan) { }
    }
}

namespace Microsoft.Xna.Framework.Media
{
    public class Song
    {
        internal Song() { }
    }

    public static class MediaPlayer
    {
        public static bool IsRepeating { get; set; }
        public static float Volume { get; set; }

        public static void Play(Song song) { }
    }
}
