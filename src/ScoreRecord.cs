/*
 * Best result for one level. Reset sets Stars to -1, which WorldRecord treats as locked until it
 * becomes 0.
 */
using System;

[Serializable]
public class ScoreRecord
{
    public int Score;
    public int Stars;
    public bool Bonus;

    public ScoreRecord()
    {
        Reset();
    }

    public void Reset()
    {
        Score = 0;
        Stars = -1;
        Bonus = false;
    }
}
