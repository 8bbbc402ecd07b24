namespace com.vision.smack.packet
{
    /// <summary>
    /// 扩展元素（如错误的应用扩展），以XML文本写入所属的包。
    /// </summary>
    public interface PacketExtension
    {
        string getElementName();

        string getNamespace();

        string toXML();
    }
}
