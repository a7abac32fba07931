// Stand-in for the XNA Framework's content manager: it reads plain files instead of compiled
// .xnb assets. Texture2D is a .png, SpriteFont a .spritefont (XNA's FontDescription XML), and
// SoundEffect and Song a .wav.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message) : base(message) { }
    }

    public class ContentManager
    {
        private readonly Dictionary<string, object> loaded = new Dictionary<string, object>();

        public ContentManager(IServiceProvider serviceProvider)
        {
            RootDirectory = "";
        }

        public string RootDirectory { get; set; }

        /// <summary>
        /// Loads RootDirectory + assetName, with '\' read as a folder separator, relative to the
        /// program's folder; the type picks the extension. Each file is loaded once.
        /// </summary>
        public T Load<T>(string assetName)
        {
            string extension = typeof(T) == typeof(Texture2D) ? ".png" : typeof(T) == typeof(SpriteFont) ? ".spritefont" : ".wav";
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (RootDirectory + assetName).Replace('\\', '/') + extension);
            object asset;
            if (loaded.TryGetValue(file, out asset)) return (T)asset;
            if (!File.Exists(file)) throw new ContentLoadException("Asset not found: " + file);

            if (typeof(T) == typeof(Texture2D))
            {
                using (var image = Image.FromFile(file)) asset = new Texture2D(new Bitmap(image));
            }
            else if (typeof(T) == typeof(SpriteFont))
            {
                var description = new XmlDocument();
                description.Load(file);
                asset = new SpriteFont(new Font(description.GetElementsByTagName("FontName")[0].InnerText,
                                                float.Parse(description.GetElementsByTagName("Size")[0].InnerText,
                                                            System.Globalization.CultureInfo.InvariantCulture)));
            }
            else if (typeof(T) == typeof(SoundEffect)) asset = new SoundEffect();
            else if (typeof(T) == typeof(Song)) asset = new Song();
            else throw new ContentLoadException("Unsupported asset type " + typeof(T).Name + ": " + assetName);

            loaded[file] = asset;
            return (T)asset;
        }
    }
}
