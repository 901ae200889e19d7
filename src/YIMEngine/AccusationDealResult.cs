/*
 * Outcomes of handling an accusation: ignore, warn, or forbid speaking.
 */
namespace YIMEngine
{
    public enum AccusationDealResult
    {
        ACCUSATIONRESULT_IGNORE = 0,        //忽略
        ACCUSATIONRESULT_WARNING = 1,       //警告
        ACCUSATIONRESULT_FROBIDDEN_SPEAK = 2,//禁言
    }
}
