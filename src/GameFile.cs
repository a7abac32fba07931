/// <summary>
/// Keeps per-level progress in one flat int array with three slots per level: an unlocked flag that
/// is 1 when unlocked, the high score, then the star count. Level numbers start at 1.
/// </summary>
public class GameFile
{
	public int unlocked = 20;
    public int[] levelData=new int[72];
	private int cat=3; //categories for each level
	public GameFile()
	{
        // Level 1 starts unlocked.
        levelData[0] = 1;
	}
   
    public bool isUnlocked(int level)
	{
        // Level 2 maps to index 3. Its score is at 4 and its stars are at 5.
        int index = (level - 1) * cat;
        return (levelData[index] == 1);
	}

    public int highScore(int level)
	{
        if (level == 0) return 0;
        int index = (level - 1) * cat+1;
		return levelData[index];
	}
    public int getStars(int level)
    {
        int index = (level - 1) * cat+2;
        return levelData[index];
    }
    public void setStar(int level,int stars)
    {
        if (level == 0) return;
        int index = (level - 1) * cat + 2;
        levelData[index]=stars;
    }
    public void unlock(int level)
    {
        int index = (level - 1) * cat;
        levelData[index]=1;
    }
    public void unlockAll()
    {
        // Unlocks levels 1 through 15 only.
        for(int i=1;i<16;i++)
        {
            int index = (i - 1) * cat;
            levelData[index] = 1;
        }
    }
    public void setHighScore(int level,int score)
    {
        if (level == 0) return;
        int index=(level-1)*cat+1;
        // The stored score is replaced only by a higher one.
        if (highScore(level) < score)
            levelData[index]=score;
    }
}
