using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace GameplayPrototype
{
    /// <summary>
    /// Plays a sprite sheet whose frames have equal width and sit side by side in one row. Load
    /// must run before drawing or updating, since framecount 0 would divide by zero.
    /// </summary>
    public class Animation
    {
        int framecount;
        Texture2D myTexture; // a sprite sheet

        float TimePerFrame;
        int Frame;
        int lastFrame;
        float TotalElapsed;
        bool Paused;

        #region Public Members
        // Rotation - angle in radians to rotate the sprite about its center
        public float Rotation;

        // Scale - scaling factor for the sprite
        public float Scale;

        // Depth - layer on z-axis to draw the sprite
        public float Depth;

        // The origin of the image (for rotation around the object)
        public Vector2 Origin;
        #endregion

        public Animation(Vector2 Origin, float Rotation, float Scale, float Depth)
        {
            this.Origin = Origin;
            this.Rotation = Rotation;
            this.Scale = Scale;
            this.Depth = Depth;
        }
        public int getframe()
        {
            return this.Frame;
        }
        public int getLastFrame()
        {
            return this.lastFrame;
        }

        /*
         * Input(s):	content	            the ContentManager to load from
         *				asset	            the location of the sprite sheet
         *				FrameCount	        the number of frames in the animation
         *				TimePerFrame        the amount of time (in seconds)
         */ 
        public void Load(ContentManager content, string asset,int FrameCount, float TimePerFrame)
        {
            this.framecount = FrameCount;
            this.myTexture = content.Load<Texture2D>(asset);
            this.TimePerFrame = TimePerFrame;
            this.Frame = 0;
            this.lastFrame = 0;
            this.TotalElapsed = 0;
            this.Paused = false;
        }

        /*
         * Update method for an Animation.  Invoke this in the Update 
         * loop of the object that is animated.
         * 
         * Input(s):	elapsed	the amount of time elapsed (e.g. gameTime)
         */ 
        public void UpdateFrame(float elapsed)
        {
            if (Paused)
                return;

            this.TotalElapsed += elapsed;
            // Strictly greater, so elapsed time equal to TimePerFrame does not advance yet. At
            // most one frame advances per call, and the extra time carries over to later calls.
            if (TotalElapsed > TimePerFrame)
            {
                // Keeps the frame before the latest advance. lastFrame == framecount - 1 therefore
                // signals a completed cycle.
                lastFrame = Frame;
                Frame++;
                Frame = Frame % framecount; // keep it cycling between last and first frame
                TotalElapsed -= TimePerFrame; 
            }
        }

        /*
         * Draws the current frame.
         * 
         * Input(s):	Batch		the SpriteBatch to draw with
         *				screenpos   the screen position of the sprite
         */ 
        public void DrawFrame(SpriteBatch Batch, Vector2 screenpos, bool faceRight, Color c)
        {
           DrawFrame(Batch, Frame, screenpos, faceRight, c);
        }

        /*
         * Draws a specified frame (doesn't advance automatically).
         * 
         * Input(s):	Batch		the SpriteBatch to draw with
         *				Frame		the frame to draw
         *				screenpos	the screen position of the sprite
         */ 
        public void DrawFrame(SpriteBatch Batch, int Frame, Vector2 screenpos, bool faceRight, Color c)
        {
            SpriteEffects spriteEffect = SpriteEffects.None;
            if (!faceRight) 
                spriteEffect = SpriteEffects.FlipHorizontally;

            // Integer division. An 800 px sheet with 8 frames gives 100 px frames; any remainder
            // pixels on the right are never drawn.
            int FrameWidth = myTexture.Width / framecount; 
            Rectangle sourcerect = new Rectangle(FrameWidth * Frame, 
                0, FrameWidth, myTexture.Height);

            // draw the specified frame
            Batch.Draw(myTexture, screenpos, sourcerect, c,
                Rotation, Origin, Scale, spriteEffect, Depth);
        }
        #region Public Methods
        /*
         * Checks if the animation is paused.
         * 
         * Returns:	true if the animation is paused; false otherwise
         */ 
        public bool IsPaused
        {
            get
            {
                return Paused;
            }
        }
        /// <summary>
        /// Does not change Paused, so a paused animation stays paused at frame 0.
        /// </summary>
        public void Reset()
        {
            Frame = 0;
            lastFrame = 0;
            TotalElapsed = 0;
        }
        public void Stop()
        {
            Pause();
            Reset();
        }
        public void Play()
        {
            Paused = false;
        }
        public void Pause()
        {
            Paused = true;
        }
        #endregion
    }
}
