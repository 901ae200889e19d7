// Stands in for Unity's post-processing stack v1 (PostProcessingBehaviour, PostProcessingProfile, models): settings only, no effect is drawn.
namespace UnityEngine.PostProcessing
{
    public abstract class PostProcessingModel
    {
        public bool enabled { get; set; }
    }

    public class AntialiasingModel : PostProcessingModel { }

    public class BloomModel : PostProcessingModel { }

    public class PostProcessingProfile : ScriptableObject
    {
        public AntialiasingModel antialiasing = new AntialiasingModel();
        public BloomModel bloom = new BloomModel();
    }

    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;
    }
}
