/*
 * Moves the player robot through a shared queue of move commands and draws it with sprite
 * animations that change with its costume. Update either steps the move in progress, using a state
 * machine on state and a timer that runs from 0 to MOVETIME-1, or, once the timer has run out,
 * makes the robot fall if nothing holds it up or takes the next command. Around each move it
 * applies the hot and crumbling platform rules, enemy contact, collectibles and the win check.
 * Every change to tilePos goes through grid.moveCharacter so the grid stays in step. LoadContent
 * must run before Draw, and the static animations are shared by every instance.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace GameplayPrototype
{
    /// <summary>
    /// The character's pixel position and its tile position (tilePos) are kept separately. Tile
    /// changes happen only when a move, jump or fall has covered a whole block measured from
    /// pixPosOfLastBlock.
    /// </summary>
    public class Character : GameObject
    {
        /// <summary>
        /// Falling speed in pixels per update; fall adds it to position as a constant step, not as
        /// an acceleration.
        /// </summary>
        private const float GRAVITY = 4f;
        /// <summary>
        /// Number of updates at the start of a jump during which the robot stays still before the
        /// velocity is applied.
        /// </summary>
        private const float jumpDelay = 11f;
        private const float arcDistance = 110f;

        public bool win = false;
        public bool winsound_finish = false;
        public bool finishdead_sound = false;
        public bool dead = false;
        public bool got = false;
        public bool exit = false;
        public bool isFrozen;
        public bool blocked;
        /// <summary>
        /// X and Y hold the hot tile the robot last ended a check on, and Z acts as a flag (1 =
        /// already been there once, 0 = not on a hot platform).
        /// </summary>
        private Vector3 isOnHot = new Vector3(0, 0, 0);
        /// <summary>
        /// Tile of the crumbling platform under the robot, with (-1, -1) meaning none.
        /// </summary>
        private Vector2 isOnCrumbling = new Vector2(-1, -1);
        private bool verticalJump = false;
        public bool highlightfix = false;
        public int costume1 = 0;
        public int costume2 = 0;
        public int costume3 = 0;

        /// <summary>
        /// Command strings read by Update: "move_1", "turn", "jump", "change1" to "change3" and
        /// "wait". Because the queue is static, every Character instance reads the same commands.
        /// </summary>
        public static Queue<string> moves = new Queue<string>();
        /// <summary>
        /// Every move lasts exactly this many updates, even if its motion ends sooner, because the
        /// next command is read only once timer reaches MOVETIME.
        /// </summary>
        public static int MOVETIME = 42; // number of game updates to complete a move

        private static Texture2D moveacross1;

        /// <summary>
        /// The texture and frame timing are set by LoadContent. These are static, so their frame
        /// counters advance on every Draw call from any instance.
        /// </summary>
        private static Animation walkcycle = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation jumpcycle = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation blinkcycle = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation deadcycle = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation turncycle = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation alertcycle = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);

        private static Animation walkcycle_b = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation jumpcycle_b = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation blinkcycle_b = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation turncycle_b = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation alertcycle_b = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);

        private static Animation walkcycle_e = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation jumpcycle_e = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation blinkcycle_e = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation turncycle_e = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation alertcycle_e = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);

        private static Animation walkcycle_s = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation jumpcycle_s = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation blinkcycle_s = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation turncycle_s = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);
        private static Animation alertcycle_s = new Animation(new Vector2(0, 0), 0.0f, 1.0f, 0);

        private static SoundEffect collecting;
        public static SoundEffect winsound;
        public static SoundEffect losesound;
        private static Animation crumble_ani = new Animation(new Vector2(0, 0), 0.0f, 0.17f, 0);
        /// <summary>
        /// False while the platform-disintegration animation still has frames to show at
        /// crumbleX/crumbleY.
        /// </summary>
        private bool finishCrumble = true;
        private float crumbleX;
        private float crumbleY;
        /// <summary>
        /// False from the moment of death until the death animation has played through once.
        /// </summary>
        public bool finishDeath = true;

        /// <summary>
        /// Per-update gravity for jumps, and the base of the initial jump speed: -0.41687346 / 2 *
        /// 44 gives about -9.17 pixels per update.
        /// </summary>
        private float g = 0.41687346f;

        private int state;
        /*
         * state 0: at rest, waiting for player to give command
         * state 1: moving
         * state 3: turning
         * state 4: jump
         * state 5: changing to costume 1
         * state 6: changing to costume 2
         * state 7: changing to costume 3
         * state 8: waiting
         * state 9: falling
         */
        private Vector2 jumpVelocity;

        private string currentMove;

        /*
         * Constructor
         */
        public Character() { }
        /// <summary>
        /// Requires GameEngine.currentlevel and its grid to exist, because the constructor
        /// registers the robot in the block at tilePos.
        /// </summary>
        public Character(Vector2 tilePos, int direction)
        {
            this.position = tilePos * GameObject.BLOCKSIZE;
            this.pixPosOfLastBlock = tilePos * GameObject.BLOCKSIZE;
            // (-1, -1) means no tile has been recorded yet.
            this.tilePositionOfLastBlock = new Vector2(-1, -1);
            this.tilePos = tilePos;
            this.direction = direction;
            this.finishedCurrentMove = true;
            finishCrumble = true;

            this.state = 0; // starts at rest until player makes a move command
            // Setting timer to MOVETIME starts the robot in the branch of Update that reads
            // commands rather than in the middle of a move.
            this.timer = Character.MOVETIME;
            isFrozen = true;
            blocked = false;

            GameEngine.currentlevel.grid.blocks[(int)tilePos.X][(int)tilePos.Y].addCharacter();
        }
        /// <summary>
        /// Frame counts must match the sprite sheets, because Animation works out the frame width
        /// by dividing the texture width by the count. The death and crumble sheets use 6 frames,
        /// which is what the lastFrame == 5 checks in DieAni and Crumble rely on.
        /// </summary>
        public static void LoadContent(ContentManager content)
        {
            Character.moveacross1 = content.Load<Texture2D>(@"Images\moveacross1");
            Character.walkcycle.Load(content, @"Images\robot_walk_cycle", 8, .11f);
            Character.jumpcycle.Load(content, @"Images\robot_jump_filmstrip", 10, .125f);
            Character.blinkcycle.Load(content, @"Images\basicpose_blink_filmstrip", 2, 1f);
            Character.deadcycle.Load(content, @"Images\ROBOT_death_filmstrip", 6, .1428f);
            Character.turncycle.Load(content, @"Images\robot_turn_filmstrip", 5, .1428f);
            Character.alertcycle.Load(content, @"Images\basicpose_antenna_filmstrip", 2, .3f);

            //costume birds
            Character.walkcycle_b.Load(content, @"Images\robot_walk_costume_bird", 8, .11f);
            Character.jumpcycle_b.Load(content, @"Images\robot_jump_costume_bird", 10, .125f);
            Character.blinkcycle_b.Load(content, @"Images\robot_blink_costume_bird", 2, 1f);
            Character.turncycle_b.Load(content, @"Images\robot_turn_costume_bird", 5, .1428f);
            Character.alertcycle_b.Load(content, @"Images\robot_antenna_costume_bird", 2, .3f);

            //costume elephant
            Character.walkcycle_e.Load(content, @"Images\robot_walk_costume_elephant", 8, .11f);
            Character.jumpcycle_e.Load(content, @"Images\robot_jump_costume_elephant", 10, .125f);
            Character.blinkcycle_e.Load(content, @"Images\robot_blink_costume_elephant", 2, 1f);
            Character.turncycle_e.Load(content, @"Images\robot_turn_costume_elephant", 5, .1428f);
            Character.alertcycle_e.Load(content, @"Images\robot_antenna_costume_elephant", 2, .3f);

            //costume spider
            Character.walkcycle_s.Load(content, @"Images\robot_walk_costume_spider", 8, .11f);
            Character.jumpcycle_s.Load(content, @"Images\robot_jump_costume_spider", 10, .125f);
            Character.blinkcycle_s.Load(content, @"Images\robot_blink_costume_spider", 2, 1f);
            Character.turncycle_s.Load(content, @"Images\robot_turn_costume_spider", 5, .1428f);
            Character.alertcycle_s.Load(content, @"Images\robot_antenna_costume_spider", 2, .3f);

            Character.collecting = content.Load<SoundEffect>(@"Sounds\collect");
            Character.crumble_ani.Load(content, @"Images\platform_disintegrate_filmstrip", 6, .1f);
            Character.winsound = content.Load<SoundEffect>(@"Sounds\B33P_winning");
            Character.losesound = content.Load<SoundEffect>(@"Sounds\B33P_losing");
        }

        /*
         * Update methods
         */
        public void Update(GameTime gameTime)
        {
            //check finish
            exit = this.tilePos.X == GameEngine.currentlevel.exit.X && this.tilePos.Y == GameEngine.currentlevel.exit.Y;
            // got is only ever set here, never cleared, so one visit to the required tile counts
            // for the rest of the level.
            if (this.tilePos.X == GameEngine.currentlevel.required.X && this.tilePos.Y == GameEngine.currentlevel.required.Y) got = true;
            win = exit && got;
            // winsound_finish latches so the sound plays once on the update where win turns true,
            // and is cleared again when win turns false.
            if (win && !winsound_finish)
            {
                winsound.Play(GameEngine.volume * 5f, 0.0f, 0.0f);
                winsound_finish = true;
            }
            if (!win) winsound_finish = false;

            // Idle with nothing queued; Animate then holds the current frame instead of advancing
            // it.
            this.isFrozen = state == 0 && (Character.moves.Count == 0);
            // timer below MOVETIME means a move is still in progress; the motion may already be
            // done (finishedCurrentMove) while the timer counts out the rest of the move.
            if (this.timer < Character.MOVETIME)
            {
                // Records any crumbling platform under the starting tile at the very first update
                // of a move, so crumble removes that platform at the move's end even if the robot
                // has walked off it.
                if (this.timer == 0) checkCrumblingPlatform();

                if (!this.finishedCurrentMove) // if character is currently executing a move
                {
                    // Proximity check against every enemy, run on each update of an active move so
                    // that contact while passing between tiles can kill.
                    processCharacterEnemyCollision();

                    // Horizontal walking speed of 2 pixels per update in the facing direction
                    // (direction is 1 or -1).
                    Vector2 vel_delta1 = new Vector2 (direction * 2, 0);
                    switch (this.state)
                    {
                        case 0: // at rest
                            this.finishedCurrentMove = true;
                            break;
                        case 1: // move 1
                            move1(vel_delta1);
                            break;
                        case 3: // turn
                            // The turn, costume and wait states have no motion and only end on the
                            // last update of the move; a turn flips direction at that point.
                            if (timer == Character.MOVETIME - 1)
                            {
                                this.direction = -direction;
                                this.finishedCurrentMove = true;
                                this.state = 0;
                            }
                            break;
                        case 4: // jump
                            jump();
                            break;
                        case 5: //Change costume 1
                            // Setting the chosen costume to 5 on each update of this move makes it
                            // cover the next four commands: each command read lowers it by one (5
                            // to 4 on the first, up to 1 to 0 on the fifth), and kill ignores the
                            // matching enemy type only while the value is above 0.
                            costume1 = 5;
                            costume2 = 0;
                            costume3 = 0;
                            if (timer == Character.MOVETIME - 1)
                            {
                                this.finishedCurrentMove = true;
                                this.state = 0;
                            }
                            break;
                        case 6: //Change costume 2
                            costume1 = 0;
                            costume2 = 5;
                            costume3 = 0;
                            if (timer == Character.MOVETIME - 1)
                            {
                                this.finishedCurrentMove = true;
                                this.state = 0;
                            }
                            break;
                        case 7: //Change costume 3
                            costume1 = 0;
                            costume2 = 0;
                            costume3 = 5;
                            if (timer == Character.MOVETIME - 1)
                            {
                                this.finishedCurrentMove = true;
                                this.state = 0;
                            }
                            break;
                        case 8: //wait
                            if (timer == Character.MOVETIME - 1)
                            {
                                this.finishedCurrentMove = true;
                                this.state = 0;
                            }
                            break;
                        default:
                            break;
                    }
                }

                // Runs on the final update of every move, after the state step, so the hot check
                // sees the tile where the move ended and crumble removes the platform recorded at
                // timer 0.
                if (this.timer == Character.MOVETIME - 1)
                {
                    checkHotPlatform();
                    crumble();
                }

                this.timer++;
            }
            else
            {
                // Falling takes priority over queued commands, so commands wait until the robot
                // stands on something.
                if (!GameEngine.currentlevel.grid.isGrounded(tilePos))
                {
                    fall();

                    // On landing, apply the platform rules at once, because no move end will run
                    // them.
                    if (GameEngine.currentlevel.grid.isGrounded(base.tilePos))
                    {
                        checkHotPlatform();
                        checkCrumblingPlatform();
                    }
                }
                else if (moves.Count > 0) // read next move
                {
                    // One use is taken off each costume's remaining count per command read; see
                    // the costume cases above.
                    if (costume1 > 0) costume1--;
                    if (costume2 > 0) costume2--;
                    if (costume3 > 0) costume3--;
                    // If the string matches no case, state stays 0, the move ends at once, and the
                    // robot idles for a full MOVETIME.
                    currentMove = moves.Dequeue();
                    // Set each time a command is taken from the queue.
                    highlightfix = true;
                    switch (this.currentMove)
                    {
                        case "move_1":
                            // A blocked walk still enters state 1; move1 then plays the alert pose
                            // for the whole move instead of moving.
                            if (GameEngine.currentlevel.grid.blockedInFront(tilePos, direction))
                            {
                                this.blocked = true;
                                alertcycle.Reset();
                                alertcycle_b.Reset();
                                alertcycle_e.Reset();
                                alertcycle_s.Reset();
                            }
                            this.state = 1;
                            break;
                        case "turn":
                            this.state = 3;
                            turncycle.Reset();
                            turncycle_b.Reset();
                            turncycle_e.Reset();
                            turncycle_s.Reset();
                            break;
                        case "jump":

                            float hSpeed = 2.7096775f;
                            // The vertical speed comes from g (see the g field); the horizontal
                            // speed is left at zero for the vertical jump case below.
                            float vSpeed = -g / 2 * 44f; // initial

                            this.jumpVelocity = new Vector2(direction * hSpeed, vSpeed);

                            // Against a wall, or with the diagonal tile blocked, the robot jumps
                            // straight up one tile instead, unless something is directly overhead.
                            if ((GameEngine.currentlevel.grid.againstWall(tilePos, direction) || GameEngine.currentlevel.grid.blockedDiagonally(tilePos, direction)) && !GameEngine.currentlevel.grid.blockedAbove(tilePos))
                            {
                                this.verticalJump = true;
                                jumpVelocity = new Vector2(0, vSpeed);
                            }

                            // A ceiling overhead turns the jump into the alert pose; jump() then
                            // only waits out the move.
                            if (GameEngine.currentlevel.grid.blockedAbove(tilePos))
                            {
                                this.blocked = true;
                                alertcycle.Reset();
                                alertcycle_b.Reset();
                                alertcycle_e.Reset();
                                alertcycle_s.Reset();
                            }
                            else
                            {
                                jumpcycle.Reset();
                                jumpcycle_b.Reset();
                                jumpcycle_e.Reset();
                                jumpcycle_s.Reset();
                            }
                            this.state = 4;
                            break;
                        case "change1":
                            this.state = 5;
                            break;
                        case "change2":
                            this.state = 6;
                            break;
                        case "change3":
                            this.state = 7;
                            break;
                        case "wait":
                            this.state = 8;
                            break;
                        default:
                            break;
                    }
                    // Starting the timer at 0 sends later updates into the move branch until it
                    // reaches MOVETIME again.
                    this.timer = 0;
                    this.finishedCurrentMove = false;
                    // Marks the pixel position the move starts from; the reachedNext...Block
                    // checks and the vertical jump snap measure from it.
                    this.pixPosOfLastBlock = base.position;
                }
            }

            // Picking up uses the tile position, so it happens once tilePos has changed. Type 1
            // gives 300 points; any other type gives 160 and adds to Ocollected.
            if (GameEngine.currentlevel.grid.blocks[(int)tilePos.X][(int)tilePos.Y].containsCollectible())
            {
                collecting.Play(GameEngine.volume * 3.0f, 0.0f, 0.0f);
                if (GameEngine.currentlevel.grid.blocks[(int)tilePos.X][(int)tilePos.Y].getCollectibleType() == 1)
                { GameEngine.score += 300; }
                else { GameEngine.score += 160; GameEngine.Ocollected++; }
                GameEngine.currentlevel.removeCollectible(new Vector2((int)tilePos.X, (int)tilePos.Y)); 
            }
            // An enemy registered in the same tile kills the robot, subject to the costume checks
            // in kill.
            if (GameEngine.currentlevel.grid.blocks[(int)tilePos.X][(int)tilePos.Y].containsEnemy())
                kill(GameEngine.currentlevel.grid.blocks[(int)tilePos.X][(int)tilePos.Y].getEnemyType());

            if (!dead) finishdead_sound = false;
            // Same one-shot latch as the win sound: the lose sound plays once per death.
            if (dead && !finishdead_sound)
            {
                losesound.Play(GameEngine.volume * 5f, 0.0f, 0.0f);
                finishdead_sound = true;
            }
        }
        public void move1(Vector2 velocity)
        {
            if (this.blocked) // if character is blocked, play animation of jumping up at block
            {
                // The blocked pose lasts the full move; it then ends the move with no change of
                // position.
                if (this.timer == Character.MOVETIME -1)
                {
                    // blocked stays true only if the next queued command is another walk and the
                    // platform below does not have special value 3 (the value
                    // checkCrumblingPlatform treats as crumbling). This keeps the alert pose
                    // steady across repeated blocked walks.
                    if (moves.Count == 0 || !moves.Peek().Equals("move_1") || GameEngine.currentlevel.grid.blocks[(int)tilePos.X][(int)tilePos.Y + 1].getPlatformSpecial() == 3) this.blocked = false;
                    this.finishedCurrentMove = true;
                    this.state = 0;
                }
            }
            else
            {
                // Moves 2 pixels per update in the facing direction; the tile position changes
                // only once a full block has been covered.
                this.position += velocity;

                // When the walk reaches the next tile, the grid, tilePos and the reference pixel
                // position are all updated together; the state returns to idle while the timer
                // runs out the rest of the move.
                if (reachedNextHorizontalBlock())
                {
                    GameEngine.currentlevel.grid.moveCharacter(tilePos, tilePos + new Vector2(direction, 0));
                    this.tilePos += new Vector2(direction, 0); // update logical positions
                    this.pixPosOfLastBlock = base.position;

                    this.finishedCurrentMove = true; // character is finished with this move and is is at next tile
                    this.state = 0; // idle
                }
            }
        }
        public void jump()
        {
            if (blocked) // if character is blocked, play animation of jumping up at block
            {
                if (this.timer == Character.MOVETIME - 1)
                {
                    this.blocked = false;
                    this.finishedCurrentMove = true;
                    this.state = 0;
                }
            }
            else
            {
                // Motion starts after jumpDelay updates (timer 11 to 41 with MOVETIME 42). Each
                // step first adds g - 0.02 to the vertical speed and then moves by the velocity.
                if (this.timer >= Character.jumpDelay)
                {
                    jumpVelocity += new Vector2(0, g - 0.02f);
                    position += jumpVelocity;
                }

                // A vertical jump ignores where the arc ends up: on the last update of the move it
                // snaps exactly one block above its starting pixel position.
                if(this.verticalJump)
                {
                    if(this.timer == Character.MOVETIME - 1)
                    {
                        GameEngine.currentlevel.grid.moveCharacter(tilePos, tilePos + new Vector2(0, -1));
                        this.tilePos += new Vector2(0,-1);
                        this.position = pixPosOfLastBlock + new Vector2(0, -GameObject.BLOCKSIZE);
                        this.pixPosOfLastBlock = this.position;
                        this.finishedCurrentMove = true;
                        this.state = 0;
                        this.verticalJump = false;
                    }
                } 
                else if (this.reachedNextDiagonalBlock(direction))
                {
                    // A diagonal jump moves one tile forward and one tile up once
                    // reachedNextDiagonalBlock reports the target reached.
                    GameEngine.currentlevel.grid.moveCharacter(tilePos, tilePos + new Vector2(direction, -1));
                    this.tilePos += new Vector2(direction, -1);
                    this.pixPosOfLastBlock = base.position;
                    this.finishedCurrentMove = true;
                    this.state = 0;
                }
            }
        }
        /// <summary>
        /// Uses the same tests in the same order as the "jump" command. With a ceiling overhead it
        /// returns the current tile; against a wall or a diagonal block it returns the tile above;
        /// otherwise it returns the tile one forward and one up.
        /// </summary>
        public Vector2 nextJumpLocation ()
        {
           if (GameEngine.currentlevel.grid.blockedAbove(tilePos)) return tilePos;
           else if (GameEngine.currentlevel.grid.againstWall(tilePos, direction) || GameEngine.currentlevel.grid.blockedDiagonally(tilePos, direction)) return tilePos + new Vector2(0, -1);
           else return tilePos + new Vector2(direction, -1);
        }

        public void fall()
        {
            // Setting state 9 leaves the state machine's default branch doing nothing; the fall
            // ends with state 0.
            state = 9; // falling
            // deltaV = gt
            Vector2 vel_delta = new Vector2(0, GRAVITY);
            position += vel_delta;

            // Once the robot has dropped a whole block below its reference position, it moves down
            // one tile, and the current pixel position becomes the new reference for the next
            // block.
            if (position.Y >= pixPosOfLastBlock.Y + GameObject.BLOCKSIZE)
            {
                GameEngine.currentlevel.grid.moveCharacter(tilePos, tilePos + new Vector2(0, 1));
                tilePos += new Vector2(0, 1);
                pixPosOfLastBlock = position;
                state = 0; // idle
            }
        }
        /// <summary>
        /// Enemy type n is harmless while costume n is above 0; for example a type 2 enemy with
        /// costume2 = 3 does nothing. Any type other than 1, 2 or 3 never kills.
        /// </summary>
        public void kill(int etype)
        {
            switch(etype)
            {
                case 1:
                    if (costume1 < 1) { dead = true; finishDeath = false; } break;
                case 2:
                    if (costume2 < 1){ dead = true; finishDeath = false; } break;
                case 3:
                    if (costume3 < 1) { dead = true; finishDeath = false; } break;
            }
        }
        /// <summary>
        /// A platform below with special value 2 kills on the second check in a row at the same
        /// tile. For example, ending a wait on hot tile (4, 2) stores (4, 2, 1), and ending the
        /// next move still at (4, 2) sets dead. Any other platform below clears the record.
        /// </summary>
        public void checkHotPlatform()
        {
            if (GameEngine.currentlevel.grid.blocks[(int)tilePos.X][(int)tilePos.Y + 1].getPlatformSpecial() == 2)
            {
                if (isOnHot.Z > 0 && isOnHot.X == (int)tilePos.X && isOnHot.Y == (int)tilePos.Y)
                {
                    dead = true;
                    finishDeath = false;
                }
                else isOnHot = new Vector3(((int)tilePos.X), ((int)tilePos.Y), 1);
            }
            else isOnHot = new Vector3(0, 0, 0);
        }
        /// <summary>
        /// Looks only at the block directly below tilePos (Y + 1) and records it when its special
        /// value is 3.
        /// </summary>
        public void checkCrumblingPlatform ()
        {
            if (GameEngine.currentlevel.grid.blocks[(int)tilePos.X][(int)tilePos.Y + 1].getPlatformSpecial() == 3)
                isOnCrumbling = new Vector2((int)tilePos.X, ((int)tilePos.Y + 1));
            else isOnCrumbling = new Vector2(-1, -1);
        }
        /// <summary>
        /// Removes the recorded platform from the grid and starts its disintegration animation at
        /// that block's pixel position.
        /// </summary>
        public void crumble()
        {
            if (isOnCrumbling.X != -1 || isOnCrumbling.Y != -1)
            {
                crumbleX = isOnCrumbling.X * BLOCKSIZE;
                // Draws the animation 20 pixels above the block's top edge.
                crumbleY = isOnCrumbling.Y * BLOCKSIZE - 20;
                finishCrumble = false;
                GameEngine.currentlevel.grid.blocks[(int)isOnCrumbling.X][(int)isOnCrumbling.Y].removePlatform();
            }
        }

        /// <summary>
        /// Checks every block in the grid. An enemy whose position lies less than 25 pixels away on
        /// both axes (bounds not included) calls kill with that enemy's type, even when it is in
        /// another tile.
        /// </summary>
        public void processCharacterEnemyCollision()
        {
            foreach (List<Block> b in GameEngine.currentlevel.grid.blocks)
                foreach (Block c in b)
                    if (c.containsEnemy())
                    {
                        Enemy e = c.getEnemy();

                        int l = 25;
                        if(position.X > e.getPosition().X - l && position.X < e.getPosition().X + l)
                            if (position.Y > e.getPosition().Y - l && position.Y < e.getPosition().Y + l) kill(e.type);
                    }
        }

        /*
         * Draw method
         */
        public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // The crumbling platform is drawn first so the robot appears over it.
            if (!finishCrumble) Crumble(spriteBatch, gameTime, new Vector2(crumbleX, crumbleY));

            Vector2 offset1 = new Vector2(0, 0);
            Animation blink_ani, alert_ani, walk_ani, turn_ani, jump_ani;
            Color tintcolor = Color.White;
            // Costume priority is costume1 (elephant sheets), then costume2 (spider), then
            // costume3 (bird), then the plain robot; every branch uses the same (0, 6) draw
            // offset.
            if (costume1 > 0)
            {
                blink_ani = Character.blinkcycle_e;
                alert_ani = Character.alertcycle_e;
                walk_ani = Character.walkcycle_e;
                turn_ani = Character.turncycle_e;
                jump_ani = Character.jumpcycle_e;
                offset1 = new Vector2(0, 6);
            }
            else if (costume2 > 0)
            {
                blink_ani = Character.blinkcycle_s;
                alert_ani = Character.alertcycle_s;
                walk_ani = Character.walkcycle_s;
                turn_ani = Character.turncycle_s;
                jump_ani = Character.jumpcycle_s;
                offset1 = new Vector2(0, 6);
            }
            else if (costume3 > 0)
            {
                blink_ani = Character.blinkcycle_b;
                alert_ani = Character.alertcycle_b;
                walk_ani = Character.walkcycle_b;
                turn_ani = Character.turncycle_b;
                jump_ani = Character.jumpcycle_b;
                offset1 = new Vector2(0, 6);
            }
            else
            {
                blink_ani = Character.blinkcycle;
                alert_ani = Character.alertcycle;
                walk_ani = Character.walkcycle;
                turn_ani = Character.turncycle;
                jump_ani = Character.jumpcycle;
                offset1 = new Vector2(0, 6);
            }

            // While the death animation runs, nothing else is drawn.
            if (dead && !finishDeath)
            {
                DieAni(spriteBatch, gameTime, position);
                return;
            }
            // After the death animation, nothing is drawn at all. Otherwise the pose is picked in
            // this order: win blink, blocked alert, walk, turn, jump, and blink for everything
            // else. The walk case also covers an idle update whose next queued walk can actually
            // go ahead, so consecutive walks do not flash the blink pose between tiles.
            if (dead) { 
                return;
            }
                else if (this.win)
                    Animate(spriteBatch, gameTime, blink_ani, tintcolor, offset1);
                else if (this.blocked)
                    Animate(spriteBatch, gameTime, alert_ani, tintcolor, new Vector2(0, 6));
                else if (this.state == 1 || (this.state == 0 && moves.Count > 0 && moves.Peek().Equals("move_1") && GameEngine.currentlevel.grid.isGrounded(tilePos) && !GameEngine.currentlevel.grid.blockedInFront(tilePos, direction)))
                    Animate(spriteBatch, gameTime, walk_ani, tintcolor, offset1);
                else if (this.state == 3)
                    Animate(spriteBatch, gameTime, turn_ani, tintcolor, new Vector2(0, 6));
                else if (this.state == 4)
                    Animate(spriteBatch, gameTime, jump_ani, tintcolor, offset1);
                else
                    Animate(spriteBatch, gameTime, blink_ani, tintcolor, offset1);
            
        }
        /// <summary>
        /// Draws the current frame first and then advances the animation, so each draw shows the
        /// frame from before this update.
        /// </summary>
        public void Animate(SpriteBatch spriteBatch, GameTime gameTime, Animation ani, Color c, Vector2 offset)
        {

            bool faceRight = (direction == 1);
            Vector2 pos = position + offset;
            ani.DrawFrame(spriteBatch, pos, faceRight, c);
            // Elapsed time in seconds built from whole seconds plus milliseconds, e.g. 0 s and 16
            // ms gives 0.016.
            float t = gameTime.ElapsedGameTime.Seconds + gameTime.ElapsedGameTime.Milliseconds / 1000.0f;
            // Passing 0 holds the current frame while the robot is idle with an empty queue.
            if (isFrozen) ani.UpdateFrame(0);
            else ani.UpdateFrame(t);
        }
        /// <summary>
        /// Plays the 6-frame disintegration animation at pos and sets finishCrumble once it has
        /// played through.
        /// </summary>
        public void Crumble(SpriteBatch spriteBatch, GameTime gameTime, Vector2 pos)
        {
            bool faceRight = true;
            crumble_ani.DrawFrame(spriteBatch, pos, faceRight, Color.LightBlue);
            float t = gameTime.ElapsedGameTime.Seconds + gameTime.ElapsedGameTime.Milliseconds / 1000.0f;
            crumble_ani.UpdateFrame(t);
            // lastFrame becomes 5 only when the frame wraps from 5 back to 0, so this stops after
            // exactly one full play of the 6 frames and rewinds it for the next platform.
            if (crumble_ani.getLastFrame() == 5)
            {
                finishCrumble = true;
                crumble_ani.Reset();
            }
        }
        /// <summary>
        /// Same one-pass play and rewind as Crumble, using the 6-frame death sheet and the robot's
        /// facing. It sets finishDeath, after which Draw shows nothing.
        /// </summary>
        public void DieAni(SpriteBatch spriteBatch, GameTime gameTime, Vector2 pos)
        {
            bool faceRight = (direction == 1);
            deadcycle.DrawFrame(spriteBatch, pos, faceRight, Color.White);
            float t = gameTime.ElapsedGameTime.Seconds + gameTime.ElapsedGameTime.Milliseconds / 1000.0f;
            deadcycle.UpdateFrame(t);
            if (deadcycle.getLastFrame() == 5)
            {
                finishDeath = true;
                deadcycle.Reset();
            }
        }
    }
}
