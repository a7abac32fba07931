using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace GameplayPrototype
{
    /* a block is one coordinate on the grid and contains a single data about a single position on the grid.
     * In general, you could have a 2 dimensional array of blocks that would serve as your level "grid" ...
     * with each block containing a platform and/or a single enemy and/or collectible.
     */
    public class Block
    {
        public Vector2 position;
        /// <summary>
        /// Lists hold at most one item each, because every add method clears before adding.
        /// </summary>
        public List<Platform> platform;
        public List<Enemy> enemy;
        public List<Collectible> collectible;
        public bool containsCharacter;

        public Block()
        {
            enemy = new List<Enemy>();
            platform = new List<Platform>();
            collectible = new List<Collectible>();
            containsCharacter = false;
        }

        public Block(Vector2 pos)
        {
            position = pos;
            enemy = new List<Enemy>();
            platform = new List<Platform>();
            collectible = new List<Collectible>();
            containsCharacter = false;
        }

        public Platform getPlatform()
        {
            // Throws when the block has no platform; check containsPlatform first. getCollectible
            // below is the same.
            return platform[0];
        }

        public Enemy getEnemy()
        {
            if (enemy.Count != 0)
            {
                return enemy[0];
            }
            else
            {
                // Unlike the other getters this returns null on an empty block.
                return null;
            }
        }

        public Collectible getCollectible()
        {
            return collectible[0];
        }

        // Add a platform to the block
        public void addPlatform(Platform p)
        {
            platform.Clear();
            platform.Add(p);
        }

        // Add an enemy to the block
        public void addEnemy(Enemy e)
        {
            enemy.Clear();
            enemy.Add(e);
        }

        // Add a collectible to the block
        public void addCollectible(Collectible c)
        {
            collectible.Clear();
            collectible.Add(c);
        }

        public void addCharacter()
        {
            containsCharacter = true;
        }

        // Remove an enemy from the block
        public void removeEnemy()
        {
            enemy.Clear();
        }

        // Remove a platform from the block
        public void removePlatform()
        {
            platform.Clear();
        }

        // Remove a collectible from the block
        public void removeCollectible()
        {
            collectible.Clear();
        }

        public void removeCharacter()
        {
            containsCharacter = false;
        }

        // Returns whether or not the block contains a platform
        public bool containsPlatform()
        {
            if (platform.Count == 0) {
                return false;
            }
            else
            {
                return true;
            }
        }

        // Returns whether or not the block contains an enemy
        public bool containsEnemy()
        {
            if (enemy.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        // Return whether or not the block contains a collectible
        public bool containsCollectible()
        {
            if (collectible.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool containsChar()
        {
            return containsCharacter;
        }

        // Returns the type of the enemy. Useful for when sorting information in the block.
        public int getEnemyType()
        {
            if (enemy.Count > 0)
            {
                return enemy[0].type;
            }
            else
            {
                // 0 means empty, so type codes in use must be nonzero; the other type getters
                // follow the same rule.
                return 0;
            }
        }

        // Returns the special type of the platform ...aka, hot, crumbling, normal...
        public int getPlatformSpecial()
        {
            if (platform.Count > 0)
            {
                return platform[0].special;
            }
            else
            {
                return 0;
            }
        }

        // Returns the type of the platform in terms of shape: long floor, tall thing, single square, etc...
        public int getPlatformType()
        {
            if (platform.Count > 0)
            {
                return platform[0].type;
            }
            else
            {
                return 0;
            }
        }

        // returns the type of the collectible. Useful for sorting.
        public int getCollectibleType()
        {
            if (collectible.Count > 0)
            {
                return collectible[0].type;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Leaves containsCharacter as it is.
        /// </summary>
        public void clear()
        {
            removeCollectible();
            removeEnemy();
            removePlatform();
        }

        public void DrawPlatform(SpriteBatch spriteBatch, GameTime gameTime, int dimension, int originX, int originY)
        {
            if (containsPlatform())
            {
                for (int i = 0; i < platform.Count; i++)
                {
                    platform[i].Draw(spriteBatch, gameTime, dimension, originX, originY);
                }
            }
        }

        public void DrawPath(SpriteBatch spriteBatch, GameTime gameTime)
        {
            if (containsEnemy())
            {
                for (int i = 0; i < enemy.Count; i++)
                {
                    enemy[i].DrawPath(spriteBatch, gameTime);
                }
            }
        }

        //Draws anything that is in the block
        public void Draw(SpriteBatch spriteBatch, GameTime gameTime, int dimension, int originX, int originY)
        {
            // Platforms are drawn separately by DrawPlatform, so a caller can draw all platforms
            // before any block contents.
            if (containsEnemy())
            {
                for (int i = 0; i < enemy.Count; i++)
                {
                    enemy[i].Draw(spriteBatch, gameTime);
                }
            }
            if (containsCollectible())
            {
                for (int i = 0; i < collectible.Count; i++)
                {
                    collectible[i].Draw(spriteBatch, gameTime, dimension, originX, originY);
                }
            }
        }
    }
}
