/*
 * Draws one move tile on a board whose cells are 84 pixels square, picking its texture from a move
 * string and from selected and tutorial flags. LoadContent must run once before any Draw, since
 * Draw reads the size of a loaded texture. Callers animate a tile by calling incOffset for
 * falling, incShrink or incExpand for scaling, and the error setters for a timed overlay, each
 * between Draw calls. Draw itself also advances the error countdown, so overlays last a fixed
 * number of frames rather than a fixed time.
 */
using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace GameplayPrototype
{
    public class Tile
    {
        private static Texture2D moveacross1;
        private static Texture2D moveacross1h;
        private static Texture2D moveacross1t;
        private static Texture2D moveacross2;
        private static Texture2D moveacross2h;
        private static Texture2D moveacross2t;
        private static Texture2D jump;
        private static Texture2D jumph;
        private static Texture2D jumpt;
        private static Texture2D turn;
        private static Texture2D turnh;
        private static Texture2D turnt;
        private static Texture2D changecostume1;
        private static Texture2D changecostume1h;
        private static Texture2D changecostume1t;
        private static Texture2D changecostume2;
        private static Texture2D changecostume2h;
        private static Texture2D changecostume2t;
        private static Texture2D changecostume3;
        private static Texture2D changecostume3h;
        private static Texture2D changecostume3t;
        private static Texture2D repeat;
        private static Texture2D repeath;
        private static Texture2D repeatt;
        private static Texture2D wait;
        private static Texture2D waith;
        private static Texture2D waitt;
        private static Texture2D blank;
        private static Texture2D glow;
        private static Texture2D arrow;
        private static Texture2D swipethree;
        private static Texture2D repeaterror;
        /// <summary>
        /// Rebuilt on every Draw from move and the flags, so it never needs updating when they
        /// change.
        /// </summary>
        protected Texture2D tileImage;

        /// <summary>
        /// When selected and tutorial are both set, the highlight texture wins.
        /// </summary>
        private bool selected = false;
        private bool tutorial = false;
        private bool tutFirst = false;
        /// <summary>
        /// Both error flags clear themselves inside Draw once the shared timer runs out.
        /// </summary>
        private bool swipeError = false;
        private bool repeatError = false;

        private string move;
        /// <summary>
        /// Board cell in column and row units, not pixels.
        /// </summary>
        private Vector2 position;

        /// <summary>
        /// Pixels fallen so far, always a multiple of 8, and scaled by shrinkAmount when drawn.
        /// </summary>
        private int vertOffset = 0;
        /// <summary>
        /// Cleared by incOffset but never set in this class, so whoever starts a fall must set it
        /// along with toFall.
        /// </summary>
        public bool isFalling = false;
        public int toFall = 0;
        /// <summary>
        /// Draw scale factor from 0 to 1 that also centres the shrunken tile in its cell.
        /// </summary>
        public float shrinkAmount = 1;

        /// <summary>
        /// Frame countdown shared by both error overlays. If both are active, each Draw takes two
        /// from it, so 100 lasts about 50 frames.
        /// </summary>
        private int timer = 0;

        public Tile(string val, Vector2 pos)
        {
            move = val;
            position = pos;
            vertOffset = 0;
            toFall = 0;
            shrinkAmount = 1;
        }

        /// <summary>
        /// With initSize 0 the tile starts invisible and can be grown with incExpand.
        /// </summary>
        public Tile(string val, Vector2 pos, float initSize)
        {
            move = val;
            position = pos;
            vertOffset = 0;
            toFall = 0;
            shrinkAmount = initSize;
        }

        /// <summary>
        /// Loads every move's normal, highlight and tutorial texture plus the blank, glow, arrow
        /// and error images into statics shared by all tiles.
        /// </summary>
        public static void LoadContent(ContentManager content)
        {
            moveacross1 = content.Load<Texture2D>(@"Images\moveacross1");
            moveacross1h = content.Load<Texture2D>(@"Images\moveacross1_highlight");
            moveacross1t = content.Load<Texture2D>(@"Images\moveacross1_tut");
            moveacross2 = content.Load<Texture2D>(@"Images\moveacross2");
            moveacross2h = content.Load<Texture2D>(@"Images\moveacross2_highlight");
            moveacross2t = content.Load<Texture2D>(@"Images\moveacross2_tut");
            jump = content.Load<Texture2D>(@"Images\jump");
            jumph = content.Load<Texture2D>(@"Images\jump_highlight");
            jumpt = content.Load<Texture2D>(@"Images\jump_tut");
            turn = content.Load<Texture2D>(@"Images\turn");
            turnh = content.Load<Texture2D>(@"Images\turn_highlight");
            turnt = content.Load<Texture2D>(@"Images\turn_tut");
            changecostume1 = content.Load<Texture2D>(@"Images\changecostume_eleph");
            changecostume1h = content.Load<Texture2D>(@"Images\changecostume_eleph_highlight");
            changecostume1t = content.Load<Texture2D>(@"Images\changecostume_eleph_tut");
            changecostume2 = content.Load<Texture2D>(@"Images\changecostume_spid");
            changecostume2h = content.Load<Texture2D>(@"Images\changecostume_spid_highlight");
            changecostume2t = content.Load<Texture2D>(@"Images\changecostume_spid_tut");
            changecostume3 = content.Load<Texture2D>(@"Images\changecostume_bird");
            changecostume3h = content.Load<Texture2D>(@"Images\changecostume_bird_highlight");
            changecostume3t = content.Load<Texture2D>(@"Images\changecostume_bird_tut");
            repeat = content.Load<Texture2D>(@"Images\prevmove");
            repeath = content.Load<Texture2D>(@"Images\prevmove_highlight");
            repeatt = content.Load<Texture2D>(@"Images\prevmove_tut");
            wait = content.Load<Texture2D>(@"Images\wait");
            waith = content.Load<Texture2D>(@"Images\wait_highlight");
            waitt = content.Load<Texture2D>(@"Images\wait_tut");
            blank = content.Load<Texture2D>(@"Images\blank");
            glow = content.Load<Texture2D>(@"Images\glow");
            arrow = content.Load<Texture2D>(@"Images\arrowdiag");
            swipethree = content.Load<Texture2D>(@"Images\swipethree");
            repeaterror = content.Load<Texture2D>(@"Images\repeaterror");
        }

        public String getMove()
        {
            return move;
        }

        public void setMove (String newMove)
        {
            move = newMove;
        }

        public Vector2 getPosition()
        {
            return position;
        }

        public void setSelected(bool b)
        {
            selected = b;
        }

        public bool getSelected()
        {
            return selected;
        }

        public void setTutorial(bool b)
        {
            tutorial = b;
        }

        public bool getTutorial()
        {
            return tutorial;
        }

        public void setTutFirst(bool b)
        {
            tutFirst = b;
        }

        public bool getTutFirst()
        {
            return tutFirst;
        }

        /// <summary>
        /// Resets the timer even when b is false, which would also restart a repeat-error overlay
        /// still showing.
        /// </summary>
        public void setSwipeError(bool b)
        {
            swipeError = b;
            timer = 100;
        }

        public bool getSwipeError()
        {
            return swipeError;
        }

        public void setRepeatError(bool b)
        {
            repeatError = b;
            timer = 100;
        }

        public bool getRepeatError()
        {
            return repeatError;
        }

        /// <summary>
        /// Moves down in whole 8-pixel steps and stops once less than 8 is left. Starting from
        /// toFall 20, calls leave vertOffset 8 then 16 with toFall 4, and the third call only
        /// clears isFalling, so the remaining 4 pixels are never applied.
        /// </summary>
        public void incOffset()
        {
            if (toFall < 8)
            {
                isFalling = false;
            } else {
                toFall -= 8;
                vertOffset += 8;
            }
        }

        /// <summary>
        /// Seven calls take a full-size tile from 1 to 0: 0.85, 0.70, 0.55, 0.40, 0.25, 0.10, then
        /// 0 after clamping.
        /// </summary>
        public void incShrink()
        {
            shrinkAmount = MathHelper.Clamp(shrinkAmount - 0.15f, 0, 1);
        }

        public void incExpand()
        {
            shrinkAmount = MathHelper.Clamp(shrinkAmount + 0.15f, 0, 1);
        }

        /// <summary>
        /// Does not touch toFall or isFalling, so those must be reset separately if a fall is cut
        /// short.
        /// </summary>
        public void zeroOffset()
        {
            vertOffset = 0;
        }

        public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // A null move would throw here, since Equals is called on it directly.
            if (move.Equals("move_1"))
            {
                if (selected)
                {
                    tileImage = moveacross1h;
                }
                else if (tutorial)
                {
                    tileImage = moveacross1t;
                }
                else
                {
                    tileImage = moveacross1;
                }
            }
            else if (move.Equals("move_2"))
            {
                if (selected)
                {
                    tileImage = moveacross2h;
                }
                else if (tutorial)
                {
                    tileImage = moveacross2t;
                }
                else
                {
                    tileImage = moveacross2;
                }
            }
            else if (move.Equals("jump"))
            {
                if (selected)
                {
                    tileImage = jumph;
                }
                else if (tutorial)
                {
                    tileImage = jumpt;
                }
                else
                {
                    tileImage = jump;
                }
            }
            else if (move.Equals("turn"))
            {
                if (selected)
                {
                    tileImage = turnh;
                }
                else if (tutorial)
                {
                    tileImage = turnt;
                }
                else
                {
                    tileImage = turn;
                }
            }
            else if (move.Equals("change1"))
            {
                if (selected)
                {
                    tileImage = changecostume1h;
                }
                else if (tutorial)
                {
                    tileImage = changecostume1t;
                }
                else
                {
                    tileImage = changecostume1;
                }
            }
            else if (move.Equals("change2"))
            {
                if (selected)
                {
                    tileImage = changecostume2h;
                }
                else if (tutorial)
                {
                    tileImage = changecostume2t;
                }
                else
                {
                    tileImage = changecostume2;
                }
            }
            else if (move.Equals("change3"))
            {
                if (selected)
                {
                    tileImage = changecostume3h;
                }
                else if (tutorial)
                {
                    tileImage = changecostume3t;
                }
                else
                {
                    tileImage = changecostume3;
                }
            }
            else if (move.Equals("repeat"))
            {
                if (selected)
                {
                    tileImage = repeath;
                }
                else if (tutorial)
                {
                    tileImage = repeatt;
                }
                else
                {
                    tileImage = repeat;
                }
            }
            else if (move.Equals("wait"))
            {
                if (selected)
                {
                    tileImage = waith;
                }
                else if (tutorial)
                {
                    tileImage = waitt;
                }
                else
                {
                    tileImage = wait;
                }
            }
            else
            {
                // Any unrecognised move string, including an empty one, falls back to the blank
                // texture.
                tileImage = blank;
            }

            // Every texture is scaled by the factor that fits moveacross1 to 84 by 84, which
            // assumes they all share its size.
            Vector2 scalar = new Vector2(84f / Tile.moveacross1.Width, 84f / Tile.moveacross1.Height);
            Color tint = Color.White;
            int x = (int)position.X;
            int y = (int)position.Y;
            // Half the space lost to shrinking, which keeps the tile centred. At shrinkAmount 0.5
            // the tile is 42 pixels wide and starts 21 pixels into its cell.
            int offset = (int)((1 - shrinkAmount) * 42);
            // At shrinkAmount 0 the fall offset adds nothing, so a fully shrunk tile sits at its
            // cell's centre.
            Vector2 pos = new Vector2(offset + Board.originX + x * 84, offset + Board.originY + y * 84 + shrinkAmount * vertOffset);

            spriteBatch.Draw(tileImage, pos, null, tint, 0, Vector2.Zero, shrinkAmount * scalar, SpriteEffects.None, 1);

            if (tutFirst)
            {
                // The tutorial arrow is drawn at full size 60 pixels up and left of the tile,
                // whatever its shrink.
                spriteBatch.Draw(Tile.arrow, pos - new Vector2(60, 60), null, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 1);
            }

            if (swipeError)
            {
                // With timer 100 the overlay shows for 100 frames, and the flag is cleared on the
                // next frame without drawing.
                if (timer > 0)
                {
                    spriteBatch.Draw(Tile.swipethree, pos - new Vector2(35, 45), null, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 1);
                    timer--;
                } else {
                    swipeError = false;
                }
            }

            // Decrements the same timer as the swipe overlay, so both count down together when
            // both are set.
            if (repeatError)
            {
                if (timer > 0)
                {
                    spriteBatch.Draw(Tile.repeaterror, pos - new Vector2(35, 45), null, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 1);
                    timer--;
                }
                else
                {
                    repeatError = false;
                }
            }
        }
    }
}
