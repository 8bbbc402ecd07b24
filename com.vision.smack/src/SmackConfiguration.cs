namespace com.vision.smack
{
    public static class SmackConfiguration
    {
        /// <summary>心跳间隔（秒）</summary>
        public static int PingDuration = 30;
    }
}
