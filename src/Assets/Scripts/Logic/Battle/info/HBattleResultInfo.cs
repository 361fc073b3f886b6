/*
 * Holds the winner of a finished battle, set once at construction.
 */
namespace battle
{
    public class HBattleResultInfo
    {
        public HBattleResultInfo(EBattleWinner mWinner)
        {
            this.winner = mWinner;
        }

        public EBattleWinner winner { get; private set; }
    }
}
