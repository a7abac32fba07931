/*
 * Drives a patrolling enemy that takes one step each time the player character makes a move,
 * walking back and forth along a line of tiles and turning at the far end. Update runs every frame
 * and follows the character's move timer: while that timer is below MOVETIME the enemy slides
 * toward the next tile, and once it reaches MOVETIME the enemy picks its pose, checks whether the
 * patrol is over and arms its next step. Types 1 and 3 walk along X and play a turn animation,
 * while type 2 moves along Y and reverses at once. The static LoadContent must run before
 * DrawPath, since the path textures are shared by all enemies, while each instance loads its own
 * animations from GameEngine.content.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace GameplayPrototype
{
    public class Enemy : GameObject
    {
        /// <summary>
        /// Static textures shared by all enemies; they stay null until LoadContent runs.
        /// </summary>
        static Texture2D elephant;
        static Texture2D spider;
        static Texture2D bird;

        static Texture2D elephant_path;

        static Texture2D spider_path_down_top;
        static Texture2D spider_path_up_top;
        static Texture2D spider_path_down;
        static Texture2D spider_path_up;

        static Texture2D bird_path;

        /// <summary>
        /// Number of tiles in the patrol line, counting the start tile; DrawPath draws this many
        /// tiles and Update turns after patrolRange - 1 steps.
        /// </summary>
        public int patrolRange;
        /// <summary>
        /// Always the left or top end of the patrol line, in pixels.
        /// </summary>
        public Vector2 path_start; //for drawing the path

        Animation movement, turn;

        /// <summary>
        /// 1, 2 or 3 picks the animations, the axis and the path art; any other value loads no
        /// animation.
        /// </summary>
        public int type;
        /// <summary>
        /// 0 is idle, 1 walking, 2 turning; in this file it is read only by the ani_state != 0
        /// check in Animate.
        /// </summary>
        public int ani_state;

        /// <summary>
        /// While set, Update does not move the enemy and Animate plays the turn animation instead
        /// of the walk.
        /// </summary>
        public bool turning = false;

        /// <summary>
        /// Set at the end of every Update and cleared only by setUpdatedToFalse.
        /// </summary>
        bool updated = false;

        /// <summary>
        /// Counts frames spent walking since the last turn, measured against MOVETIME frames per
        /// step.
        /// </summary>
        int patrolTimer = 0;

        public Enemy()

        {
        }
        /// <summary>
        /// For example, a type 1 enemy at tile (5, 3) facing left (-1) with patrolRange 4 gets
        /// path_start = BLOCKSIZE * (2, 3), so the trail covers tiles 2 to 5; facing right, the
        /// trail starts at its own tile. Because finishedCurrentMove starts true, the enemy cannot
        /// move until an Update sees the character's timer at MOVETIME or more.
        /// </summary>
        public Enemy(int direction, int type, Vector2 tilePos, int patrolRange)
        {
            this.position = tilePos * BLOCKSIZE;
            this.tilePos = tilePos;
            this.direction = direction;
            this.type = type;
            this.patrolRange = patrolRange;
            finishedCurrentMove = true;

            if (type == 2)
            {
                if (direction == -1)
                    path_start = BLOCKSIZE * (tilePos + new Vector2(0, -patrolRange + 1));
                else
                    path_start = this.position;
            }//spider
            else
            {
                if (direction == -1)
                    path_start = BLOCKSIZE * (tilePos + new Vector2(-patrolRange + 1, 0));
                else
                    path_start = this.position;
            }//elephant & bird

            // GameEngine.content must already be set when an enemy is constructed.
            loadContent();
        }

        /// <summary>
        /// Must be called before any DrawPath call.
        /// </summary>
        public static void LoadContent(ContentManager content) {
            elephant = content.Load<Texture2D>("Images\\elephant_basic_pose");
            spider = content.Load<Texture2D>("Images\\spider_basic_pose");
            bird = content.Load<Texture2D>("Images\\bird_basicpose");
            spider_path_down = content.Load<Texture2D>("Images\\web_tile_arrowDOWN");
            spider_path_down_top = content.Load<Texture2D>("Images\\web_arrowDOWN");
            spider_path_up = content.Load<Texture2D>("Images\\web_tile_arrowUP");
            spider_path_up_top = content.Load<Texture2D>("Images\\web_arrowUP");
            elephant_path = content.Load<Texture2D>("Images\\elephant_prints_transparency");
            bird_path = content.Load<Texture2D>("Images\\feather_trail_transparent");
        }

        public void loadContent()
        {
            // Type 2 gets no turn animation; Update and Animate never use turn for type 2.
            switch (type)
            {//load based on the enemy type
                case 1:
                    movement = new Animation(new Vector2(0, 0), 0f, 0.17f, 0f);
                    movement.Load(GameEngine.content, "Images\\elephant_walk_filmstrip", 8, 0.2f);

                    turn = new Animation(new Vector2(0, 0), 0f, 0.17f, 0f);
                    turn.Load(GameEngine.content, "Images\\elephant_turn_filmstrip", 7, 0.1028f);
                    break;

                case 2:
                    movement = new Animation(new Vector2(0, 0), 0f, 0.17f, 0f);
                    movement.Load(GameEngine.content, "Images\\spider_filmstrip", 4, 0.2f);
                    break;

                case 3:
                    movement = new Animation(new Vector2(0, 0), 0f, 1f, 0f);
                    movement.Load(GameEngine.content, "Images\\bird_walkcycle", 6, 0.2f);

                    turn = new Animation(new Vector2(0, 0), 0f, 0.17f, 0f);
                    turn.Load(GameEngine.content, "Images\\bird_turn_filmstrip", 5, 0.1428f);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Reports whether Update has run since the flag was last cleared.
        /// </summary>
        public bool hasBeenUpdated()
        {
            return updated;
        }

        public void setUpdatedToFalse()
        {
            updated = false;
        }

        public void Update(GameTime gameTime)
        {
            // A timer below MOVETIME means the character is mid-move, so the enemy takes its own
            // step over the same frames.
            if (GameEngine.currentlevel.character.timer < Character.MOVETIME)
            {
                if (!finishedCurrentMove)
                {
                    if (turning == true)
                    { //if the enemy is in the process of turning, let the turn animation play until the final frame, then set movement to true
                        // A turn uses up a whole character move: the direction flips only on its
                        // last frame, timer MOVETIME - 1, and the move is marked finished without
                        // any travel.
                        if (GameEngine.currentlevel.character.timer == Character.MOVETIME - 1)
                        {
                            direction = -direction;
                            turning = false;
                            finishedCurrentMove = true;
                        }
                    }
                    else
                    {
                        ani_state = 1; //walk cycle

                        // move adds 2 pixels a frame and sets finishedCurrentMove on reaching the
                        // next tile, which stops both movement and patrolTimer until the next
                        // character move.
                        move();
                        patrolTimer++;
                    }
                }
            }
            else //the character also isn't moving (the enemies are only alerted after the character has moved)
            {
                // Idle when the character has made no moves yet or, for the elephant, while the
                // character is not on ground.
                if (Character.moves.Count() == 0 || (!GameEngine.currentlevel.grid.isGrounded(GameEngine.currentlevel.character.tilePos) && type == 1))
                    ani_state = 0; //idle pose
                else
                    ani_state = 1; //walk cycle

                //patrol the given distance and then stop and "idle"
                if (patrolTimer > 0)
                {
                    // Allows MOVETIME frames for each of patrolRange - 1 steps; with patrolRange 4
                    // the turn comes once patrolTimer reaches 3 * MOVETIME.
                    if ((patrolTimer >= Character.MOVETIME * (patrolRange - 1)))
                    {
                        patrolTimer = 0;

                        //turn around now - switch direction
                        if (type != 2)
                        {
                            // Horizontal walkers spend the next character move turning, with the
                            // turn animation restarted from its first frame; the spider reverses
                            // here and walks back on the very next move.
                            turning = true;
                            turn.Reset();
                            ani_state = 2;
                        }
                        else
                            direction = -direction;
                    }
                }

                // Stores the pixel position the coming step starts from.
                pixPosOfLastBlock = position;

                // Arms the next step, so the frames that follow with the timer below MOVETIME will
                // move or turn the enemy.
                finishedCurrentMove = false;
            }
            updated = true;
        }

        /// <summary>
        /// Screen Y grows downward, so direction 1 moves the spider down; the grid is told of the
        /// move before tilePos changes, as moveEnemy takes the old tile first.
        /// </summary>
        public void move()
        {
            if (type == 1 || type == 3)
            {
                position += new Vector2(direction * 2f, 0);

                if (reachedNextHorizontalBlock())
                {//it has reached the next block to the left or the right
                    GameEngine.currentlevel.grid.moveEnemy(tilePos, tilePos + new Vector2(direction, 0f), this);
                    tilePos += new Vector2(direction, 0f);
                    pixPosOfLastBlock = position;
                    finishedCurrentMove = true;
                }
            }
            else if (type == 2)
            {
                position += new Vector2(0, direction * 2f);

                if (reachedNextVerticalBlock(false))
                {//it has reached the next block above or below
                    GameEngine.currentlevel.grid.moveEnemy(tilePos, tilePos + new Vector2(0f, direction), this);
                    tilePos += new Vector2(0f, direction);
                    pixPosOfLastBlock = position;
                    finishedCurrentMove = true;
                }
            }
        }

        public Vector2 getPosition()
        {
            return position;
        }

        /// <summary>
        /// Gives the tile the enemy would enter on its next step, without moving it.
        /// </summary>
        public Vector2 getNextPosition()
        {
            // A vertical mover (type 2) steps along Y, the others along X.
            return type == 2 ? new Vector2(tilePos.X, tilePos.Y + direction) : new Vector2(tilePos.X + direction, tilePos.Y);
        }

        public void setPosition(Vector2 pos)
        {
            position = pos;
        }

        public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            Animate(spriteBatch, gameTime, type, Color.White);
        }

        /// <summary>
        /// Draws the patrol line at 17% scale and layer depth 1 from path_start: prints or feathers
        /// repeat rightward one per tile with vertical offsets 35 and 20, while the spider gets an
        /// arrowed top piece and then patrolRange - 1 web tiles below it, pointing down when
        /// direction is 1.
        /// </summary>
        public void DrawPath(SpriteBatch spriteBatch, GameTime gameTime)
        {
            float scale;
            switch (type)
            {
                case 1: //elephant
                    scale = 17f / 100f;
                    for (int i = 0; i < patrolRange; i++)
                        spriteBatch.Draw(elephant_path, path_start + new Vector2(i * BLOCKSIZE, 35),
                            null, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 1);
                    break;

                case 2: //spider
                    scale = 17f / 100f;
                    Texture2D current_path;
                    Texture2D current_top;

                    if (this.direction == 1)
                    {
                        current_path = spider_path_down;
                        current_top = spider_path_down_top;
                    }
                    else
                    {
                        current_path = spider_path_up;
                        current_top = spider_path_up_top;
                    }

                    spriteBatch.Draw(current_top, path_start, null, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 1);

                    for (int i = 1; i < patrolRange; i++)
                        spriteBatch.Draw(current_path, path_start + new Vector2(0, i * BLOCKSIZE),
                            null, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 1);
                    break;

                case 3: //bird
                    scale = 17f / 100f;
                    for (int i = 0; i < patrolRange; i++)
                        spriteBatch.Draw(bird_path, path_start + new Vector2(i * BLOCKSIZE, 20),
                            null, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 1);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Draws the chosen animation's current frame, then advances it by the elapsed time, or by
        /// 0 to hold it.
        /// </summary>
        public void Animate(SpriteBatch spriteBatch, GameTime gameTime, int type, Color c)
        {
            Animation current_ani;
            float elephant_offset = 0f;
            switch (type)
            {
                case 1:
                    if (turning)
                        current_ani = turn;
                    else
                        current_ani = movement;
                    // The elephant is drawn 5 pixels lower than its position.
                    elephant_offset = 5f;
                    break;

                case 2:
                    current_ani = movement;
                    break;

                default:
                    if (turning)
                        current_ani = turn;
                    else
                        current_ani = movement;
                    break;
            }

            // For the spider, direction 1 means moving down, yet it still selects the right-facing
            // frame.
            bool faceRight = direction == 1;
            
            // Drops any fractional part of the position before drawing.
            float x = (int)position.X;
            float y = (int)position.Y;

            Vector2 draw_position = new Vector2(x, y + elephant_offset);
            current_ani.DrawFrame(spriteBatch, draw_position, faceRight, c);

            float elapsed;
            // Elapsed time is rebuilt as whole seconds plus milliseconds; a 16 ms frame gives
            // 0.016.
            if (gameTime.ElapsedGameTime.Seconds == 0)
                elapsed = gameTime.ElapsedGameTime.Milliseconds / 1000f;
            else
                elapsed = gameTime.ElapsedGameTime.Seconds + gameTime.ElapsedGameTime.Milliseconds / 1000f;



            // The frame advances only if the character is not frozen; for the elephant the
            // character must also be grounded, alive and not yet winning, with ani_state not idle,
            // and a turn in progress also pauses unless the character is grounded, alive and not
            // yet winning. Otherwise 0 is passed and the frame holds.
            current_ani.UpdateFrame(!GameEngine.currentlevel.character.isFrozen
                && ((GameEngine.currentlevel.grid.isGrounded(GameEngine.currentlevel.character.tilePos) && ani_state != 0 && GameEngine.currentlevel.character.dead == false && GameEngine.currentlevel.character.win == false) || type != 1)
                && ((!GameEngine.currentlevel.character.dead && !GameEngine.currentlevel.character.win && GameEngine.currentlevel.grid.isGrounded(GameEngine.currentlevel.character.tilePos)) || !turning) ? elapsed : 0f);
        }
    }
}
