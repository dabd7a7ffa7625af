// Stand-in for the console's music library, which MonoGame's desktop build lacks: the songs are
// the .ogg files in the user's Music folder, played by MonoGame's own MediaPlayer. A library with
// no songs is refused, so that Musica's own catch turns its player off.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Media
{
    public class MediaLibrary
    {
        public MediaLibrary(MediaSource mediaSource)
        {
            Songs = SongCollection.Empty.Clone();
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
            if (Directory.Exists(folder))
                foreach (string file in Directory.GetFiles(folder, "*.ogg"))
                    Songs.Add(Song.FromUri(Path.GetFileNameWithoutExtension(file), new Uri(file)));
            if (Songs.Count == 0)
                throw new InvalidOperationException("There are no .ogg songs in the Music folder.");
        }

        public SongCollection Songs { get; private set; }
    }
}
