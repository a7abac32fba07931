/*
 * Renders one level: a static loader fetches the sprites for platforms, enemies, collectibles, the
 * character and the exit and selection images, and each Draw paints the exit, an edit-mode
 * selection marker, then the grid's blocks in three ordered passes.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace GameplayPrototype
{
    public class LevelView
    {
        /// <summary>
        /// Passed as the origin when the select texture is drawn at screen zero, so the sprite's
        /// top-left lands at the negation of this vector.
        /// </summary>
        public static Vector2 selected;
        public static Texture2D select;
        public static Texture2D exitTexture;
        public static Texture2D exitNoenterTexture;

        public LevelView()
        {

        }

        /// <summary>
        /// Must run before Draw, or these static textures are still null.
        /// </summary>
        public static void LoadContent(ContentManager content)
        {
            Platform.LoadContent(content);
            Enemy.LoadContent(content);
            Collectible.LoadContent(content);
            Character.LoadContent(content);
            select = content.Load<Texture2D>(@"Images\select");
            exitTexture = content.Load<Texture2D>(@"Images\exit");
            exitNoenterTexture = content.Load<Texture2D>(@"Images\exit_noenter");
        }

        public void Draw(SpriteBatch spriteBatch, GameTime gameTime, Level level)
        {
            Color filter = Color.Lerp(Color.White, Color.SaddleBrown, 0.5f);
			
			// Cell to pixels: exit (3, 5) with a BLOCKSIZE of 32 gives (96, 152), the Y raised 8
			// pixels.
			Vector2 exitPosition = new Vector2(level.exit.X*GameObject.BLOCKSIZE, level.exit.Y*GameObject.BLOCKSIZE-8);
            // The open exit appears only once the character's got flag is set.
            if (level.character.got)
            {
                spriteBatch.Draw(exitTexture, exitPosition, null, filter, 0f, Vector2.Zero, 0.882f, SpriteEffects.None, 1);
            } else {
                spriteBatch.Draw(exitNoenterTexture, exitPosition, null, filter, 0f, Vector2.Zero, 0.882f, SpriteEffects.None, 1);
            }

            if (GameEngine.edit)
                spriteBatch.Draw(LevelView.select, Vector2.Zero, null, Color.Orchid * 0.5f, 0.0f, selected, 1.0f, SpriteEffects.None, 1);

            // Three full passes instead of one loop, so every path is submitted before any
            // platform and every platform before any block body.
            foreach (List<Block> ls in level.grid.blocks) {
                foreach (Block b in ls) b.DrawPath(spriteBatch, gameTime);
            }
            foreach (List<Block> ls in level.grid.blocks) {
                foreach (Block b in ls) b.DrawPlatform(spriteBatch, gameTime, GameEngine.blockSize, GameEngine.originX, GameEngine.originY);
            }
            foreach (List<Block> ls in level.grid.blocks) {
                foreach (Block b in ls) b.Draw(spriteBatch, gameTime, GameEngine.blockSize, GameEngine.originX, GameEngine.originY);
            }
        }
    }
}
