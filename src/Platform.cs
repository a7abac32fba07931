/*
 * Draws one platform at its tile, choosing a shape texture by type and a tint or animation by
 * special. Textures and animations are static and shared by every platform, so LoadContent must
 * run before any Draw. Plain platforms are scaled to the cell size and drawn at origin plus
 * position. Hot (special 2) and crumbling (special 3) ones instead draw a frame of a shared
 * animation through Animate. Animate spreads each frame's elapsed time over the level's count of
 * that kind, so the shared animation isn't advanced once per platform.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace GameplayPrototype
{
    // a platform on the grid
    public class Platform : GameObject
    {
        /// <summary>
        /// These stay null until LoadContent runs. Draw reads img.Width for every platform, so a
        /// Draw before loading throws.
        /// </summary>
        static Texture2D thin;
        static Texture2D thick_left;
        static Texture2D thick_middle_horz;
        static Texture2D thick_right;
        static Texture2D thick_single;
        static Texture2D thick_middle_vert;
        static Texture2D thick_top;
        static Texture2D thick_bottom;
        static Texture2D hot_platform;

        //special indicates the kind of platform: normal, hot, crumbling
        //type indicates the shape of the platform: thin, thick single, thick left, thick middle, etc
        public int special;
        public int type;

        public Platform() 
        {

        }

        public Platform(Vector2 pos, int special, int type)
        {
            this.tilePos = pos;
            // position is in pixels: tile (3,2) becomes (3 × BLOCKSIZE, 2 × BLOCKSIZE).
            position = tilePos * BLOCKSIZE;
            this.special = special;
            this.type = type;
            
        }

        public static void LoadContent(ContentManager content)
        {
            thin = content.Load<Texture2D>(@"Images\thin_platform");
            thick_left = content.Load<Texture2D>(@"Images\fat_platform_LEFT_taller");
            thick_middle_horz = content.Load<Texture2D>(@"Images\fat_platform_MIDDLE_taller");
            thick_right = content.Load<Texture2D>(@"Images\fat_platform_RIGHT_taller");
            thick_single = content.Load<Texture2D>(@"Images\TALLER_platform_SINGLE");
            thick_middle_vert = content.Load<Texture2D>(@"Images\fat_platform_MIDDLE_vertical");
            thick_top = content.Load<Texture2D>(@"Images\fat_platform_TOP_vertical");
            thick_bottom = content.Load<Texture2D>(@"Images\fat_platform_BOTTOM_vertical");
            hot_platform = content.Load<Texture2D>(@"Images\hot_platform");
            // The static Animation objects already exist here, because static field initializers
            // run before the class's static members are first used.
            hot_ani.Load(content, @"Images\hot_platform_glow_animation", 6, 0.15f);
            fire_ani.Load(content, @"Images\hot_platform_flames_filmstrip", 5, 0.15f);
            shake_ani.Load(content, @"Images\platform_shake_filmstrip", 2, 1.0f);
        }

        public void Draw(SpriteBatch spriteBatch, GameTime gameTime, int dimension, int originX, int originY)
        {

            Texture2D img;                              //image to display
            float yOffset;

            // Type 1 is the thin piece, drawn 24 pixels up. Types 2 through 7 are thick pieces
            // drawn 20 up. Any other value, including 0, falls through to the vertical middle
            // piece.
            if (type == 1)
            {
                img = thin;
                yOffset = -24;
            }
            else if (type == 2)
            {
                img = thick_single;
                yOffset = -20;
            }
            else if (type == 3)
            {
                img = thick_left;
                yOffset = -20;
            }
            else if (type == 4)
            {
                img = thick_middle_horz;
                yOffset = -20;
            }
            else if (type == 5)
            {
                img = thick_right;
                yOffset = -20;
            }
            else if (type == 6)
            {
                img = thick_top;
                yOffset = -20;
            }
            else if (type == 7)
            {
                img = thick_bottom;
                yOffset = -20;
            }
            else
            {
                img = thick_middle_vert;
                yOffset = -20;
            }
            // Each axis is scaled separately so the texture fills a dimension-sized square; for
            // example, dimension 64 on a 128-wide image gives 0.5.
            Vector2 scale = new Vector2((float)dimension / img.Width, (float)dimension / img.Height);
            // The default tint is halfway between white and saddle brown, and crumbling platforms
            // get light blue.
            Color c = Color.Lerp(Color.White, Color.SaddleBrown, 0.5f);
            if (special == 3)
            {
                c = Color.LightBlue;
            }
            else if (special == 2)
            {
                c = Color.White;
            }
            int originalX = (int) position.X;
            int originalY = (int) position.Y;
            // Only this path adds originX and originY. Animate draws at position alone, with no
            // origin or scale.
            Vector2 drawPosition = new Vector2(originX + originalX, originY + originalY + yOffset);

            if (special == 2)
            {                                                        //special case: hot platform
                // Animate subtracts its offset from y, so hot platforms draw 24 pixels up and
                // crumbling ones 15.
                yOffset = 24;
                Animate(spriteBatch, gameTime, hot_ani, Color.White, yOffset);
            }
            else if (special == 3)
            {
                yOffset = 15;
                Animate(spriteBatch, gameTime, shake_ani, c, yOffset);
            }
            else
            {
                spriteBatch.Draw(img, drawPosition, null, c, 0, Vector2.Zero, scale, SpriteEffects.None, 1);
            }
        }

        public void Animate(SpriteBatch spriteBatch, GameTime gameTime, Animation ani, Color c, float offset)
        {
            float x = position.X;
            float y = position.Y;

            Vector2 drawPosition = new Vector2(x, y - offset);

            //draw the sprite:
            ani.DrawFrame(spriteBatch, drawPosition, true, c);
            //the animation is shared by all platforms of this kind, so split the elapsed time between them:
            float t = gameTime.ElapsedGameTime.Seconds + gameTime.ElapsedGameTime.Milliseconds / 1000f;
            // t is elapsed time as a float; for example, 1 s and 250 ms give 1.25. Each platform
            // of a kind advances the same static animation once per frame, so dividing by their
            // count keeps the total per frame at t. With 5 hot platforms and t = 0.02, each adds
            // 0.004.
            float count;
            switch (this.special)
            {
                case (2):
                    count = GameEngine.currentlevel.grid.numHotPlatforms;
                    break;
                case (3):
                    count = GameEngine.currentlevel.grid.numCrumblingPlatforms;
                    break;
                default:
                    count = 1;
                    break;
            }
            
            if (GameEngine.currentlevel.character.isFrozen)
            {
                // While the character is frozen, every call passes zero elapsed time.
                ani.UpdateFrame(0);
            }
            else if (count == 0)
            {
                // A zero count, such as from totals that weren't recounted, would make t / count
                // infinity, so the raw time is passed instead.
                ani.UpdateFrame(t);
            }
            else
            {
                ani.UpdateFrame(t / count);
            }
        }

        /// <summary>
        /// These are created when the class initializes and filled by LoadContent. Each is a single
        /// instance shared by every platform that uses it.
        /// </summary>
        private static Animation hot_ani = new Animation(new Vector2(0, 0), 0, 1, 0);
        private static Animation fire_ani = new Animation(new Vector2(0, 0), 0, 1, 0);
        private static Animation shake_ani = new Animation(new Vector2(0, 0), 0, 0.17f, 0);
    }
}
