/*
 * Holds two line textures shared by every BoardView instance; they stay null until the static
 * LoadContent runs once with a ContentManager and loads them from the content's Images folder.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using System.Xml.Serialization;

namespace GameplayPrototype
{
    public class BoardView
    {
        static Texture2D verticalLine;
        static Texture2D diagonalLine;

        public BoardView()
        {
        }

        public static void LoadContent(ContentManager content)
        {
            verticalLine = content.Load<Texture2D>(@"Images\verticalline");
            diagonalLine = content.Load<Texture2D>(@"Images\diagonalline");
        }
    }
}
