/// <summary>
/// One task the AI may pick at a difficulty: rate is its weight among the tasks of that difficulty,
/// time how long it lasts (the wait, the block, the charge).
/// </summary>
public class ConfigAIRecord
{
    public int diffcult;
    public string task;
    public int rate;
    public float time;
}
