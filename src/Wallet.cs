/// <summary>
/// The game-wide gold count; AddGold adds any amount, negatives included.
/// </summary>
public static class Wallet
{
    public static int Gold;

    public static void AddGold(int amount)
    {
        Gold += amount;
    }
}
