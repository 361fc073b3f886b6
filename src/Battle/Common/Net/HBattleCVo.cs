/*
 * Field-only request objects that the battle client fills in: entering a scene, starting with both
 * armies and the groups to remove, moving a card along a path, using a skill at one cell, ending a
 * card's turn, sending an expression, surrendering, and asking for a replay by id. They carry no
 * logic.
 */
using System.Collections.Generic;

namespace battle
{
    public class EnterBattleSceneCVo
    {
        public int battleType;
        public List<long> group;
        public long playerId;
    }

    public class BattleDeleteVo
    {
        public long battleId;
        public int groupId;
    }

    public class StartBattleCVo
    {
        public List<BattleCardVo> ourarmy;
        public List<BattleCardVo> enemy;
        public List<BattleDeleteVo> deleteVo;
    }

    public class CardMoveCVo
    {
        public int groupId;
        public long cardId;
        public List<Point2> paths;
        public bool isMove;
    }

    public class AttackVo
    {
        public long cardId;
        public ESkillType skillType;
        public EMergeActor attackType;
    }

    public class UseSkillCVo
    {
        /// <summary>
        /// Several entries let one skill use name more than one card, each tagged with an
        /// EMergeActor value.
        /// </summary>
        public List<AttackVo> attacks;
        public int x;
        public int y;
        public int groupId;
    }

    public class CardRoundEndCVo
    {
        public int groupId;
        public long cardId;
    }

    public class SendExpressionCVo
    {
        public int groupId;
        public int expressionId;
    }

    public class SurrenderCVo
    {
        public int groupId;
    }

    public class ReplayBattleCVo
    {
        public string videoId;
    }
}
