/*
 * Holds the level's cells as columns of blocks indexed blocks[x][y] and answers movement questions
 * about them: whether a tile has ground below, a ceiling above, or a wall or diagonal obstacle to
 * one side. The collision tests ignore thin platforms (type 1) from below and from the side, but a
 * thin platform still counts as ground. Leaving the grid counts as blocked, and leaving through
 * the bottom counts as ground. Only rows below blockNumY are in bounds for these tests, so they
 * never read the row at blockNumY, where Level puts the floor. updateNumbers recounts typed
 * platforms, enemies and collectibles over every row, and Level's add and remove methods call it
 * after each edit.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace GameplayPrototype
{
    public class Grid
    {
        public const int blockNumX = GameEngine.blockNumX;
        /// <summary>
        /// Level builds each column with rows 0 through blockNumY inclusive, so a column holds
        /// blockNumY + 1 blocks.
        /// </summary>
        public const int blockNumY = GameEngine.blockNumY;

        /// <summary>
        /// The outer list is the X column and the inner list the Y row, so blocks[3][5] is x 3, y
        /// 5. It stays empty until Level fills it.
        /// </summary>
        public List<List<Block>> blocks = new List<List<Block>>();
        /// <summary>
        /// These totals are set only by updateNumbers, so they go stale when blocks are changed
        /// without calling it, as moveEnemy does.
        /// </summary>
        public int numBirds = 0;
        public int numHotPlatforms = 0;
        public int numCrumblingPlatforms = 0;
        public int numElephants = 0;
        public int numGoldCollectibles = 0;
        public int numGreenCollectibles = 0;
        public int numSpiders = 0;

        public Grid()
        {
        }

        /// <summary>
        /// Clears the source block and then replaces whatever enemy the target block holds. If
        /// either cell is out of bounds, nothing changes. When from equals to, the enemy is cleared
        /// and then put back.
        /// </summary>
        public void moveEnemy(Vector2 from, Vector2 to, Enemy enemy) {
            if (outOfBounds(from) || outOfBounds(to))
            {
                return;
            }

            blocks[(int)from.X][(int)from.Y].removeEnemy();
            blocks[(int)to.X][(int)to.Y].addEnemy(enemy);
        }

        public void moveCharacter(Vector2 from, Vector2 to)
        {
            // The bounds checks include the floor row at blockNumY, so a move into or out of that
            // row is ignored.
            if (outOfBounds(from) || outOfBounds(to))
            {
                return;
            }

            blocks[(int)from.X][(int)from.Y].removeCharacter();
            blocks[(int)to.X][(int)to.Y].addCharacter();
        }

        /* returns whether the character is touching the platform under him */
        public bool isGrounded(Vector2 tilePos)
        {
            // below the grid counts as ground
            if (xIsOutOfBounds(tilePos) || yIsOutOfBounds(new Vector2(tilePos.X, tilePos.Y + 1)))
            {
                // A tile in row blockNumY - 1 gets here because row blockNumY counts as out of
                // bounds. A column off either side edge counts as ground too.
                return true;
            }
            return blocks[(int)tilePos.X][(int)tilePos.Y + 1].containsPlatform();
        }

        /* returns whether the character is touching the platform above*/
        public bool blockedAbove(Vector2 tilePos)
        {
            // The row check on Y - 1 runs first, so a tile in row 0 returns true before
            // thickPlatformAbove would index row -1.
            return yIsOutOfBounds(tilePos + new Vector2(0, -1)) || thickPlatformAbove(tilePos);
        }

        private bool thickPlatformAbove(Vector2 tilePos)
        {
            if (outOfBounds(tilePos))
            {
                return true;
            }
            // Type 1 platforms are thin and don't block from below. For example, a thin platform
            // at (2,4) leaves (2,5) unblocked, while a thick one there blocks it.
            return blocks[(int)tilePos.X][(int)tilePos.Y - 1].containsPlatform() && blocks[(int)tilePos.X][(int)tilePos.Y - 1].getPlatformType() != 1;
        }

        /// <summary>
        /// Not called anywhere; same test as thickPlatformAbove but with no bounds check at all.
        /// </summary>
        private bool characterAbove(Vector2 tilePos)
        {
            return blocks[(int)tilePos.X][(int)tilePos.Y - 1].containsPlatform() && blocks[(int)tilePos.X][(int)tilePos.Y - 1].getPlatformType() != 1;
        }

        /* returns whether there's a thick platform diagonally above, in front of the character */
        public bool blockedDiagonally(Vector2 tilePos, int direction)
        {
            // Checks the cell one row up and one column along direction, e.g. (3,5) with direction
            // 1 looks at (4,4). Past either side edge counts as blocked, as in blockedInFront.
            Vector2 cornerPos = tilePos + new Vector2(0, -1);
            return xIsOutOfBounds(cornerPos + new Vector2(direction, 0)) || thickPlatformInFront(cornerPos, direction);
        }

        private bool xIsOutOfBounds(Vector2 tilePos)
        {
            // Only the upper test truncates X. A negative X such as -0.5 would truncate to 0, so
            // the float comparison is what catches it.
            return (int)tilePos.X >= GameEngine.blockNumX || tilePos.X < 0;
        }

        public bool blockedInFront(Vector2 tilePos, int direction)
        {
            // Side edges count as a wall. Because || short-circuits, the neighbour is only indexed
            // after it is known to be on the grid.
            return xIsOutOfBounds(tilePos + new Vector2(direction, 0))
                || thickPlatformInFront(tilePos, direction);
        }



        private bool thickPlatformInFront(Vector2 tilePos, int direction)
        {
            // Only tilePos is bounds-checked; the neighbour at X + direction must also exist,
            // which blockedInFront and blockedDiagonally ensure by testing it first.
            if (outOfBounds(tilePos))
            {
                return true;
            }
            return blocks[(int)tilePos.X + direction][(int)tilePos.Y].containsPlatform() && blocks[(int)tilePos.X + direction][(int)tilePos.Y].getPlatformType() != 1;
        }

        public bool againstWall(Vector2 tilePos, int direction)
        {
            // This is true only when the cell ahead and the cell ahead one row up are both
            // blocked; for (3,5) with direction -1 those are (2,5) and (2,4). Since && binds
            // tighter than ||, this reads as (edge and edge) or (thick and thick). Off the side,
            // the first pair is true and the indexing pair is skipped. In row 0 the upper call
            // returns true, so only the cell ahead decides.
            return
                (xIsOutOfBounds(tilePos + new Vector2(direction, 0)) && xIsOutOfBounds(tilePos + new Vector2(direction, -1)))
                || thickPlatformInFront(tilePos, direction) && thickPlatformInFront(tilePos + new Vector2(0,-1), direction);
        }

        private bool yIsOutOfBounds(Vector2 tilePos)
        {
            // Row blockNumY holds the floor but counts as out of bounds here.
            return (int)tilePos.Y >= blockNumY || tilePos.Y < 0;
        }

        private bool outOfBounds(Vector2 tilePos)
        {
            return xIsOutOfBounds(tilePos) || yIsOutOfBounds(tilePos);
        }

        public void updateNumbers()
        {
            // All totals reset before the scan, so repeated calls never double count.
            numBirds = 0;
            numHotPlatforms = 0;
            numCrumblingPlatforms = 0;
            numElephants = 0;
            numGoldCollectibles = 0;
            numGreenCollectibles = 0;
            numSpiders = 0;
            for (int i = 0; i < GameEngine.blockNumX; i++) {
                // The inclusive bound also scans the floor row, which relies on every column
                // having blockNumY + 1 blocks, as the Level constructor builds them.
                for (int j = 0; j <= blockNumY; j++)
                {
                    if (blocks[i][j].containsPlatform())
                    {
                        // Special 3 counts as crumbling and 2 as hot. Other specials, such as the
                        // floor's 1, aren't counted. Platform.Animate divides animation time by
                        // these two totals.
                        if (blocks[i][j].getPlatformSpecial() == 3)
                        {
                            numCrumblingPlatforms++;
                        }
                        else if (blocks[i][j].getPlatformSpecial() == 2)
                        {
                            numHotPlatforms++;
                        }
                    }
                    if (blocks[i][j].containsEnemy())
                    {
                        // Only enemy types 1, 2 and 3 are counted, and only collectible types 1
                        // and 2 below. Any other type is skipped.
                        if (blocks[i][j].getEnemyType() == 1)
                        {
                            numElephants++;
                        }
                        else if (blocks[i][j].getEnemyType() == 2)
                        {
                            numSpiders++;
                        }
                        else if (blocks[i][j].getEnemyType() == 3)
                        {
                            numBirds++;
                        }
                    }
                    if (blocks[i][j].containsCollectible())
                    {
                        if (blocks[i][j].getCollectibleType() == 1)
                        {
                            numGoldCollectibles++;
                        }
                        else if (blocks[i][j].getCollectibleType() == 2)
                        {
                            numGreenCollectibles++;
                        }
                    }
                }
            }
        }
    }
}
