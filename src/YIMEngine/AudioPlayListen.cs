namespace YIMEngine
{
    //麦克风权限监听
    public enum AudioDeviceStatus
    {
        STATUS_AVAILABLE,//麦克风正常使用
        STATUS_NO_AUTHORITY,//没有权限使用麦克风
        STATUS_MUTE,//麦克风静音（没有语音信号）
        STATUS_UNAVAILABLE, //用户正在使用麦克风
    }

    /// <summary>
    /// Voice callbacks: one when playback of a recording finishes, one for the microphone state.
    /// </summary>
    public interface AudioPlayListen //语音回调监听
    {
        /// <summary>
        /// 播放录音文件完成通知
        /// </summary>
        /// <param name="errorcode"></param>
        /// <param name="path"></param>
        void OnPlayCompletion(ErrorCode errorcode, string path);

        void OnGetMicrophoneStatus(AudioDeviceStatus status);
    }
}
