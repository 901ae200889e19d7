/*
 * Bundles both transition types, the outgoing and incoming games, and a UITransit as plain public
 * fields.
 */
using WelvoLor;

namespace NGame.NTransit
{
    /// 过渡动画里需要的数据
    class TransitData
    {
        public ETransitType leaveTransitType;
        public ETransitType enterTransitType;
        public NGame.GameBase preGame;
        public NGame.GameBase targetGame;
        public UITransit uiTransit;
    }
}
