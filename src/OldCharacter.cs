/*
 * Runs a character that follows queued moves. Moves are strings taken one at a time from a static
 * queue shared by every instance; Update turns the current move into velocity, gravity and timing
 * flags, and Draw shows up to five queued moves, the current move and the sprite. Update changes
 * velocity but not position, which changes only through setPosition or the public field.
 */
using System;
using System.Collections.Generic;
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
    /*
     *  Old character
     */ 
    public class OldCharacter
    {
        public Vector2 position;
        int dimension;
        public int timeMoving;
        public String current;
        public Vector2 velocity;
        public int direction;
        public int costume;
        public bool roll = false;
        public bool highlightfix = false;
        /// <summary>
        /// Static, so every OldCharacter reads and dequeues the same move list.
        /// </summary>
        public static Queue<string> moves = new Queue<string>();

        //images
        static Texture2D moveacross1;
        static Texture2D playerImage;
        static Texture2D playerroll;
        static SpriteFont font;

        public OldCharacter(Vector2 pos, int dim)
        {
            position = pos;
            dimension = dim;
            velocity = new Vector2(0, 0);
            direction = 1;
        }

        /*
         * Loads the images
         */
        public static void LoadContent(ContentManager content)
        {
            playerImage = content.Load<Texture2D>(@"Images\WalkCycle");
            playerroll = content.Load<Texture2D>(@"Images\rollcycle");
            moveacross1 = content.Load<Texture2D>(@"Images\moveacross1");

            font = content.Load<SpriteFont>("SpriteFont1");
        }

        public Vector2 getPosition()
        {
            return position;
        }
        public void setVelocity(Vector2 vel)
        {
            velocity = vel;
        }
        public void setPosition(Vector2 pos)
        {
            position = pos;
        }
        public int getDimension()
        {
            return dimension;
        }

        public void Update(GameTime gameTime)
        {
            // Gravity adds 0.05 to Y velocity on every call, before any move is read.
            velocity = new Vector2(velocity.X, velocity.Y + .05f);
            if (timeMoving == 0)
            {
                roll = false;
                // A move is taken only at the start of a 96-update cycle and while Y velocity
                // truncates to 0, that is, lies strictly between -1 and 1. With an empty queue,
                // current becomes null and the counter still advances, so a move queued later can
                // wait up to 96 updates.
                if (moves.Count > 0 && (int)velocity.Y==0)
                {
                    current = moves.Dequeue();
                    highlightfix = true;
                    // Each dequeued move uses up one costume step. "change" sets 4 after this
                    // decrement, so Draw's Salmon tint lasts through the change move and the next
                    // three moves.
                    costume--;
                    if (current == "turn")
                        direction = direction * -1;
                    if (current == "roll")
                        roll = true;
                    if (current == "change")
                        costume = 4;
                    // Starting the counter at -96 makes this move last 192 updates instead of 96.
                    if (current == "move_2")
                        timeMoving = -96;
                    if (current == "jump")
                    {
                        velocity = new Vector2(velocity.X, velocity.Y + -3.5f);
                    }
                }
                else
                    current = null;
            }

            // A move ends when the counter reaches 96. Horizontal speed is zeroed only when Y
            // velocity truncates to 0, so a move that ends in mid-air keeps its horizontal speed.
            if (timeMoving == 96)
            {
                timeMoving = 0;
                if ((int)velocity.Y == 0) 
                {
                    velocity = new Vector2(0, velocity.Y);
                }
            }
            else
            {
                if (current == "move_1" || current == "roll")
                    velocity = new Vector2(1 * direction, velocity.Y);
                if (current == "move_2")
                {
                    velocity = new Vector2(1 * direction, velocity.Y);
                }
                if (current == "jump")
                {
                    velocity = new Vector2(1 * direction, velocity.Y);
                }
                timeMoving++;
            }
        }

        public void getCollisions(Enemy e) {
        }

        public void processCollisions(Platform p){
        }

        public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            Texture2D currCycle = playerImage;
            if (roll)
                currCycle = playerroll;

            String output = "";
            // Shows at most the next five moves. Index num - i prints them in reverse, so the
            // queue [a, b, c] gives the lines c, b, a, with the next move at the bottom.
            int num = moves.Count < 5 ? moves.Count : 5;
            for (int i = 1; i < num + 1; i++)
            {
                output += moves.ToArray()[num - i] + "\n";
            }
            spriteBatch.DrawString(font, output, new Vector2(550, 5), Color.Black);

            String second = String.Format("Current Move: {0}", current);

            spriteBatch.DrawString(font, second, new Vector2(420, 130), Color.Black);

            Vector2 scale = new Vector2((float)140 / moveacross1.Width, (float)140 / moveacross1.Height);
            float x = position.X;
            float y = position.Y;

            Vector2 startPos = new Vector2(x * dimension, y * dimension);
            Color tint = Color.White;
            if (costume > 0)
                tint = Color.Salmon;

            SpriteEffects mirror = SpriteEffects.None;
            if (direction == -1)
                mirror = SpriteEffects.FlipHorizontally;

            // Fits the whole texture into 96×96 pixels, whatever its size.
            Vector2 walkScale = new Vector2((float)96 / playerImage.Width, (float)96 / playerImage.Height);

            spriteBatch.Draw(currCycle, getPosition(), null, tint, 0.0f, Vector2.Zero, walkScale, mirror, 1);
        }
    }
}
