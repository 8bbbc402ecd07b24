/*
 * Declares only a constructor that takes an int; the class has no fields or other members.
 */
namespace com.vision.smack.util
{
    public class AtomicInteger
    {
        public AtomicInteger(int p)
        {
        }
    }
}
