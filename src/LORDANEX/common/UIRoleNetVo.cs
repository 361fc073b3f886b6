/*
 * Message payload classes. ChongLianCVo carries a player id, and ChongLianSVo adds isInBattle to
 * CommonResult. The others carry player creation fields or a new icon, title or name, and
 * PlayerCreateSvo pairs a result code with a PlayerVo.
 */
namespace UIRoleNetVo
{
    public class ChongLianCVo
    {
        public long playerId;
    }

    public class ChongLianSVo : CommonResult
    {
        public bool isInBattle;
    }

    public class CreatePlayerCVo
    {
        public int startCardId;
        public string icon;
        public string name;
    }

    public class ChangePlayerIconCVo
    {
        public string icon;
    }

    public class ChangePlayerTitleCVo
    {
        public string title;
    }

    public class ChangePlayerNameCVo
    {
        public string name;
    }

    public class PlayerCreateSvo
    {
        public EResultCode result;
        public PlayerVo playerBaseSVo;
    }
}
