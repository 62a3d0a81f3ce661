namespace SysVolumeControl.WinmmAudio
{
    /// <summary>
    /// 采样源类型。
    /// </summary>
    public enum AudioSource
    {
        /// <summary>
        /// Stero 平衡采样。
        /// </summary>
        Stereo = 0,
        /// <summary>
        /// 左通道。
        /// </summary>
        Left=1,
        /// <summary>
        /// 右通道。
        /// </summary>
        Right =2,
    };

    /// <summary>
    /// 混音器（mixer）音频线路组件类型。
    /// </summary>
    public enum MixerLineComponeType
    { 
        //
        // 摘要:
        //     扬声器音频目标。
        SPEAKERS = 4,
        //
        // 摘要:
        //     麦克风音频源目标。
        MICROPHONE=0x1003,
        //
        // 摘要:
        //     wave 输出目标。
        WAVEOUT=4104,
    }
}
