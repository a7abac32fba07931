/*
 * Builds and edits one level. The named constructor fills a Grid with an empty block for every x
 * and every row 0 through blockNumY. The load methods then place a floor, platforms, collectibles,
 * enemies and a Character. Each add and remove method reaches its block by tile position and then
 * calls grid.updateNumbers, so the grid's totals match the blocks after the edit. Draw passes the
 * level to LevelView and draws the character last.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace GameplayPrototype
{
    public class Level
    {
        public Grid grid;
        public string name;
        public int levelNum;
        public int[] boardNums;
        public int[] boardReqs;
        public Vector2 start;
        public Vector2 required;
        public Character character;
        /// <summary>
        /// Starts at x -2, outside the grid's columns, until setExit is called. LoadEmptyLevel
        /// doesn't set it.
        /// </summary>
        public Vector2 exit = new Vector2(-2, 0);
        public bool swiping = false;
        private LevelView levelView;

        Random random = new Random();

        /// <summary>
        /// Leaves grid, levelView and character null, so the load methods need a grid and Draw
        /// needs a view and character assigned first.
        /// </summary>
        public Level()
        {
            
        }

        public Level(string name, int levelNum)
        {
            // build an empty grid for the level
            grid = new Grid();

            // Columns are built first, so blocks[x][y] indexes by x then y. The inner bound is
            // inclusive, giving blockNumY + 1 rows, and the load methods put the floor in the last
            // one.
            for (int i = 0; i < GameEngine.blockNumX; i++)
            {
                List<Block> col = new List<Block>();
                for (int j = 0; j <= Grid.blockNumY; j++)
                {
                    col.Add(new Block(new Vector2(i, j)));
                }
                grid.blocks.Add(col);
            }

            this.levelNum = levelNum;
            this.name = name;
            this.levelView = new LevelView();
        }

        /// <summary>
        /// Prepares an already filled grid for play: a fresh view, a floor row and enemy content.
        /// Repeating it leaves one floor platform per cell, because Block.addPlatform replaces what
        /// the block holds.
        /// </summary>
        public void SetupLevel()
        {
            // have to reinitialize levelview so it holds the new tilepos sets
            this.levelView = new LevelView();

            // Draws a floor along the very bottom of the grid
            for (int j = 0; j < GameEngine.blockNumX; j++)
            {
                // Writes straight to the block rather than through Level.addPlatform, so totals
                // aren't recounted; the floor's special 1 isn't counted anyway. Type 4 draws as
                // the horizontal thick middle piece.
                grid.blocks[j][Grid.blockNumY].addPlatform(new Platform(new Vector2(j, Grid.blockNumY), 1, 4));
            }

            for (int i = 0; i < GameEngine.blockNumX; i++)
            {
                for (int j = 0; j <= Grid.blockNumY; j++)
                {
                    if (grid.blocks[i][j].containsEnemy())
                    {
                        // Only the first enemy in each block is loaded. That covers every enemy
                        // added through Block.addEnemy, which keeps at most one.
                        grid.blocks[i][j].enemy[0].loadContent();
                    }
                }
            }
        }

        // temporary method for loading in a level --setting up all of its pieces
        public void loadLevel()
        {
            GameEngine.currentlevel.name = "level1";

            setStart(0, 0);
            setExit(3, 3);
            // The character copies start, so setStart must run before this line.
            character = new Character(start, 1);

            // Draw the floor
            for (int j = 0; j < GameEngine.blockNumX; j++)
            {
                grid.blocks[j][Grid.blockNumY].addPlatform(new Platform(new Vector2(j, Grid.blockNumY), 1, 4));
            }

            // Draw the rest of the platforms.
            addPlatform(new Platform(new Vector2(0, 2), 1, 1));
            // The arguments are position, special and type: (1,2) is a thin crumbling platform and
            // (2,2) a thin hot one. Each call replaces what that block holds and recounts the
            // whole grid. No cell is repeated, so this list ends with 5 hot and 5 crumbling
            // platforms.
            addPlatform(new Platform(new Vector2(1, 2), 3, 1));
            addPlatform(new Platform(new Vector2(2, 2), 2, 1));
            addPlatform(new Platform(new Vector2(5, 2), 1, 1));
            addPlatform(new Platform(new Vector2(8, 2), 1, 1));
            addPlatform(new Platform(new Vector2(9, 2), 1, 1));
            addPlatform(new Platform(new Vector2(6, 3), 1, 1));
            addPlatform(new Platform(new Vector2(7, 3), 1, 1));
            addPlatform(new Platform(new Vector2(1, 4), 2, 1));
            addPlatform(new Platform(new Vector2(2, 5), 3, 1));
            addPlatform(new Platform(new Vector2(3, 4), 1, 1));
            addPlatform(new Platform(new Vector2(4, 4), 1, 1));
            addPlatform(new Platform(new Vector2(5, 4), 1, 1));
            addPlatform(new Platform(new Vector2(6, 4), 1, 1));
            addPlatform(new Platform(new Vector2(8, 4), 2, 1));
            addPlatform(new Platform(new Vector2(9, 5), 1, 1));
            addPlatform(new Platform(new Vector2(7, 6), 2, 1));
            addPlatform(new Platform(new Vector2(8, 6), 2, 1));
            addPlatform(new Platform(new Vector2(6, 7), 3, 1));
            addPlatform(new Platform(new Vector2(5, 7), 1, 1));
            addPlatform(new Platform(new Vector2(4, 7), 3, 1));
            // Row 7 forms one thick ledge: type 3 at (0,7) draws the left piece, type 4 at (1,7)
            // the middle and type 5 at (2,7) the right.
            addPlatform(new Platform(new Vector2(2, 7), 1, 5));
            addPlatform(new Platform(new Vector2(3, 6), 3, 1));
            addPlatform(new Platform(new Vector2(0, 7), 1, 3));
            addPlatform(new Platform(new Vector2(1, 7), 1, 4));

            // Draw the collectibles
            addCollectible(new Collectible(new Vector2(1, 6), 1));
            // required is set to the cell of the collectible just added at (1,6).
            setRequired(1, 6);
            addCollectible(new Collectible(new Vector2(1, 3), 2));
            addCollectible(new Collectible(new Vector2(5, 1), 2));
            addCollectible(new Collectible(new Vector2(5, 5), 2));
            addCollectible(new Collectible(new Vector2(9, 2), 2));
            addCollectible(new Collectible(new Vector2(9, 7), 2));
            addCollectible(new Collectible(new Vector2(9, 0), 2));

            // Draw the enemies.
            addEnemy(new Enemy(1, 1, new Vector2(4, 3), 3));
            addEnemy(new Enemy(-1, 1, new Vector2(5, 7), 3));
            addEnemy(new Enemy(1, 2, new Vector2(0, 2), 3));
            addEnemy(new Enemy(1, 2, new Vector2(6, 0), 3));
            addEnemy(new Enemy(-1, 2, new Vector2(9, 7), 3));
            addEnemy(new Enemy(1, 3, new Vector2(1, 2), 4));
            addEnemy(new Enemy(-1, 3, new Vector2(8, 4), 5));

            // Runs last, so the written level includes every piece placed above.
            LeveltoXML();
        }

        /* generates an empty level with only a floor and a default board */
        public void LoadEmptyLevel()
        {
            setStart(0, 7);
            name = "Untitled";
            character = new Character(start, 1);

            // The two arrays line up by index. The level keeps references to the same array
            // objects it passes to the new Board.
            int[] boardnums = {
                                  GameEngine.blockNumX,
                                  5,
                                  GameEngine.blockNumX, 
                                  GameEngine.blockNumX, 
                                  1, 
                                  1, 
                                  1, 
                                  GameEngine.blockNumX,
                                  GameEngine.blockNumX
                              };
            int[] boardreqs = {
                                  GameEngine.blockNumX - 7,
                                  0,
                                  GameEngine.blockNumX - 7,
                                  GameEngine.blockNumX - 7,
                                  0,
                                  0,
                                  0,
                                  0, 
                                  0 
                              };

            // Replaces the game-wide board for every reader of GameEngine.board.
            GameEngine.board = new Board(boardnums, boardreqs);
            
            this.boardNums = boardnums;
            this.boardReqs = boardreqs;

            // Draw the floor
            for (int j = 0; j < GameEngine.blockNumX; j++)
            {
                // This method doesn't clear the grid or set exit, so anything already in the
                // blocks remains and exit keeps its value.
                grid.blocks[j][Grid.blockNumY].addPlatform(new Platform(new Vector2(j, Grid.blockNumY), 1, 4));
            }
        }

        /* generate xml format for this level */
        public void LeveltoXML()
        {
            // Passes the whole level and its name to XMLParser.
            XMLParser.SerializeToXML(this, name);
        }

        public void setStart(int x, int y)
        {
            start = new Vector2(x,y);
        }

        public void setExit(int x, int y)
        {
            exit = new Vector2(x, y);
        }

        public void setRequired(int x, int y)
        {
            required = new Vector2(x, y);
        }

        /* platform methods */
        public void addPlatform(Platform p) {
            // Afterwards the block holds only p. tilePos is used unchecked, so an index outside
            // the grid's lists throws from the List indexer.
            removePlatform(p.tilePos);
            grid.blocks[(int)p.tilePos.X][(int)p.tilePos.Y].addPlatform(p);
            grid.updateNumbers();
        }
        /* enemy methods */
        public void addEnemy(Enemy e)
        {
            // Same pattern as addPlatform: e replaces the cell's enemy, and totals are recounted.
            removeEnemy(e.tilePos);
            grid.blocks[(int)e.tilePos.X][(int)e.tilePos.Y].addEnemy(e);
            grid.updateNumbers();
        }

        /* collectible methods*/
        public void addCollectible(Collectible c) {
            removeCollectible(c.tilePos);
            grid.blocks[(int)c.tilePos.X][(int)c.tilePos.Y].addCollectible(c);
            grid.updateNumbers();
        }

       /* remove objects*/
        public void removePlatform(Platform p) {
            // Clears whatever platform occupies p's cell, even if it is a different object from p;
            // the enemy and collectible overloads work the same way.
            grid.blocks[(int)p.tilePos.X][(int)p.tilePos.Y].removePlatform();
            grid.updateNumbers();
        }

        public void removePlatform(Vector2 pos)
        {
            grid.blocks[(int)pos.X][(int)pos.Y].removePlatform();
            grid.updateNumbers();
        }

        public void removeEnemy(Enemy e)
        {
            grid.blocks[(int)e.tilePos.X][(int)e.tilePos.Y].removeEnemy();
            grid.updateNumbers();
        }

        public void removeEnemy(Vector2 pos)
        {
            grid.blocks[(int)pos.X][(int)pos.Y].removeEnemy();
            grid.updateNumbers();
        }

        public void removeCollectible(Collectible c) {
            grid.blocks[(int)c.tilePos.X][(int)c.tilePos.Y].removeCollectible();
            grid.updateNumbers();
        }

        public void removeCollectible(Vector2 pos)
        {
            grid.blocks[(int)pos.X][(int)pos.Y].removeCollectible();
            grid.updateNumbers();
        }

        public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {

            // levelView comes from the named constructor or SetupLevel, and character must have
            // been set by a load method before this runs.
            levelView.Draw(spriteBatch, gameTime, this);

            //draw the character last so that it appears on top of everything else
            character.Draw(spriteBatch, gameTime);
        }
    }
}
