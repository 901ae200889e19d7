namespace NBattle
{
    /// <summary>
    /// Scene object that takes part in the fight (the characters).
    /// </summary>
    public class SceneObjectBattle : SceneObject
    {
    }
}
