namespace UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager
{
    public enum UTUMultimediaDeviceType
    {
        /// <summary>
        /// Null is -1 so that 0 stays Camera; an unset field therefore reads as Camera, not Null.
        /// </summary>
        Null=-1,
        /// <summary>
        /// 视频设备
        /// </summary>
        Camera=0,
        /// <summary>
        /// 麦克风设备
        /// </summary>
        Microphone =1,
        /// <summary>
        /// 桌面设备
        /// </summary>
        Desktop=2,
    }
}
