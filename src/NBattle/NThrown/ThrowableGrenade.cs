/*
 * Grenade kind of throwable that adds nothing to Throwable's behavior.
 */
namespace NBattle.NThrown {
    public class ThrowableGrenade : Throwable {

    }
}
