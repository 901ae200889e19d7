/// <summary>
/// The voice halves; the name is the GameObject's name and the SDK's callback target.
/// </summary>
public enum YMTalkType
{
    RealTimeSpeech,
    SpontaneousSpeech,
}
