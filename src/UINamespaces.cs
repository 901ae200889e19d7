// Namespaces that the UI files import; nothing in them is used.
namespace NUILogic { }
namespace NMessage { }
namespace NToolset { }
namespace NScheme { }
namespace NameObjectPool { }
namespace NNet { }

// Imported with `using static` by UI_SupplyBox, UI_timer and UI_SmallMap; nothing in it is used.
public static class BattleToClient { }
