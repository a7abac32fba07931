/*
 * Runs the level-select screen for one of two missions. LoadContent fills the shared static
 * textures once; then each frame update hit-tests the mouse against a five-column grid of level
 * tiles and three buttons, and Draw renders that grid using the hover state update left behind.
 * Choosing an unlocked level, the menu button, the sound button or the next button writes to
 * GameEngine's static state (current level, game state, sound flag). Mission 1 covers levels 1–10
 * and mission 2 levels 11–15, drawn 80 pixels lower, and update must run before Draw for the
 * highlights to match the cursor.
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
    /*
     * 
     * Menu view of the game
     */
    public class LevelSelector
    {
        //the images that will be loaded
        static Texture2D level0_1;
        static Texture2D level0_2;
        static Texture2D level0_3;
        static Texture2D level0_4;
        static Texture2D level0_5;
        static Texture2D level0_6;
        static Texture2D level0_7;
        static Texture2D level0_8;
        static Texture2D level0_9;
        static Texture2D level0_10;

        static Texture2D level1_1;
        static Texture2D level1_2;
        static Texture2D level1_3;
        static Texture2D level1_4;
        static Texture2D level1_5;
        static Texture2D level1_6;
        static Texture2D level1_7;
        static Texture2D level1_8;
        static Texture2D level1_9;
        static Texture2D level1_10;

        static Texture2D level2_1;
        static Texture2D level2_2;
        static Texture2D level2_3;
        static Texture2D level2_4;
        static Texture2D level2_5;
        static Texture2D level2_6;
        static Texture2D level2_7;
        static Texture2D level2_8;
        static Texture2D level2_9;
        static Texture2D level2_10;

        static Texture2D level3_1;
        static Texture2D level3_2;
        static Texture2D level3_3;
        static Texture2D level3_4;
        static Texture2D level3_5;
        static Texture2D level3_6;
        static Texture2D level3_7;
        static Texture2D level3_8;
        static Texture2D level3_9;
        static Texture2D level3_10;
        
        /// <summary>
        /// Drawn in place of the star texture for any level GameFile reports as locked.
        /// </summary>
        static Texture2D locked;

        static Texture2D scoring;

        /// <summary>
        /// menu, soundon/soundoff and next are drawn at x 1095, 1000 and 905, y 600, the same
        /// corners update's hover rectangles test against; the _big variants replace them while
        /// hovered.
        /// </summary>
        static Texture2D menu;
        static Texture2D menu_big;
        static Texture2D soundon;
        static Texture2D soundoff;
        static Texture2D next;
        static Texture2D next_big;

        /// <summary>
        /// Header images: mission_i for mission 1, mission_ii for any other mission value.
        /// </summary>
        static Texture2D mission_i;
        static Texture2D mission_ii;

        //current mission
        int mission;
        //current highlighted level
        int highlighted;

        /// <summary>
        /// Hover flags recomputed on every update call; Draw reads onMenu and onNext to choose the
        /// enlarged button images.
        /// </summary>
        public bool onMenu = false;
        public bool onSound = false;
        public bool onNext = false;

        /// <summary>
        /// The cooldowns count down by one per update and gate only the sound and next buttons.
        /// Because they start at maxCooldown, both buttons stay inert for the first 30 update calls
        /// after construction, so a click carried over from the previous screen cannot toggle them
        /// at once.
        /// </summary>
        int maxCooldown = 30;
        int soundCooldown = 30;
        int nextCooldown = 30;
        /// <summary>
        /// Set true when a level is chosen; nothing in this class clears it.
        /// </summary>
        public bool startup;

        /*
         * Constructor for mission 1 or mission 2
         */
        public LevelSelector(int mission)
        {
            // Any value other than 1 takes the mission-2 paths in update and Draw, while
            // levelClicked and Draw shift level numbers by (mission-1)*10.
            this.mission = mission;
        }

        /*
         * Loads all the images used in these menus
         */
        public static void LoadContent(ContentManager content)
        {
            // Variants are grouped by star count (no, one, two, three) and then by level within
            // the mission; getTexture maps a (level, stars) pair onto these fields.
            level0_1 = content.Load<Texture2D>(@"Images\no star_1");
            level0_2 = content.Load<Texture2D>(@"Images\no star_2");
            level0_3 = content.Load<Texture2D>(@"Images\no star_3");
            level0_4 = content.Load<Texture2D>(@"Images\no star_4");
            level0_5 = content.Load<Texture2D>(@"Images\no star_5");
            level0_6 = content.Load<Texture2D>(@"Images\no star_6");
            level0_7 = content.Load<Texture2D>(@"Images\no star_7");
            level0_8 = content.Load<Texture2D>(@"Images\no star_8");
            level0_9 = content.Load<Texture2D>(@"Images\no star_9");
            level0_10 = content.Load<Texture2D>(@"Images\no star_10");

            level1_1 = content.Load<Texture2D>(@"Images\one star_1");
            level1_2 = content.Load<Texture2D>(@"Images\one star_2");
            level1_3 = content.Load<Texture2D>(@"Images\one star_3");
            level1_4 = content.Load<Texture2D>(@"Images\one star_4");
            level1_5 = content.Load<Texture2D>(@"Images\one star_5");
            level1_6 = content.Load<Texture2D>(@"Images\one star_6");
            level1_7 = content.Load<Texture2D>(@"Images\one star_7");
            level1_8 = content.Load<Texture2D>(@"Images\one star_8");
            level1_9 = content.Load<Texture2D>(@"Images\one star_9");
            level1_10 = content.Load<Texture2D>(@"Images\one star_10");

            level2_1 = content.Load<Texture2D>(@"Images\two stars_1");
            level2_2 = content.Load<Texture2D>(@"Images\two stars_2");
            level2_3 = content.Load<Texture2D>(@"Images\two stars_3");
            level2_4 = content.Load<Texture2D>(@"Images\two stars_4");
            level2_5 = content.Load<Texture2D>(@"Images\two stars_5");
            level2_6 = content.Load<Texture2D>(@"Images\two stars_6");
            level2_7 = content.Load<Texture2D>(@"Images\two stars_7");
            level2_8 = content.Load<Texture2D>(@"Images\two stars_8");
            level2_9 = content.Load<Texture2D>(@"Images\two stars_9");
            level2_10 = content.Load<Texture2D>(@"Images\two stars_10");

            level3_1 = content.Load<Texture2D>(@"Images\three stars_1");
            level3_2 = content.Load<Texture2D>(@"Images\three stars_2");
            level3_3 = content.Load<Texture2D>(@"Images\three stars_3");
            level3_4 = content.Load<Texture2D>(@"Images\three stars_4");
            level3_5 = content.Load<Texture2D>(@"Images\three stars_5");
            level3_6 = content.Load<Texture2D>(@"Images\three stars_6");
            level3_7 = content.Load<Texture2D>(@"Images\three stars_7");
            level3_8 = content.Load<Texture2D>(@"Images\three stars_8");
            level3_9 = content.Load<Texture2D>(@"Images\three stars_9");
            level3_10 = content.Load<Texture2D>(@"Images\three stars_10");

            locked = content.Load<Texture2D>(@"Images\locked");

            scoring = content.Load<Texture2D>(@"Images\scoring");

            menu = content.Load<Texture2D>(@"Images\menu");
            menu_big = content.Load<Texture2D>(@"Images\menu_big");
            soundon = content.Load<Texture2D>(@"Images\soundon");
            soundoff = content.Load<Texture2D>(@"Images\soundoff");
            mission_i = content.Load<Texture2D>(@"Images\mission i");
            mission_ii = content.Load<Texture2D>(@"Images\mission ii");
            next = content.Load<Texture2D>(@"Images\next");
            next_big = content.Load<Texture2D>(@"Images\next_big");
        }

        /*
         * Update method for the LevelSelection menu
         */
        public void update(MouseState currState, MouseState prevState)
        {
            // Mission-2 tiles for levels 11–15 are drawn 80 pixels lower (see Draw), so moving the
            // cursor up by 80 lets levelClicked use one grid origin for both missions.
            if(mission == 1)
                highlighted = levelClicked(currState.X, currState.Y); //calculates if hover
            else
                highlighted = levelClicked(currState.X, currState.Y-80); //calculates if hover

            //because they're 43x43, and scaled
            onMenu = currState.X > 1095 && currState.X < 1138 && currState.Y > 600 && currState.Y < 643; //calculates if hover
            // Each button is a 43-pixel square starting at its draw position; the bounds are
            // strict, so the square's edge pixels do not count as hover.
            onSound = currState.X > 1000 && currState.X < 1043 && currState.Y > 600 && currState.Y < 643; //calculates if hover
            onNext = currState.X > 905 && currState.X < 948 && currState.Y > 600 && currState.Y < 643; //calculates if hover
                
            // Acts only on the press edge: a held button reads Pressed in both states and triggers
            // nothing more.
            if (currState.LeftButton == ButtonState.Pressed && prevState.LeftButton == ButtonState.Released)
            {
                // levelClicked returns 0 for a miss and can return up to 20 for mission 2, so the
                // range check keeps only real tiles among levels 1–15 before asking GameFile
                // whether the level is unlocked. In mission 2, hovering the second row gives
                // 16–20, which is ignored here.
                if (highlighted < 16 && highlighted > 0 && GameEngine.gamefile.isUnlocked(highlighted))
                {
                    GameEngine.button.Play(GameEngine.volume, 0.0f, 0.0f);
                    // Hands off to gameplay: the chosen number becomes the current level,
                    // gameState 1 is entered with editing off, and startup is raised. The return
                    // skips this frame's cooldown countdown.
                    GameEngine.currentlevelNum = highlighted;
                    GameEngine.gameState = 1;
                    GameEngine.edit = false;
                    startup = true;
                    return;
                }

                // Checked only after the level tiles; the menu button sets gameState to 0 and has
                // no cooldown.
                if (onMenu == true)
                {
                    GameEngine.button.Play(GameEngine.volume, 0.0f, 0.0f);
                    GameEngine.gameState = 0;
                    return;
                }

                // A click on sound while its cooldown is still running falls through with no
                // effect, and the countdown below keeps going.
                if (onSound == true && soundCooldown == 0)
                {
                    GameEngine.button.Play(GameEngine.volume, 0.0f, 0.0f);
                    // Restarts the 30-update lockout before the toggle.
                    soundCooldown = maxCooldown;
                    if (GameEngine.soundOn)
                        GameEngine.soundOn = false;
                    else
                        GameEngine.soundOn = true;
                    return;
                }

                if (onNext == true && nextCooldown == 0)
                {
                    GameEngine.button.Play(GameEngine.volume, 0.0f, 0.0f);
                    nextCooldown = maxCooldown;
                    // Flips between the two game states 3 and 4, whichever one is current.
                    if (GameEngine.gameState == 3)
                        GameEngine.gameState = 4;
                    else
                        GameEngine.gameState = 3;
                    return;
                }
            }
            
            //cooldown timers
            soundCooldown = (int)MathHelper.Clamp(soundCooldown - 1, 0, maxCooldown);
            // Reached only when no button acted this frame. Clamp stops each counter at 0, and 0
            // means the button is ready again.
            nextCooldown = (int)MathHelper.Clamp(nextCooldown - 1, 0, maxCooldown);
        }

        /*
         * From the clicks, calculate the level
         */
        public int levelClicked(float X, float Y)
        {
            // Moves the point to the grid origin (150, 220), the top-left of the first tile in
            // Draw. Cells are 200 pixels apart, and only the top-left 90×90 of each cell counts as
            // a hit.
            float x = X-150;
            float y = Y- 220;
            //horizontal distance, vertical distance, spacing
            int horizontal = (int)x / 200;
            // The cast applies to x before the division, and both truncate toward zero, so x = -50
            // still gives column 0. Only the x >= 0 and y >= 0 tests below reject points above or
            // to the left of the grid.
            int vertical = (int)y / 200;

            // Row-major numbering, five per row, starting at 1.
            int num = vertical * 5 + horizontal + 1;
            // Example for mission 1 with the cursor at (420, 460): x=270 and y=240, so column 1
            // and row 1; the offsets 70 and 40 are within 90, and num = 1*5+1+1 = 7. The y <= 550
            // limit still admits a third row, but its numbers 11–15 fail num <= 10.
            if (x >= 0 && y >= 0 && x <= 990 && y <= 550 && x - horizontal * 200 <= 90 && y - vertical * 200 <= 90 && num <= 10)
            {
                // Moves the number into the mission's range, so 7 becomes 17 for mission 2; the 0
                // below means no tile.
                return num + (mission-1)* 10;
            }   
            return 0;
        }

        /*
         * Takes a number level, and number of stars and returns the appropriate image
         */
        private Texture2D getTexture(int l, int stars)
        {
            // Expects l from 1 to 10 (the level number within the mission) and stars from 0 to 3;
            // any other combination falls through to null.
            switch (l)
            {
                case 1:
                    switch (stars)
                    {
                        case 0:
                            return level0_1;
                        case 1:
                            return level1_1;
                        case 2:
                            return level2_1;
                        case 3:
                            return level3_1;
                    }
                    break;
                case 2:
                    switch (stars)
                    {
                        case 0:
                            return level0_2;
                        case 1:
                            return level1_2;
                        case 2:
                            return level2_2;
                        case 3:
                            return level3_2;
                    }
                    break;
                case 3:
                    switch (stars)
                    {
                        case 0:
                            return level0_3;
                        case 1:
                            return level1_3;
                        case 2:
                            return level2_3;
                        case 3:
                            return level3_3;
                    }
                    break;
                case 4:
                    switch (stars)
                    {
                        case 0:
                            return level0_4;
                        case 1:
                            return level1_4;
                        case 2:
                            return level2_4;
                        case 3:
                            return level3_4;
                    }
                    break;
                case 5:
                    switch (stars)
                    {
                        case 0:
                            return level0_5;
                        case 1:
                            return level1_5;
                        case 2:
                            return level2_5;
                        case 3:
                            return level3_5;
                    }
                    break;
                case 6:
                    switch (stars)
                    {
                        case 0:
                            return level0_6;
                        case 1:
                            return level1_6;
                        case 2:
                            return level2_6;
                        case 3:
                            return level3_6;
                    }
                    break;
                case 7:
                    switch (stars)
                    {
                        case 0:
                            return level0_7;
                        case 1:
                            return level1_7;
                        case 2:
                            return level2_7;
                        case 3:
                            return level3_7;
                    }
                    break;
                case 8:
                    switch (stars)
                    {
                        case 0:
                            return level0_8;
                        case 1:
                            return level1_8;
                        case 2:
                            return level2_8;
                        case 3:
                            return level3_8;
                    }
                    break;
                case 9:
                    switch (stars)
                    {
                        case 0:
                            return level0_9;
                        case 1:
                            return level1_9;
                        case 2:
                            return level2_9;
                        case 3:
                            return level3_9;
                    }
                    break;
                case 10:
                    switch (stars)
                    {
                        case 0:
                            return level0_10;
                        case 1:
                            return level1_10;
                        case 2:
                            return level2_10;
                        case 3:
                            return level3_10;
                    }
                    break;
            }
            return null;
        }


        /*
         * Drawing method for level selection
         */
        public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // Full-screen background drawn first. Every sprite here uses layer depth 1, so their
            // stacking rests on draw order unless the caller's SpriteBatch sorts otherwise.
            spriteBatch.Draw(scoring, new Vector2(0, 0), null, Color.White, 0, Vector2.Zero, 0.252f, SpriteEffects.None, 1);
            SpriteEffects mirrored;
            // Mission 2 flips the next arrow horizontally, so the same images point the other way.
            if (mission == 1)
            {
                mirrored = SpriteEffects.None;
                spriteBatch.Draw(mission_i, new Vector2(300, 30), null, Color.White, 0, Vector2.Zero, 0.588f, SpriteEffects.None, 1);
            }
            else
            {
                mirrored = SpriteEffects.FlipHorizontally;
                spriteBatch.Draw(mission_ii, new Vector2(300, 30), null, Color.White, 0, Vector2.Zero, 0.588f, SpriteEffects.None, 1);
            }

            // The hover flags from the last update choose the enlarged image at the same position.
            if (onMenu)
            {
                spriteBatch.Draw(menu_big, new Vector2(1095,600), null, Color.White, 0, Vector2.Zero, 0.113484f, SpriteEffects.None, 1);
            }
            else
            {
                spriteBatch.Draw(menu, new Vector2(1095,600), null, Color.White, 0, Vector2.Zero, 0.113484f, SpriteEffects.None, 1);
            }

            // The sound icon follows GameEngine.soundOn, not hover, so it shows the result of the
            // toggle made in update.
            if (GameEngine.soundOn)
            {
                spriteBatch.Draw(soundon, new Vector2(1000, 600), null, Color.White, 0, Vector2.Zero, 0.113484f, SpriteEffects.None, 1);
            }
            else
            {
                spriteBatch.Draw(soundoff, new Vector2(1000, 600), null, Color.White, 0, Vector2.Zero, 0.113484f, SpriteEffects.None, 1);
            }

            if (onNext)
            {
                spriteBatch.Draw(next_big, new Vector2(905, 600), null, Color.White, 0, Vector2.Zero, 0.113484f, mirrored, 1);
            }
            else
            {
                spriteBatch.Draw(next, new Vector2(905, 600), null, Color.White, 0, Vector2.Zero, 0.113484f, mirrored, 1);
            }

            //draw all the levels
            for (int i = 0; i <= 1; i++)
            {
                // Two rows of five cells, the same grid levelClicked inverts.
                for (int j = 0; j <= 4; j++)
                {
                    // Level number for cell (i, j): mission 1 gives 1–10 and mission 2 gives
                    // 11–20, of which only 11–15 pass the num < 16 test below.
                    int num = i * 5 + j + 1 + (mission * 10-10);
                    int stars = GameEngine.gamefile.getStars(num);
                    Color tint;
                    // Tan marks the tile under the cursor, using the number update stored, which
                    // already includes the mission offset.
                    if (highlighted == num)
                        tint = Color.Tan;
                    else
                        tint = Color.White;

                    if (num < 16)
                    {
                        Vector2 second = new Vector2(0, 0);
                        // Levels above 10 drop 80 pixels; update compensates by subtracting 80
                        // from the cursor Y for mission 2.
                        if (num > 10)
                            second = new Vector2(0, 80);

                        if (GameEngine.gamefile.isUnlocked(num))
                        {
                            // Subtracting (mission-1)*10 turns 11–15 back into 1–5 for getTexture.
                            // The position uses the 200-pixel spacing and the (150, 220) origin
                            // that levelClicked reverses.
                            spriteBatch.Draw(getTexture(num - (mission-1) * 10, stars), new Vector2(j * 200 + 150, i * 200 + 220) + second, null, tint, 0, Vector2.Zero, .1932f, SpriteEffects.None, 1);
                        }
                        else
                        {
                            // Locked tiles are always drawn in White, so they get no hover tint
                            // even when highlighted.
                            spriteBatch.Draw(locked, new Vector2(j * 200 + 150, i * 200 + 220) + second, null, Color.White, 0, Vector2.Zero, .1932f, SpriteEffects.None, 1);
                        }
                    }
                }
            }
        }
    }
}
