namespace NConfig {
    public sealed partial class Item {
        /// <summary>
        /// The item types whose count stacks (Helper.ItemCanSuperposition): the types that the
        /// full-bag pick-up check in UIHudBattlePVP1 lets into a partly filled stack.
        /// </summary>
        public static class ItemType {
            public const int Equipou = EItemType.Ammunition;
            public const int Background = EItemType.Consumable;
            public const int Forestage = EItemType.Throwable;
        }
    }
}
