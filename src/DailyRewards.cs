/// <summary>
/// Daily reward state. The game's daily reward screen sets nagrada to the reward level reached.
/// </summary>
public class DailyRewards
{
    public static int nagrada;
}
