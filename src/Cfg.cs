// Namespace that ShadowTraceTest and BulletManager import; nothing in it is used.
namespace Cfg { }
