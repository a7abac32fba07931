/*
 * Shows a gold or green rock pickup on a grid cell, with its pixel position set to the cell
 * coordinates times the block size. All instances share one static animation per colour, so each
 * frame's elapsed time is divided by the number of rocks of that colour. Together they advance the
 * shared animation by about one frame's time, and it stops while the character is frozen.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace GameplayPrototype
{
    public class Collectible
    {

        public Vector2 position;
        public Vector2 tilePos;
        public int type;
        /// <summary>
        /// Shared by every instance; LoadContent must fill them before the first Draw.
        /// </summary>
        private static Animation goldcycle = new Animation(new Vector2(0, 0), 0f, 0.08f, 0f);
        private static Animation greencycle = new Animation(new Vector2(0, 0), 0f, 0.06f, 0f);

        public Collectible():
            base()
        {
        }

        public Collectible(Vector2 pos, int type):
            base()
        {
            tilePos = pos;
            // Converts cell coordinates to pixels; for example, cell (2, 1) sits at (2, 1) scaled
            // by the block size.
            position = tilePos * GameObject.BLOCKSIZE;
            this.type = type;

        }

        public static void LoadContent(ContentManager content)
        {
            goldcycle.Load(content, "Images\\gold_rock_filmstrip2", 8, 0.3f);
            greencycle.Load(content, "Images\\green_rock_filmstrip", 8, 0.3f);
        }

        public Vector2 getPosition()
        {
            return position;
        }

        public void setPosition(Vector2 pos)
        {
            this.position = pos;
        }

        // switch type so the corresponding image shows up
        public void Draw(SpriteBatch spriteBatch, GameTime gameTime, int dimension, int originX, int originY)
        {
            // Type 1 draws gold; every other type draws green.
            if (type == 1)
                Animate(spriteBatch, gameTime, goldcycle, Color.Yellow);
            else
                Animate(spriteBatch, gameTime, greencycle, Color.Honeydew);

        }

        // animated the gold rock different from the green one
        public void Animate(SpriteBatch spriteBatch, GameTime gameTime, Animation ani, Color c)
        {
            // Per-colour pixel shift that places the sprite inside its cell.
            int offset;
            if (type == 1)
                offset = 24;
            else
                offset = 28;

            var recPosition = new Vector2(this.position.X + offset, this.position.Y + offset);

            
            ani.DrawFrame(spriteBatch, recPosition, true, c);
            // Whole seconds plus the millisecond part of the elapsed time.
            float secs = gameTime.ElapsedGameTime.Seconds + gameTime.ElapsedGameTime.Milliseconds/1000f;
            float count = 1;
            switch (type)
            {
                case 1:
                    count = GameEngine.currentlevel.grid.numGoldCollectibles;
                    break;
                case 2:
                    count = GameEngine.currentlevel.grid.numGreenCollectibles;
                    break;
            }

            // For example, with 3 gold rocks and a 0.016 s frame, each rock adds about 0.0053 s,
            // so the shared animation moves 0.016 s in total. A count of zero skips the division.
            var newsecs = count == 0 ? secs : secs/count;

            if (GameEngine.currentlevel.character.isFrozen)
            {
                ani.UpdateFrame(0f);
            }
            else {
                ani.UpdateFrame(newsecs);
            }
        }
    }
}
