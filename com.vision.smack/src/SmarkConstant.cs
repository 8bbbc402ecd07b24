namespace com.vision.smack
{
    public class SmarkConstant
    {
        /// <summary>
        /// 消息没有被消费过
        /// </summary>
        public const int UnConsume = 1;
        /// <summary>
        /// 消息已经被消费过
        /// </summary>
        public const int Consumed = 2;
    }
}
