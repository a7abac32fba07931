namespace GameplayPrototype
{
    using System;
    using System.Linq;

    using Microsoft.Xna.Framework;

    /// <summary>
    /// Game object for characters
    /// </summary>
    public class GameObject
    {
        public const float SPEED = 2; //value of double the speed the character moves across the screen before stopping
        public const int BLOCKSIZE = 84; //size of one block of the grid in pixels

        public Vector2 position; //position in pixels
        public Vector2 tilePos; //position of character in tile positions of map
        public Vector2 pixPosOfLastBlock; //pixel position of last block the character existed on
        public Vector2 tilePositionOfLastBlock; //tile position of last block the character existed on
        public int direction; //1 if facing right, -1 if facing left
        public bool finishedCurrentMove; //check to see if character properly moved across the screen and ended up on a tile
        public int timer; //various uses

        /// <summary>
        /// Fields start at zero or false, so pixPosOfLastBlock must be set before any reached check
        /// means anything.
        /// </summary>
        public GameObject()
        {
        }

        /// <summary>
        /// Query if the character has reached the next horizontal block
        /// </summary>
        /// <returns>true: object has reached block, false: otherwise</returns>
        public bool reachedNextHorizontalBlock()
        {
            // Arrival means moving 84 pixels, one block, either way from the last block's X.
            // Position is not snapped here, so any overshoot stays.
            return (this.position.X >= this.pixPosOfLastBlock.X + BLOCKSIZE || this.position.X <= this.pixPosOfLastBlock.X - BLOCKSIZE);
        }

        /// <summary>
        /// Query if the character has reached the next diagonal block
        /// </summary>
        /// <param name="direction">direction: -1 if left, 1 if right
        /// </param>
        /// <returns>true: object has reached block, false: otherwise</returns>
        public bool reachedNextDiagonalBlock(int direction)
        {
            //X has gone either one block to the left or right and Y is one block above from when object began moving
            if ((position.X >= pixPosOfLastBlock.X + BLOCKSIZE - 0.01f || position.X <= pixPosOfLastBlock.X - BLOCKSIZE + 0.01f) && position.Y <= pixPosOfLastBlock.Y - BLOCKSIZE)
            {
                // Only upward diagonals count, since Y must be at least 84 above. The 0.01 pixel
                // allowance on X lets float error still count as arrival. Snapping to the exact
                // block then stops that error building up across moves. Side comes from the
                // parameter, not the direction field.
                position = new Vector2(pixPosOfLastBlock.X + direction * BLOCKSIZE, pixPosOfLastBlock.Y - BLOCKSIZE); //one block diagonal
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Query if the character has reached the next vertical block
        /// </summary>
        /// <param name="isCharacter">Character is a character if on the game board (activeView), else it could be a view above or below its current state</param>
        /// <returns>true: object has reached block, false: otherwise</returns>
        public bool reachedNextVerticalBlock(Boolean isCharacter)
        {
            // Crossing 84 pixels up or down counts as arrival.
            if (this.position.Y <= this.pixPosOfLastBlock.Y - BLOCKSIZE || position.Y >= this.pixPosOfLastBlock.Y + BLOCKSIZE)
            {
                // The snap lands one block above or below the last block, the way the threshold
                // was crossed. Without isCharacter, position stays as it is.
                if (isCharacter) position=new Vector2(this.pixPosOfLastBlock.X, this.pixPosOfLastBlock.Y + (position.Y < this.pixPosOfLastBlock.Y ? -BLOCKSIZE : BLOCKSIZE));
                return true;
            }
            else return false;
        }
    }
}
